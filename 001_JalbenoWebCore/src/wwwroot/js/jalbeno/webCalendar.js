// The web calendar page: the profiles with their links, and the popups that add and edit personal calendars.
var Jalbeno = Jalbeno || {};

Jalbeno.WebCalendar = function () {
	this.deleteCalendarUrl = null;
	this.editCalendarUrl = null;
	this.addCalendarUrl = null;
	this.getWebCalendarProfilesUrl = null;
};

Jalbeno.WebCalendar.prototype.addCalendar = function () {
	this.showForm("#popup-add-webcalendar", this.addCalendarUrl);
};

Jalbeno.WebCalendar.prototype.editCalendar = function (profile) {
	$("#popup-edit-webcalendar").dxPopup("instance").option("title", profile.Name);
	this.showForm("#popup-edit-webcalendar", Jalbeno.Url.addQueryParameter(this.editCalendarUrl, "id", profile.Id));
};

// Shows the popup with the form that the content action renders.
Jalbeno.WebCalendar.prototype.showForm = function (popupId, url) {
	$.get(url)
		.done(function (html) {
			var popup = $(popupId).dxPopup("instance");
			popup.show();
			$(popup.content()).html(html);
		})
		.fail(Jalbeno.UI.notifyRequestError);
};

Jalbeno.WebCalendar.prototype.popupAddWebCalendarOnOkClick = function () {
	this.saveForm("#popup-add-webcalendar", "#newPersonalWebCalendarForm", this.addCalendarUrl);
};

Jalbeno.WebCalendar.prototype.popupAddWebCalendarOnCancelClick = function () {
	$("#popup-add-webcalendar").dxPopup("instance").hide();
};

Jalbeno.WebCalendar.prototype.popupEditWebCalendarOnOkClick = function () {
	this.saveForm("#popup-edit-webcalendar", "#editPersonalWebCalendarForm", this.editCalendarUrl);
};

Jalbeno.WebCalendar.prototype.popupEditWebCalendarOnCancelClick = function () {
	$("#popup-edit-webcalendar").dxPopup("instance").hide();
};

// Validates the form and posts its data to the saving action, which is named as the content action without "Content".
Jalbeno.WebCalendar.prototype.saveForm = function (popupId, formId, contentUrl) {
	var self = this;
	var form = $(formId).dxForm("instance");
	if (!form.validate().isValid) {
		return;
	}
	$.post(contentUrl.replace(/Content$/, ""), form.option("formData"))
		.done(function () {
			$(popupId).dxPopup("instance").hide();
			self.refreshProfiles();
		})
		.fail(Jalbeno.UI.notifyRequestError);
};

Jalbeno.WebCalendar.prototype.deleteCalendar = function (profile) {
	var self = this;
	DevExpress.ui.dialog.confirm($("<b>").text(profile.Name).prop("outerHTML"))
		.done(function (confirmed) {
			if (confirmed) {
				$.post(self.deleteCalendarUrl, { id: profile.Id })
					.done(function (result) {
						if (result.Success) {
							self.refreshProfiles();
						} else {
							DevExpress.ui.notify(result.Error, "error", 5000);
						}
					})
					.fail(Jalbeno.UI.notifyRequestError);
			}
		});
};

// Reloads the profiles, grouped by their section as the page lists them.
Jalbeno.WebCalendar.prototype.refreshProfiles = function () {
	$.getJSON(this.getWebCalendarProfilesUrl)
		.done(function (profiles) {
			$("#calendarProfiles").dxList("instance").option("dataSource", DevExpress.data.query(profiles).groupBy("SectionId").toArray());
		})
		.fail(Jalbeno.UI.notifyRequestError);
};

// Opens the link in the chosen calendar program: the webcals link where it takes one, Google's page by URL.
Jalbeno.WebCalendar.prototype.subscribeToCalendar = function (e, profile) {
	var link = e.itemData.IsSupportingWebcals && profile.WebcalsLink ? profile.WebcalsLink : profile.WebcalLink;
	if (e.itemData.IsAndroid) {
		window.open("https://calendar.google.com/calendar/r?cid=" + encodeURIComponent(link));
	} else {
		window.location.href = link;
	}
};

Jalbeno.WebCalendar.prototype.downloadCalendar = function (profile) {
	window.location.href = Jalbeno.Tools.getCiscoVpnCompatibleUrl(profile.InternalLink);
};

Jalbeno.WebCalendar.prototype.copyLink = function (profile) {
	var copied = Jalbeno.Clipboard.copyText(profile.ExternalLink);
	DevExpress.ui.notify(profile.ExternalLink, copied ? "success" : "info", 5000);
};

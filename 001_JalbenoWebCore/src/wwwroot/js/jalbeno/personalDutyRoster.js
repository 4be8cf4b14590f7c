// The personal duty roster page: the month or week table and the popup that edits a shift.
var Jalbeno = Jalbeno || {};

Jalbeno.PersonalDutyRoster = function () {
	var self = this;
	this.editShiftUrl = null;
	this.getLoadDutyRosterTableUrl = null;
	this.shiftKey = null;
	this.shiftDate = null;
	$(document)
		.on("click", "#tblDutyRoster a.Edit", function () { self.editShift(this, false); })
		.on("click", "#tblDutyRoster a.Insert", function () { self.editShift(this, true); })
		.on("mouseenter", "#tblDutyRoster .ValidationDot", function () { self.showValidationInfos(this); })
		.on("mouseleave", "#tblDutyRoster .ValidationDot", function () { $("#tooltip").dxTooltip("instance").hide(); });
};

// The URL of another action of the controller.
Jalbeno.PersonalDutyRoster.prototype.actionUrl = function (action) {
	return this.editShiftUrl.replace(/EditShift$/, action);
};

Jalbeno.PersonalDutyRoster.prototype.notifyError = function (xhr) {
	DevExpress.ui.notify(xhr.responseText || xhr.statusText, "error", 5000);
};

// The page also calls this on window load, which jQuery may fire before the ready handlers that create the widgets.
Jalbeno.PersonalDutyRoster.prototype.refreshButtonOnClick = function () {
	var self = this;
	$(function () {
		var loadPanel = $("#loadPanel").dxLoadPanel("instance");
		loadPanel.show();
		$.post(self.getLoadDutyRosterTableUrl, { periodString: $("#txtPeriod").dxTextBox("instance").option("value") })
			.done(function (result) {
				$("#dutyRosterTablePosition").html(result.data);
			})
			.fail(self.notifyError)
			.always(function () {
				loadPanel.hide();
			});
	});
};

Jalbeno.PersonalDutyRoster.prototype.previousPeriodButtonOnClick = function () {
	this.movePeriod(-1);
};

Jalbeno.PersonalDutyRoster.prototype.nextPeriodButtonOnClick = function () {
	this.movePeriod(1);
};

// Moves the period "yyyy-Wnn" (ISO week, read first as the server does) or "yyyy-Mnn" (month) by the step.
Jalbeno.PersonalDutyRoster.prototype.movePeriod = function (step) {
	var textBox = $("#txtPeriod").dxTextBox("instance");
	var value = textBox.option("value") || "";
	var year = parseInt(value.substr(0, 4), 10);
	var number = parseInt(value.substr(6, 2), 10);
	if (/w/i.test(value) && number > 0) {
		// The Thursday of the week decides its year; January 4th always lies in week 1.
		var thursday = new Date(year, 0, 4 - (new Date(year, 0, 4).getDay() + 6) % 7 + 7 * (number - 1 + step) + 3);
		var dayOfYear = Math.round((thursday - new Date(thursday.getFullYear(), 0, 1)) / 86400000);
		textBox.option("value", thursday.getFullYear() + "-W" + Jalbeno.Date.pad(Math.floor(dayOfYear / 7) + 1));
	} else if (/m/i.test(value) && number > 0) {
		var month = new Date(year, number - 1 + step, 1);
		textBox.option("value", month.getFullYear() + "-M" + Jalbeno.Date.pad(month.getMonth() + 1));
	}
	this.refreshButtonOnClick();
};

// Opens the popup with the shift of the row, or with a new shift on the row's roster entry.
Jalbeno.PersonalDutyRoster.prototype.editShift = function (link, insert) {
	var row = $(link).closest("tr");
	var key = $.trim(row.find(".Id").text());
	this.shiftKey = insert ? key.split("-")[0] + "-*" : key;
	this.shiftDate = /date-(\S+)/.exec(row.attr("class"))[1];
	$.get(this.editShiftUrl, { key: this.shiftKey })
		.done(function (html) {
			var popup = $("#popup-edit-Shift").dxPopup("instance");
			popup.show();
			$(popup.content()).html(html);
		})
		.fail(this.notifyError);
};

// Saves the shift and puts the day's new rows in place of the old ones.
Jalbeno.PersonalDutyRoster.prototype.popupEditShiftOnOkClick = function () {
	var self = this;
	var shift = $("#editShiftForm").dxForm("instance").option("formData");
	var values = {
		ShiftEntryKey: shift.ShiftEntryKey,
		ContractId: shift.ContractId,
		Date: shift.Date,
		ShiftId: shift.ShiftId,
		Start: shift.Start,
		End: shift.End,
		Note: shift.Note
	};
	// A time that an editor without a start value set is a Date: it goes as local time, as the server writes times.
	values = JSON.stringify(values, function (name, value) {
		var date = this[name];
		return date instanceof Date ? Jalbeno.Date.format(date, true) : value;
	});
	$.post(this.actionUrl("PostShiftView"), { key: this.shiftKey, values: values })
		.done(function (result) {
			var rows = $("#tblDutyRoster tr.date-" + self.shiftDate);
			rows.first().before(result.data);
			rows.remove();
			self.popupEditShiftOnCancelClick();
		})
		.fail(this.notifyError);
};

// Deletes a saved shift by saving its roster entry with the other shifts; a new shift is only dropped.
Jalbeno.PersonalDutyRoster.prototype.popupEditShiftOnDeleteClick = function () {
	var self = this;
	var key = /^WS(\d+)-(\d+)$/.exec(this.shiftKey);
	if (!key) {
		this.popupEditShiftOnCancelClick();
		return;
	}
	$.getJSON(this.actionUrl("GetShiftEntriesByRosterId"), { id: key[1] })
		.then(function (shifts) {
			shifts.splice(parseInt(key[2], 10), 1);
			return $.ajax({ url: self.actionUrl("Put"), type: "PUT", data: { key: key[1], values: JSON.stringify({ ShiftEntries: shifts }) } });
		})
		.done(function () {
			self.popupEditShiftOnCancelClick();
			self.refreshButtonOnClick();
		})
		.fail(this.notifyError);
};

Jalbeno.PersonalDutyRoster.prototype.popupEditShiftOnCancelClick = function () {
	$("#popup-edit-Shift").dxPopup("instance").hide();
};

// Shows the validation infos of a shift, which its row holds hidden, beside the shift's dot.
Jalbeno.PersonalDutyRoster.prototype.showValidationInfos = function (dot) {
	var infos = $(dot).siblings(".ValidationInfos");
	if (infos.length) {
		var tooltip = $("#tooltip").dxTooltip("instance");
		tooltip.option("contentTemplate", function () {
			return infos.clone().show();
		});
		tooltip.show(dot);
	}
};

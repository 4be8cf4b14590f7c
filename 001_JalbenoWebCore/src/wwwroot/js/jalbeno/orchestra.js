// The orchestra page: schedule table of a department and period, casts of a cell, instrument filter and cast print.
var Jalbeno = Jalbeno || {};

Jalbeno.Orchestra = function () {
	this.urls = {};
	this.texts = {};
	// Department and period of the table on the page; cell refreshes and prints use them.
	this.shown = null;
};

// yyyy-MM-dd of a date box value (a date or the string form of the form data).
Jalbeno.Orchestra.isoDate = function (value) {
	return typeof value === "string" ? value.substring(0, 10) : Jalbeno.Date.format(value);
};

Jalbeno.Orchestra.prototype.loadSchedule = function () {
	var self = this;
	var data = $("#form").dxForm("instance").option("formData");
	if (!data.Start || !data.End) {
		Jalbeno.UI.notifyLocalizedError(data.Start ? "orchestra-getScheduleParameters-endDateNotSpecified" : "orchestra-getScheduleParameters-startDateNotSpecified");
		return;
	}
	var parameter = {
		orchestraId: data.OrchestraId,
		start: Jalbeno.Orchestra.isoDate(data.Start),
		end: Jalbeno.Orchestra.isoDate(data.End)
	};
	$.post(this.urls.getScheduleDataContent, parameter)
		.done(function (result) {
			self.shown = parameter;
			$("#scheduleData").html(result.content);
		})
		.fail(Jalbeno.UI.notifyRequestError);
};

// Replaces the cast cell, the contract's formula results and the instrument's cast sum of the activity.
Jalbeno.Orchestra.prototype.refreshCell = function (contractId, activityId) {
	$.post(this.urls.getUpdatedCellContent, $.extend({ contractId: contractId, activityId: activityId }, this.shown))
		.done(function (result) {
			$("#c-" + contractId + "-" + activityId).html(result.content);
			$.each(result.formulaResults, function (id, content) {
				$("#" + id).html(content);
			});
			$("#cs-" + result.castSum.InstrumentId + "-" + activityId).html(result.castSum.content);
		})
		.fail(Jalbeno.UI.notifyRequestError);
};

// Opens the cell's casts: a cast is deleted and a castable role added with a click.
Jalbeno.Orchestra.prototype.showCast = function (contractId, activityId, title) {
	var self = this;
	var ids = { contractId: contractId, activityId: activityId };
	$.when($.post(this.urls.getCast, ids), $.post(this.urls.getCastableRoles, ids))
		.done(function (casts, roles) {
			var content = $("<div>");
			$.each(casts[0], function (i, cast) {
				var line = $("<div>").text(cast.roleName + " ").appendTo(content);
				if (!cast.isReadOnly) {
					$("<div>").dxButton({
						icon: "trash",
						hint: self.texts.delete,
						onClick: function () { self.changeCast(self.urls.deleteCast, { castId: cast.castId, contractId: contractId }, ids, title); }
					}).appendTo(line);
				}
			});
			$.each(roles[0], function (i, role) {
				$("<div>").dxButton({
					icon: "add",
					text: role.RoleName,
					onClick: function () { self.changeCast(self.urls.addCast, { activityId: activityId, contractId: contractId, roleId: role.RoleId }, ids, title); }
				}).appendTo($("<div>").appendTo(content));
			});
			var popup = $("#popup-cast").dxPopup("instance");
			popup.option({ title: title, contentTemplate: function () { return content; } });
			popup.show();
		})
		.fail(Jalbeno.UI.notifyRequestError);
};

// Adds or deletes a cast; the service's refusal is shown, a change refreshes the cell and the popup.
Jalbeno.Orchestra.prototype.changeCast = function (url, data, ids, title) {
	var self = this;
	$.post(url, data)
		.done(function (result) {
			if (!result.success) {
				DevExpress.ui.notify(result.message, "error", 5000);
				return;
			}
			self.refreshCell(ids.contractId, ids.activityId);
			self.showCast(ids.contractId, ids.activityId, title);
		})
		.fail(Jalbeno.UI.notifyRequestError);
};

Jalbeno.Orchestra.prototype.showFilter = function () {
	var self = this;
	$.post(this.urls.getFilterSettings, { orchestraId: $("#form").dxForm("instance").option("formData").OrchestraId })
		.done(function (settings) {
			var content = $("<div>");
			$("<h4>").text(self.texts.instruments).appendTo(content);
			self.filterBoxes = $.map(settings.Instruments, function (instrument) {
				return $("<div>").dxCheckBox({ text: instrument.Name, value: instrument.IsChecked }).data("id", instrument.Id).appendTo($("<div>").appendTo(content));
			});
			$("<h4>").text(self.texts.miscellaneous).appendTo(content);
			self.productionContractBox = $("<div>").dxCheckBox({ text: self.texts.productionContractFilter, value: settings.ProductionContractFilterEnabled }).appendTo(content);
			self.filterOrchestraId = settings.Orchestra.Id;
			var popup = $("#popup-filter").dxPopup("instance");
			popup.option("contentTemplate", function () { return content; });
			popup.show();
		})
		.fail(Jalbeno.UI.notifyRequestError);
};

Jalbeno.Orchestra.prototype.saveFilter = function () {
	var self = this;
	var visible = $.map(this.filterBoxes, function (box) {
		return box.dxCheckBox("instance").option("value") ? box.data("id") : null;
	});
	$.ajax({
		url: this.urls.setFilterSettings,
		type: "POST",
		traditional: true,
		data: {
			orchestraId: this.filterOrchestraId,
			visibleInstrumentIds: visible,
			productionContractFilterEnabled: this.productionContractBox.dxCheckBox("instance").option("value")
		}
	})
		.done(function () {
			$("#popup-filter").dxPopup("instance").hide();
			self.loadSchedule();
		})
		.fail(Jalbeno.UI.notifyRequestError);
};

// The cast print of the department and period on the page, as a download.
Jalbeno.Orchestra.prototype.printCast = function () {
	if (this.shown) {
		window.location.href = this.urls.printCast + "?" + $.param({ department: this.shown.orchestraId, start: this.shown.start, end: this.shown.end });
	}
};

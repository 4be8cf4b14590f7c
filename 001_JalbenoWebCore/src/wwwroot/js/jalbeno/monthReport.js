// The month report page: the month list follows the chosen season.
var Jalbeno = Jalbeno || {};

Jalbeno.MonthReport = function () {
};

// The months of the season: Start as the form data writes dates ("yyyy-MM-01T00:00:00"; the first month
// from the season's first day, so that the remembered month lies in the season), with the month's name.
Jalbeno.MonthReport.prototype.getMonths = function (season) {
	var months = [];
	if (!season) {
		return months;
	}
	var date = new Date(season.Period.Start.substring(0, 7) + "-01T00:00:00");
	var end = new Date(season.Period.End.substring(0, 7) + "-01T00:00:00");
	for (; date <= end; date.setMonth(date.getMonth() + 1)) {
		months.push({
			Start: (months.length ? Jalbeno.Date.format(date) : season.Period.Start.substring(0, 10)) + "T00:00:00",
			DisplayName: DevExpress.localization.formatDate(date, "monthAndYear")
		});
	}
	return months;
};

// Fills the month list from the chosen season; a month outside it gives way to the season's last month.
Jalbeno.MonthReport.prototype.fillMonths = function () {
	var months = this.getMonths($("#cboSeasons").dxSelectBox("instance").option("selectedItem"));
	var periods = $("#cboPeriods").dxSelectBox("instance");
	var value = String(periods.option("value") || "").substring(0, 7);
	var chosen = $.grep(months, function (m) { return m.Start.substring(0, 7) === value; })[0] || months[months.length - 1];
	periods.option({ dataSource: months, value: chosen ? chosen.Start : null });
};

Jalbeno.MonthReport.prototype.seasonsOnValueChanged = function (e) {
	this.fillMonths();
};

Jalbeno.MonthReport.prototype.formOnContentReady = function (e) {
	this.fillMonths();
};

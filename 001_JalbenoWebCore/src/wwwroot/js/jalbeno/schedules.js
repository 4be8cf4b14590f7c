// The schedules page: the production choice follows the chosen schedule and season.
var Jalbeno = Jalbeno || {};

Jalbeno.Schedules = function () {
	this.getProductionsUrl = null;
};

// Shows the productions of the season where the schedule needs one, and hides them otherwise.
Jalbeno.Schedules.prototype.updateProductions = function () {
	var form = $("#form").dxForm("instance");
	var data = form.option("formData");
	var schedule = form.getEditor("ScheduleId").option("selectedItem");
	if (!schedule || !schedule.IsProductionRequired) {
		form.itemOption("ProductionId", "visible", false);
		return;
	}
	$.post(this.getProductionsUrl, { seasonId: data.SeasonId || 0 })
		.done(function (productions) {
			productions = productions || [];
			if (!$.grep(productions, function (p) { return p.Id === data.ProductionId; }).length) {
				form.updateData("ProductionId", null);
			}
			form.itemOption("ProductionId", { visible: true, editorOptions: { width: 300, dataSource: productions, displayExpr: "Title", valueExpr: "Id" } });
		})
		.fail(Jalbeno.UI.notifyRequestError);
};

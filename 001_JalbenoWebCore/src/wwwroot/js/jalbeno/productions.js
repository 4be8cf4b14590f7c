// The productions search page: search with the season and text filter, table and tile view.
var Jalbeno = Jalbeno || {};

Jalbeno.Productions = function () {
	this.searchProductionsUrl = null;
	this.saveSearchProductionsFilterUrl = null;
	this.productionGeneralInformationUrl = null;
};

// Loads the productions that the filter finds into the table and the tiles; a search by the
// user (saveFilter true) also remembers the filter for the next visit.
Jalbeno.Productions.prototype.searchProductions = function (saveFilter) {
	var filter = {
		SeasonId: $("#cboSeason").dxSelectBox("instance").option("value"),
		SearchText: $("#txtSearch").dxTextBox("instance").option("text") || null
	};
	if (saveFilter) {
		Jalbeno.Tools.postJson(this.saveSearchProductionsFilterUrl, filter);
	}
	var loadPanel = $("#loadPanel").dxLoadPanel("instance");
	loadPanel.show();
	Jalbeno.Tools.postJson(this.searchProductionsUrl, filter)
		.done(function (productions) {
			$("#dgSearchResults").dxDataGrid("instance").option("dataSource", productions);
			$("#tvSearchResults").dxTileView("instance").option("dataSource", productions);
		})
		.fail(Jalbeno.UI.notifyRequestError)
		.always(function () {
			loadPanel.hide();
		});
};

Jalbeno.Productions.prototype.switchToTableView = function () {
	this.switchView(true);
};

Jalbeno.Productions.prototype.switchToTileView = function () {
	this.switchView(false);
};

Jalbeno.Productions.prototype.switchView = function (tableView) {
	$("#dgSearchResults").dxDataGrid("instance").option("visible", tableView);
	$("#tvSearchResults").dxTileView("instance").option("visible", !tableView);
	$("#btnTableView").toggleClass("toolbar-button-active", tableView);
	$("#btnTileView").toggleClass("toolbar-button-active", !tableView);
};

Jalbeno.Productions.prototype.openGeneralInformation = function (production) {
	var url = Jalbeno.Url.addQueryParameter(this.productionGeneralInformationUrl, "productionId", production.ProductionId);
	window.location.href = Jalbeno.Tools.getCiscoVpnCompatibleUrl(url);
};

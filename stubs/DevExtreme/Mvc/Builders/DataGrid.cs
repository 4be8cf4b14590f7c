// Stand-in for DevExtreme's server-side ASP.NET packages (DevExtreme.AspNet.Mvc, DevExtreme.AspNet.Data): written from their callers in this project.
using System.Collections;
using DevExtreme.AspNet.Mvc.Factories;

namespace DevExtreme.AspNet.Mvc.Builders;

public class DataGridBuilder<T> : WidgetBuilder<DataGridBuilder<T>>
{
    internal override string WidgetName => "dxDataGrid";

    public DataGridBuilder<T> DataSource(Func<DataSourceFactory, RemoteDataSourceBuilder> configure) => SetDataSource(configure);

    public DataGridBuilder<T> DataSource(IEnumerable data) => SetDataSource(data);

    public DataGridBuilder<T> Columns(Action<CollectionFactory<DataGridColumnBuilder<T>>> configure) => Collection("columns", configure);

    public DataGridBuilder<T> Editing(Action<DataGridEditingBuilder<T>> configure) => Nested("editing", configure);

    public DataGridBuilder<T> Paging(Action<DataGridPagingBuilder> configure) => Nested("paging", configure);

    public DataGridBuilder<T> Pager(Action<DataGridPagerBuilder> configure) => Nested("pager", configure);

    public DataGridBuilder<T> SearchPanel(Action<DataGridSearchPanelBuilder> configure) => Nested("searchPanel", configure);

    public DataGridBuilder<T> GroupPanel(Action<DataGridGroupPanelBuilder> configure) => Nested("groupPanel", configure);

    public DataGridBuilder<T> Grouping(Action<DataGridGroupingBuilder> configure) => Nested("grouping", configure);

    public DataGridBuilder<T> ColumnChooser(Action<DataGridColumnChooserBuilder> configure) => Nested("columnChooser", configure);

    public DataGridBuilder<T> LoadPanel(Action<DataGridLoadPanelBuilder> configure) => Nested("loadPanel", configure);

    public DataGridBuilder<T> Selection(Action<DataGridSelectionBuilder> configure) => Nested("selection", configure);

    public DataGridBuilder<T> Toolbar(Action<DataGridToolbarBuilder> configure) => Nested("toolbar", configure);

    public DataGridBuilder<T> RemoteOperations(bool value) => Set("remoteOperations", value);

    public DataGridBuilder<T> AllowColumnReordering(bool value) => Set("allowColumnReordering", value);

    public DataGridBuilder<T> ColumnAutoWidth(bool value) => Set("columnAutoWidth", value);

    public DataGridBuilder<T> RowAlternationEnabled(bool value) => Set("rowAlternationEnabled", value);

    public DataGridBuilder<T> ShowBorders(bool value) => Set("showBorders", value);

    public DataGridBuilder<T> OnCellPrepared(string script) => Script("onCellPrepared", script);

    public DataGridBuilder<T> OnEditingStart(string script) => Script("onEditingStart", script);

    public DataGridBuilder<T> OnInitNewRow(string script) => Script("onInitNewRow", script);

    public DataGridBuilder<T> OnRowInserting(string script) => Script("onRowInserting", script);

    public DataGridBuilder<T> OnSaving(string script) => Script("onSaving", script);
}

public class DataGridColumnBuilder<T> : OptionsBuilder<DataGridColumnBuilder<T>>
{
    public DataGridColumnBuilder<T> DataField(string value) => Set("dataField", value);

    public DataGridColumnBuilder<T> Name(string value) => Set("name", value);

    public DataGridColumnBuilder<T> Caption(string value) => Set("caption", value);

    public DataGridColumnBuilder<T> Type(GridCommandColumnType value) => Set("type", value);

    public DataGridColumnBuilder<T> DataType(GridColumnDataType value) => Set("dataType", value);

    public DataGridColumnBuilder<T> Format(string value) => Set("format", value);

    public DataGridColumnBuilder<T> Format(Format value) => Set("format", value);

    public DataGridColumnBuilder<T> Visible(bool value) => Set("visible", value);

    public DataGridColumnBuilder<T> Width(int value) => Set("width", value);

    public DataGridColumnBuilder<T> HidingPriority(int value) => Set("hidingPriority", value);

    public DataGridColumnBuilder<T> AllowEditing(bool value) => Set("allowEditing", value);

    public DataGridColumnBuilder<T> GroupIndex(int value) => Set("groupIndex", value);

    public DataGridColumnBuilder<T> SortIndex(int value) => Set("sortIndex", value);

    public DataGridColumnBuilder<T> SortOrder(SortOrder value) => Set("sortOrder", value);

    public DataGridColumnBuilder<T> Lookup(Action<DataGridColumnLookupBuilder> configure) => Nested("lookup", configure);

    public DataGridColumnBuilder<T> Buttons(Action<CollectionFactory<DataGridColumnButtonBuilder>> configure) => Collection("buttons", configure);

    // The block's output is the function's script.
    public DataGridColumnBuilder<T> CalculateCellValue(RazorBlock block) => Set("calculateCellValue", new JS(TemplateState.Of(Html).Render(block)));

    public DataGridColumnBuilder<T> EditCellTemplate(object template) => SetTemplate("editCellTemplate", template);
}

public class DataGridColumnButtonBuilder : OptionsBuilder<DataGridColumnButtonBuilder>
{
    public DataGridColumnButtonBuilder Name(GridColumnButtonName value) => Set("name", value);

    public DataGridColumnButtonBuilder Hint(string value) => Set("hint", value);

    public DataGridColumnButtonBuilder Icon(string value) => Set("icon", value);

    public DataGridColumnButtonBuilder Visible(JS value) => Set("visible", value);

    public DataGridColumnButtonBuilder OnClick(string script) => Script("onClick", script);
}

public class DataGridColumnLookupBuilder : OptionsBuilder<DataGridColumnLookupBuilder>
{
    public DataGridColumnLookupBuilder DataSource(Func<DataSourceFactory, RemoteDataSourceBuilder> configure) => SetDataSource(configure);

    public DataGridColumnLookupBuilder DataSource(IEnumerable data) => SetDataSource(data);

    public DataGridColumnLookupBuilder DisplayExpr(string value) => Set("displayExpr", value);

    public DataGridColumnLookupBuilder ValueExpr(string value) => Set("valueExpr", value);
}

public class DataGridEditingBuilder<T> : OptionsBuilder<DataGridEditingBuilder<T>>
{
    public DataGridEditingBuilder<T> Mode(GridEditMode value) => Set("mode", value);

    public DataGridEditingBuilder<T> AllowAdding(bool value) => Set("allowAdding", value);

    public DataGridEditingBuilder<T> AllowDeleting(bool value) => Set("allowDeleting", value);

    public DataGridEditingBuilder<T> AllowDeleting(JS value) => Set("allowDeleting", value);

    public DataGridEditingBuilder<T> AllowUpdating(bool value) => Set("allowUpdating", value);

    public DataGridEditingBuilder<T> AllowUpdating(JS value) => Set("allowUpdating", value);

    public DataGridEditingBuilder<T> Form(Action<FormBuilder<T>> configure) => Nested("form", configure);
}

public class DataGridPagingBuilder : OptionsBuilder<DataGridPagingBuilder>
{
    public DataGridPagingBuilder PageSize(int value) => Set("pageSize", value);
}

public class DataGridPagerBuilder : OptionsBuilder<DataGridPagerBuilder>
{
    public DataGridPagerBuilder ShowPageSizeSelector(bool value) => Set("showPageSizeSelector", value);

    public DataGridPagerBuilder AllowedPageSizes(IEnumerable<int> value) => Set("allowedPageSizes", value);
}

public class DataGridSearchPanelBuilder : OptionsBuilder<DataGridSearchPanelBuilder>
{
    public DataGridSearchPanelBuilder Visible(bool value) => Set("visible", value);

    public DataGridSearchPanelBuilder HighlightCaseSensitive(bool value) => Set("highlightCaseSensitive", value);
}

public class DataGridGroupPanelBuilder : OptionsBuilder<DataGridGroupPanelBuilder>
{
    public DataGridGroupPanelBuilder Visible(bool value) => Set("visible", value);
}

public class DataGridGroupingBuilder : OptionsBuilder<DataGridGroupingBuilder>
{
    public DataGridGroupingBuilder AutoExpandAll(bool value) => Set("autoExpandAll", value);

    public DataGridGroupingBuilder ContextMenuEnabled(bool value) => Set("contextMenuEnabled", value);
}

public class DataGridColumnChooserBuilder : OptionsBuilder<DataGridColumnChooserBuilder>
{
    public DataGridColumnChooserBuilder Enabled(bool value) => Set("enabled", value);

    public DataGridColumnChooserBuilder Mode(GridColumnChooserMode value) => Set("mode", value);
}

public class DataGridLoadPanelBuilder : OptionsBuilder<DataGridLoadPanelBuilder>
{
    public DataGridLoadPanelBuilder Enabled(bool value) => Set("enabled", value);
}

public class DataGridSelectionBuilder : OptionsBuilder<DataGridSelectionBuilder>
{
    public DataGridSelectionBuilder Mode(SelectionMode value) => Set("mode", value);
}

public class DataGridToolbarBuilder : OptionsBuilder<DataGridToolbarBuilder>
{
    public DataGridToolbarBuilder Items(Action<CollectionFactory<ToolbarItemBuilder>> configure) => Collection("items", configure);
}

// Stand-in for DevExtreme's server-side ASP.NET packages (DevExtreme.AspNet.Mvc, DevExtreme.AspNet.Data): written from their callers in this project.
using System.Collections;
using DevExtreme.AspNet.Mvc.Factories;

namespace DevExtreme.AspNet.Mvc.Builders;

/// <summary>
/// Like each widget builder in this stub, it offers only a few of the widget's options;
/// DevExtreme's ButtonBuilder has many more, such as Template.
/// </summary>
public class ButtonBuilder : WidgetBuilder<ButtonBuilder>
{
    internal override string WidgetName => "dxButton";

    public ButtonBuilder Text(string value) => Set("text", value);

    public ButtonBuilder Icon(string value) => Set("icon", value);

    public ButtonBuilder OnClick(string script) => Script("onClick", script);

    public ButtonBuilder StylingMode(ButtonStylingMode value) => Set("stylingMode", value);

    public ButtonBuilder Type(ButtonType value) => Set("type", value);

    public ButtonBuilder UseSubmitBehavior(bool value) => Set("useSubmitBehavior", value);
}

public class TextBoxBuilder : WidgetBuilder<TextBoxBuilder>
{
    internal override string WidgetName => "dxTextBox";

    public TextBoxBuilder Value(object value) => Set("value", value);

    public TextBoxBuilder Placeholder(string value) => Set("placeholder", value);

    public TextBoxBuilder ShowClearButton(bool value) => Set("showClearButton", value);

    public TextBoxBuilder OnEnterKey(string script) => Script("onEnterKey", script);

    public TextBoxBuilder Buttons(Action<CollectionFactory<TextEditorButtonBuilder>> configure) => Collection("buttons", configure);
}

public class TextEditorButtonBuilder : OptionsBuilder<TextEditorButtonBuilder>
{
    public TextEditorButtonBuilder Name(string value) => Set("name", value);

    public TextEditorButtonBuilder Location(TextEditorButtonLocation value) => Set("location", value);

    public TextEditorButtonBuilder Widget(Func<WidgetFactory, OptionsBuilder> configure) => SetWidget(null, "options", configure);
}

/// <summary>
/// This stub's text area has only the inherited options; DevExtreme's TextAreaBuilder also has its
/// own, such as Value and Placeholder.
/// </summary>
public class TextAreaBuilder : WidgetBuilder<TextAreaBuilder>
{
    internal override string WidgetName => "dxTextArea";
}

public class NumberBoxBuilder : WidgetBuilder<NumberBoxBuilder>
{
    internal override string WidgetName => "dxNumberBox";

    public NumberBoxBuilder Mode(NumberBoxMode value) => Set("mode", value);

    public NumberBoxBuilder Min(double value) => Set("min", value);

    public NumberBoxBuilder ShowSpinButtons(bool value) => Set("showSpinButtons", value);
}

public class DateBoxBuilder : WidgetBuilder<DateBoxBuilder>
{
    internal override string WidgetName => "dxDateBox";

    public DateBoxBuilder Value(object value) => Set("value", value);

    public DateBoxBuilder Type(DateBoxType value) => Set("type", value);

    public DateBoxBuilder DisplayFormat(string value) => Set("displayFormat", value);

    public DateBoxBuilder ShowClearButton(bool value) => Set("showClearButton", value);

    public DateBoxBuilder OnValueChanged(string script) => Script("onValueChanged", script);
}

public class SelectBoxBuilder : WidgetBuilder<SelectBoxBuilder>
{
    internal override string WidgetName => "dxSelectBox";

    public SelectBoxBuilder Value(object value) => Set("value", value);

    public SelectBoxBuilder Placeholder(string value) => Set("placeholder", value);

    public SelectBoxBuilder ShowClearButton(bool value) => Set("showClearButton", value);

    public SelectBoxBuilder DataSource(Func<DataSourceFactory, RemoteDataSourceBuilder> configure) => SetDataSource(configure);

    public SelectBoxBuilder DataSource(IEnumerable data) => SetDataSource(data);

    public SelectBoxBuilder DisplayExpr(string value) => Set("displayExpr", value);

    public SelectBoxBuilder ValueExpr(string value) => Set("valueExpr", value);

    public SelectBoxBuilder DeferRendering(bool value) => Set("deferRendering", value);

    public SelectBoxBuilder OnValueChanged(string script) => Script("onValueChanged", script);
}

public class LookupBuilder : WidgetBuilder<LookupBuilder>
{
    internal override string WidgetName => "dxLookup";

    public LookupBuilder DataSource(Func<DataSourceFactory, RemoteDataSourceBuilder> configure) => SetDataSource(configure);

    public LookupBuilder DisplayExpr(string value) => Set("displayExpr", value);

    public LookupBuilder ValueExpr(string value) => Set("valueExpr", value);
}

public class ListBuilder : WidgetBuilder<ListBuilder>
{
    internal override string WidgetName => "dxList";

    public ListBuilder DataSource(IEnumerable data) => SetDataSource(data);

    public ListBuilder SearchEnabled(bool value) => Set("searchEnabled", value);

    public ListBuilder ActiveStateEnabled(bool value) => Set("activeStateEnabled", value);

    public ListBuilder HoverStateEnabled(bool value) => Set("hoverStateEnabled", value);

    public ListBuilder FocusStateEnabled(bool value) => Set("focusStateEnabled", value);

    public ListBuilder Grouped(bool value) => Set("grouped", value);

    public ListBuilder CollapsibleGroups(bool value) => Set("collapsibleGroups", value);

    public ListBuilder GroupTemplate(object template) => SetTemplate("groupTemplate", template);

    public ListBuilder ItemTemplate(object template) => SetTemplate("itemTemplate", template);
}

public class DropDownButtonBuilder : WidgetBuilder<DropDownButtonBuilder>
{
    internal override string WidgetName => "dxDropDownButton";

    public DropDownButtonBuilder Text(string value) => Set("text", value);

    public DropDownButtonBuilder Icon(string value) => Set("icon", value);

    public DropDownButtonBuilder StylingMode(ButtonStylingMode value) => Set("stylingMode", value);

    public DropDownButtonBuilder DataSource(IEnumerable data) => SetDataSource(data);

    public DropDownButtonBuilder DisplayExpr(string value) => Set("displayExpr", value);

    public DropDownButtonBuilder ItemTemplate(object template) => SetTemplate("itemTemplate", template);

    public DropDownButtonBuilder DropDownOptions(Action<PopupBuilder> configure) => Nested("dropDownOptions", configure);

    public DropDownButtonBuilder ShowArrowIcon(bool value) => Set("showArrowIcon", value);

    public DropDownButtonBuilder OnItemClick(string script) => Script("onItemClick", script);
}

public class TileViewBuilder : WidgetBuilder<TileViewBuilder>
{
    internal override string WidgetName => "dxTileView";

    public TileViewBuilder BaseItemHeight(int value) => Set("baseItemHeight", value);

    public TileViewBuilder BaseItemWidth(int value) => Set("baseItemWidth", value);

    public TileViewBuilder ItemMargin(int value) => Set("itemMargin", value);

    public TileViewBuilder Direction(Orientation value) => Set("direction", value);

    public TileViewBuilder ItemTemplate(Func<object, object> template) => SetTemplate("itemTemplate", template);

    public TileViewBuilder OnItemClick(string script) => Script("onItemClick", script);
}

public class TabsBuilder : WidgetBuilder<TabsBuilder>
{
    internal override string WidgetName => "dxTabs";

    public TabsBuilder DataSource(IEnumerable data) => SetDataSource(data);

    public TabsBuilder ScrollByContent(bool value) => Set("scrollByContent", value);

    public TabsBuilder ShowNavButtons(bool value) => Set("showNavButtons", value);

    public TabsBuilder SelectedIndex(int value) => Set("selectedIndex", value);

    public TabsBuilder OnItemClick(string script) => Script("onItemClick", script);
}

public class ToolbarBuilder : WidgetBuilder<ToolbarBuilder>
{
    internal override string WidgetName => "dxToolbar";

    public ToolbarBuilder Items(Action<CollectionFactory<ToolbarItemBuilder>> configure) => Collection("items", configure);
}

public class ToolbarItemBuilder : OptionsBuilder<ToolbarItemBuilder>
{
    public ToolbarItemBuilder Widget(Func<WidgetFactory, OptionsBuilder> configure) => SetWidget("widget", "options", configure);

    public ToolbarItemBuilder Location(ToolbarItemLocation value) => Set("location", value);

    public ToolbarItemBuilder Toolbar(Toolbar value) => Set("toolbar", value);

    public ToolbarItemBuilder Name(string value) => Set("name", value);

    public ToolbarItemBuilder ShowText(ToolbarItemShowTextMode value) => Set("showText", value);
}

public class PopupBuilder : WidgetBuilder<PopupBuilder>
{
    internal override string WidgetName => "dxPopup";

    public PopupBuilder Title(string value) => Set("title", value);

    public PopupBuilder ShowTitle(bool value) => Set("showTitle", value);

    public PopupBuilder DragEnabled(bool value) => Set("dragEnabled", value);

    public PopupBuilder ResizeEnabled(bool value) => Set("resizeEnabled", value);

    // The current widgets name this option hideOnOutsideClick.
    public PopupBuilder CloseOnOutsideClick(bool value) => Set("hideOnOutsideClick", value);

    public PopupBuilder ToolbarItems(Action<CollectionFactory<ToolbarItemBuilder>> configure) => Collection("toolbarItems", configure);
}

public class TooltipBuilder : WidgetBuilder<TooltipBuilder>
{
    internal override string WidgetName => "dxTooltip";

    public TooltipBuilder Position(Position value) => Set("position", value);
}

public class LoadPanelBuilder : WidgetBuilder<LoadPanelBuilder>
{
    internal override string WidgetName => "dxLoadPanel";

    public LoadPanelBuilder ShadingColor(string value) => Set("shadingColor", value);

    public LoadPanelBuilder Position(Action<PositionConfigBuilder> configure) => Nested("position", configure);

    public LoadPanelBuilder ShowIndicator(bool value) => Set("showIndicator", value);

    public LoadPanelBuilder ShowPane(bool value) => Set("showPane", value);

    public LoadPanelBuilder Shading(bool value) => Set("shading", value);

    // The current widgets name this option hideOnOutsideClick.
    public LoadPanelBuilder CloseOnOutsideClick(bool value) => Set("hideOnOutsideClick", value);
}

public class PositionConfigBuilder : OptionsBuilder<PositionConfigBuilder>
{
    public PositionConfigBuilder Of(string selector) => Set("of", selector);

    public PositionConfigBuilder At(HorizontalAlignment x, VerticalAlignment y) =>
        Set("at", new Dictionary<string, object> { ["x"] = x, ["y"] = y });
}

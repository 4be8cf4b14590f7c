// Stand-in for DevExtreme's server-side ASP.NET packages (DevExtreme.AspNet.Mvc, DevExtreme.AspNet.Data): written from their callers in this project.
using DevExtreme.AspNet.Mvc.Factories;

namespace DevExtreme.AspNet.Mvc.Builders;

// The Form widget, also the edit form of a grid (Editing(e => e.Form(...))).
public class FormBuilder<T> : WidgetBuilder<FormBuilder<T>>
{
    internal override string WidgetName => "dxForm";

    public FormBuilder<T> Items(Action<FormItemsFactory<T>> configure) => SetItems(configure);

    // The model is written as JSON; a JS value as script.
    public FormBuilder<T> FormData(object value) => Set("formData", value);

    public FormBuilder<T> LabelLocation(FormLabelLocation value) => Set("labelLocation", value);

    public FormBuilder<T> ColCount(int value) => Set("colCount", value);

    public FormBuilder<T> ShowValidationSummary(bool value) => Set("showValidationSummary", value);
}

public class FormSimpleItemBuilder<T> : OptionsBuilder<FormSimpleItemBuilder<T>>
{
    public FormSimpleItemBuilder<T> Editor(Func<WidgetFactory, OptionsBuilder> configure) => SetWidget("editorType", "editorOptions", configure);

    public FormSimpleItemBuilder<T> Label(Action<FormItemLabelBuilder> configure) => Nested("label", configure);

    public FormSimpleItemBuilder<T> Name(string value) => Set("name", value);

    public FormSimpleItemBuilder<T> Visible(bool value) => Set("visible", value);

    public FormSimpleItemBuilder<T> IsRequired(bool value) => Set("isRequired", value);

    public FormSimpleItemBuilder<T> ColSpan(int value) => Set("colSpan", value);

    public FormSimpleItemBuilder<T> Template(object template) => SetTemplate("template", template);
}

public class FormGroupItemBuilder<T> : OptionsBuilder<FormGroupItemBuilder<T>>
{
    public FormGroupItemBuilder<T> Items(Action<FormItemsFactory<T>> configure) => SetItems(configure);

    public FormGroupItemBuilder<T> Caption(string value) => Set("caption", value);

    public FormGroupItemBuilder<T> ColCount(int value) => Set("colCount", value);

    public FormGroupItemBuilder<T> ColSpan(int value) => Set("colSpan", value);
}

public class FormButtonItemBuilder : OptionsBuilder<FormButtonItemBuilder>
{
    public FormButtonItemBuilder HorizontalAlignment(HorizontalAlignment value) => Set("horizontalAlignment", value);

    public FormButtonItemBuilder ButtonOptions(Action<ButtonBuilder> configure) => Nested("buttonOptions", configure);
}

public class FormItemLabelBuilder : OptionsBuilder<FormItemLabelBuilder>
{
    public FormItemLabelBuilder Text(string value) => Set("text", value);

    public FormItemLabelBuilder Visible(bool value) => Set("visible", value);
}

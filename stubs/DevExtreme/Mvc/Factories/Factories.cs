// Stand-in for DevExtreme's server-side ASP.NET packages (DevExtreme.AspNet.Mvc, DevExtreme.AspNet.Data): written from their callers in this project.
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Reflection;
using DevExtreme.AspNet.Mvc.Builders;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace DevExtreme.AspNet.Mvc.Factories;

// Html.DevExtreme(): the widgets, also as editors (Editor(e => ...)) and toolbar widgets (Widget(w => ...)).
public class WidgetFactory
{
    private readonly IHtmlHelper html;

    internal WidgetFactory(IHtmlHelper html)
    {
        this.html = html;
    }

    public ButtonBuilder Button() => Create<ButtonBuilder>();

    public DataGridBuilder<object> DataGrid() => Create<DataGridBuilder<object>>();

    public DataGridBuilder<T> DataGrid<T>() => Create<DataGridBuilder<T>>();

    public DateBoxBuilder DateBox() => Create<DateBoxBuilder>();

    public DropDownButtonBuilder DropDownButton() => Create<DropDownButtonBuilder>();

    public FormBuilder<T> Form<T>() => Create<FormBuilder<T>>();

    public ListBuilder List() => Create<ListBuilder>();

    public LoadPanelBuilder LoadPanel() => Create<LoadPanelBuilder>();

    public LookupBuilder Lookup() => Create<LookupBuilder>();

    public NumberBoxBuilder NumberBox() => Create<NumberBoxBuilder>();

    public PopupBuilder Popup() => Create<PopupBuilder>();

    public SelectBoxBuilder SelectBox() => Create<SelectBoxBuilder>();

    public TabsBuilder Tabs() => Create<TabsBuilder>();

    public TextAreaBuilder TextArea() => Create<TextAreaBuilder>();

    public TextBoxBuilder TextBox() => Create<TextBoxBuilder>();

    public TileViewBuilder TileView() => Create<TileViewBuilder>();

    public ToolbarBuilder Toolbar() => Create<ToolbarBuilder>();

    public TooltipBuilder Tooltip() => Create<TooltipBuilder>();

    // using (Html.DevExtreme().NamedTemplate("name")) { ... }: the content becomes the client template "name".
    public IDisposable NamedTemplate(string name) => new NamedTemplateScope(html, name);

    // using (Html.DevExtreme().ValidationGroup()) { ... }: the content is wrapped in a dxValidationGroup.
    public IDisposable ValidationGroup() => new ValidationGroupScope(html);

    private TBuilder Create<TBuilder>()
        where TBuilder : OptionsBuilder, new() => OptionsBuilder.Create<TBuilder>(html);

    private sealed class NamedTemplateScope : IDisposable
    {
        private readonly ViewContext context;
        private readonly TemplateState state;
        private readonly TextWriter outer;
        private readonly StringWriter content = new();
        private readonly string name;

        public NamedTemplateScope(IHtmlHelper html, string name)
        {
            this.name = name;
            context = html.ViewContext;
            state = TemplateState.Of(html);
            state.UseEngine();
            // The page writes through ViewContext.Writer; widgets written here are rendered at once, as template code.
            outer = context.Writer;
            context.Writer = content;
            state.Depth++;
        }

        public void Dispose()
        {
            state.Depth--;
            context.Writer = outer;
            outer.Write("<script type=\"text/html\" id=\"" + name + "\">" + content + "</script>" + state.TakePending());
        }
    }

    private sealed class ValidationGroupScope : IDisposable
    {
        private readonly TextWriter writer;
        private readonly string id = TemplateState.NewId();

        public ValidationGroupScope(IHtmlHelper html)
        {
            writer = html.ViewContext.Writer;
            writer.Write("<div id=\"" + id + "\">");
        }

        public void Dispose()
        {
            writer.Write("</div><script>DevExpress.utils.readyCallbacks.add(function(){$(\"#" + id + "\").dxValidationGroup({});});</script>");
        }
    }
}

// A list option (items, columns, buttons): each Add() appends one item.
public class CollectionFactory<TItem>
    where TItem : OptionsBuilder, new()
{
    internal CollectionFactory(IHtmlHelper html)
    {
        Html = html;
    }

    internal IHtmlHelper Html { get; }

    internal List<object> Items { get; } = new();

    public TItem Add()
    {
        var item = OptionsBuilder.Create<TItem>(Html);
        Items.Add(item.Options);
        return item;
    }
}

// Form items; the expression-based items take the data field and label from the model's property.
public class FormItemsFactory<T>
{
    private readonly IHtmlHelper html;

    internal FormItemsFactory(IHtmlHelper html)
    {
        this.html = html;
    }

    internal List<object> Items { get; } = new();

    public FormSimpleItemBuilder<T> AddSimple() => Add<FormSimpleItemBuilder<T>>("simple");

    public FormSimpleItemBuilder<T> AddSimpleFor<TProperty>(Expression<Func<T, TProperty>> expression)
    {
        var item = AddSimple();
        item.Options["dataField"] = Member.Path(expression);
        Member.AddValidationRules(html, expression, item.Options);
        var label = Member.DisplayName(html, expression);
        return label == null ? item : item.Label(l => l.Text(label));
    }

    public FormGroupItemBuilder<T> AddGroup() => Add<FormGroupItemBuilder<T>>("group");

    public FormButtonItemBuilder AddButton() => Add<FormButtonItemBuilder>("button");

    private TItem Add<TItem>(string itemType)
        where TItem : OptionsBuilder, new()
    {
        var item = OptionsBuilder.Create<TItem>(html);
        item.Options["itemType"] = itemType;
        Items.Add(item.Options);
        return item;
    }
}

// Data sources: Mvc() and WebApi() load from and save to controller actions.
public class DataSourceFactory
{
    private readonly IHtmlHelper html;

    internal DataSourceFactory(IHtmlHelper html)
    {
        this.html = html;
    }

    public RemoteDataSourceBuilder Mvc() => new(html);

    public RemoteDataSourceBuilder WebApi() => new(html);
}

// The data field and caption that an expression such as m => m.Role.Name names.
internal static class Member
{
    public static string Path(LambdaExpression expression)
    {
        var names = new Stack<string>();
        var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
        while (body is MemberExpression member)
        {
            names.Push(member.Member.Name);
            body = member.Expression;
        }
        return string.Join(".", names);
    }

    // [Display] (also with a resource type) or [DisplayName], read through MVC's metadata.
    public static string DisplayName(IHtmlHelper html, LambdaExpression expression) => Metadata(html, expression)?.DisplayName;

    // [Required] on the property (not the rule that MVC implies for non-nullable types) gives DevExtreme's required rule,
    // with the attribute's message naming the property by [Display].
    public static void AddValidationRules(IHtmlHelper html, LambdaExpression expression, IDictionary<string, object> options)
    {
        var metadata = Metadata(html, expression);
        var required = metadata?.ContainerType.GetProperty(metadata.PropertyName).GetCustomAttribute<RequiredAttribute>();
        if (required != null)
        {
            options["validationRules"] = new List<object> { new Dictionary<string, object> { ["type"] = "required", ["message"] = required.FormatErrorMessage(metadata.GetDisplayName()) } };
        }
    }

    private static ModelMetadata Metadata(IHtmlHelper html, LambdaExpression expression)
    {
        var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
        if (body is not MemberExpression { Member: PropertyInfo property } member)
        {
            return null;
        }
        return html.MetadataProvider.GetMetadataForProperty(member.Expression.Type, property.Name);
    }
}

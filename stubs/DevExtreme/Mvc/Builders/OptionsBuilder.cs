// Stand-in for DevExtreme's server-side ASP.NET packages (DevExtreme.AspNet.Mvc, DevExtreme.AspNet.Data): written from their callers in this project.
using System.Collections;
using System.Text.Encodings.Web;
using DevExtreme.AspNet.Mvc.Factories;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace DevExtreme.AspNet.Mvc.Builders;

// Collects options under DevExtreme's JavaScript option names.
public abstract class OptionsBuilder
{
    internal IHtmlHelper Html { get; private set; }

    internal IDictionary<string, object> Options { get; private set; }

    // The widget name and options when the builder stands for an editor or a toolbar widget.
    internal virtual string WidgetName => null;

    internal virtual IDictionary<string, object> WidgetOptions => Options;

    internal static TBuilder Create<TBuilder>(IHtmlHelper html, IDictionary<string, object> options = null)
        where TBuilder : OptionsBuilder, new()
    {
        return new TBuilder { Html = html, Options = options ?? new Dictionary<string, object>() };
    }
}

public abstract class OptionsBuilder<TSelf> : OptionsBuilder
    where TSelf : OptionsBuilder<TSelf>
{
    /// <summary>
    /// Set is protected in this stub, so an option that has no method of its own cannot be set;
    /// DevExtreme's builders also offer a public Option(name, value) for such options.
    /// </summary>
    protected TSelf Set(string name, object value)
    {
        Options[name] = value;
        return (TSelf)this;
    }

    protected TSelf Script(string name, string script) => Set(name, new JS(script));

    protected TSelf Nested<TBuilder>(string name, Action<TBuilder> configure)
        where TBuilder : OptionsBuilder, new()
    {
        if (!Options.TryGetValue(name, out var value) || value is not IDictionary<string, object> options)
        {
            Options[name] = options = new Dictionary<string, object>();
        }
        configure(Create<TBuilder>(Html, options));
        return (TSelf)this;
    }

    protected TSelf Collection<TItem>(string name, Action<CollectionFactory<TItem>> configure)
        where TItem : OptionsBuilder, new()
    {
        var factory = new CollectionFactory<TItem>(Html);
        configure(factory);
        return Set(name, factory.Items);
    }

    protected TSelf SetItems<T>(Action<FormItemsFactory<T>> configure)
    {
        var factory = new FormItemsFactory<T>(Html);
        configure(factory);
        return Set("items", factory.Items);
    }

    protected TSelf SetTemplate(string name, object template) => Set(name, TemplateState.Of(Html).Template(template));

    protected TSelf SetTemplate(string name, Func<object, object> template) => SetTemplate(name, new RazorBlock(template));

    protected TSelf SetDataSource(Func<DataSourceFactory, RemoteDataSourceBuilder> configure) =>
        Set("dataSource", configure(new DataSourceFactory(Html)));

    protected TSelf SetDataSource(IEnumerable data) => Set("dataSource", data);

    // An editor or toolbar widget: its options, with its ID as the element's id.
    protected TSelf SetWidget(string nameOption, string optionsOption, Func<WidgetFactory, OptionsBuilder> configure)
    {
        var widget = configure(new WidgetFactory(Html));
        if (nameOption != null)
        {
            Set(nameOption, widget.WidgetName);
        }
        return Set(optionsOption, widget.WidgetOptions);
    }
}

// A widget: writes <div id="..."> and the script that creates the widget with the collected options.
public abstract class WidgetBuilder<TSelf> : OptionsBuilder<TSelf>, IHtmlContent
    where TSelf : WidgetBuilder<TSelf>
{
    private string id;

    internal override IDictionary<string, object> WidgetOptions
    {
        get
        {
            if (id != null)
            {
                ElementAttr("id", id);
            }
            return Options;
        }
    }

    public TSelf ID(string value)
    {
        id = value;
        return (TSelf)this;
    }

    public TSelf ElementAttr(string name, object value) =>
        Nested<AttributesBuilder>("elementAttr", a => a.Options[name] = value);

    public TSelf Visible(bool value) => Set("visible", value);

    public TSelf Disabled(bool value) => Set("disabled", value);

    public TSelf Hint(string value) => Set("hint", value);

    public TSelf Width(int value) => Set("width", value);

    public TSelf Width(string value) => Set("width", value);

    public TSelf Height(int value) => Set("height", value);

    public TSelf Height(string value) => Set("height", value);

    public TSelf OnContentReady(string script) => Script("onContentReady", script);

    public void WriteTo(TextWriter writer, HtmlEncoder encoder)
    {
        var state = TemplateState.Of(Html);
        var options = ScriptWriter.Write(Options);
        if (state.Depth > 0)
        {
            // Inside a client template the widget is created when the template is rendered.
            writer.Write("<%= DevExpress.aspnet.renderComponent(\"" + WidgetName + "\", " + options + ", " + ScriptWriter.Json(id) + ") %>");
            return;
        }
        var elementId = id ?? TemplateState.NewId();
        writer.Write("<div id=\"" + encoder.Encode(elementId) + "\"></div>" + state.TakePending());
        writer.Write("<script>DevExpress.utils.readyCallbacks.add(function(){$(" + ScriptWriter.Json("#" + elementId) + ")." + WidgetName + "(" + options + ");});</script>");
    }

    private sealed class AttributesBuilder : OptionsBuilder
    {
    }
}

// Stand-in for DevExtreme's server-side ASP.NET packages (DevExtreme.AspNet.Mvc, DevExtreme.AspNet.Data): written from their callers in this project.
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace DevExtreme.AspNet.Mvc;

// A piece of JavaScript that is written as script, not as a quoted string.
public class JS
{
    public JS(string value)
    {
        Value = value;
    }

    public string Value { get; }
}

// Refers to a template declared with Html.DevExtreme().NamedTemplate(name).
public class TemplateName
{
    public TemplateName(string name)
    {
        Name = name;
    }

    public string Name { get; }
}

// A Razor template (@<text>...</text> or a helper method) whose output is template markup or script.
public class RazorBlock
{
    public RazorBlock(Func<object, object> template)
    {
        Template = template;
    }

    public Func<object, object> Template { get; }
}

// Writes option values as a JavaScript object literal.
internal static class ScriptWriter
{
    private static readonly JsonSerializerOptions DataOptions = new() { ReferenceHandler = ReferenceHandler.IgnoreCycles };

    public static string Write(object value)
    {
        var script = new StringBuilder();
        Write(script, value);
        return script.ToString();
    }

    // Strings are JSON with '%' escaped as well, so that no "<%" or "%>" appears inside a client template.
    public static string Json(object value) =>
        JsonSerializer.Serialize(value, value?.GetType() ?? typeof(object), DataOptions).Replace("%", "\\u0025");

    private static void Write(StringBuilder script, object value)
    {
        switch (value)
        {
            case JS js:
                script.Append(js.Value);
                break;
            case IScriptValue scriptValue:
                script.Append(scriptValue.ToScript());
                break;
            case Enum option:
                var field = option.GetType().GetField(option.ToString());
                var name = field?.GetCustomAttribute<EnumMemberAttribute>()?.Value ?? JsonNamingPolicy.CamelCase.ConvertName(option.ToString());
                script.Append(Json(name));
                break;
            case IDictionary<string, object> options:
                script.Append('{');
                foreach (var pair in options)
                {
                    script.Append(Json(pair.Key)).Append(':');
                    Write(script, pair.Value);
                    script.Append(',');
                }
                TrimComma(script).Append('}');
                break;
            case List<object> items:
                script.Append('[');
                foreach (var item in items)
                {
                    Write(script, item);
                    script.Append(',');
                }
                TrimComma(script).Append(']');
                break;
            default:
                script.Append(Json(value));
                break;
        }
    }

    private static StringBuilder TrimComma(StringBuilder script) =>
        script[^1] == ',' ? script.Remove(script.Length - 1, 1) : script;
}

// A value that writes itself as script (for example a data store).
internal interface IScriptValue
{
    string ToScript();
}

// Per request: whether markup is being written into a client template, and the template scripts still to be written.
internal sealed class TemplateState
{
    private bool engineSet;

    public int Depth { get; set; }

    public StringBuilder Pending { get; } = new();

    public static TemplateState Of(IHtmlHelper html)
    {
        var items = html.ViewContext.HttpContext.Items;
        if (items[typeof(TemplateState)] is not TemplateState state)
        {
            items[typeof(TemplateState)] = state = new TemplateState();
        }
        return state;
    }

    public static string NewId() => "dx-" + Guid.NewGuid().ToString("N");

    // The client templates use <% %> and [% %]; DevExpress.aspnet (dx.aspnet.mvc.js) compiles them. The engine is
    // set while the page is parsed, so before any widget is created.
    public void UseEngine()
    {
        if (!engineSet)
        {
            engineSet = true;
            Pending.Append("<script>DevExpress.aspnet.setTemplateEngine();</script>");
        }
    }

    public string TakePending()
    {
        if (Depth > 0)
        {
            return "";
        }
        var pending = Pending.ToString();
        Pending.Clear();
        return pending;
    }

    public string Render(RazorBlock block)
    {
        Depth++;
        try
        {
            using var writer = new StringWriter();
            var content = block.Template(null);
            if (content is IHtmlContent html)
            {
                html.WriteTo(writer, HtmlEncoder.Default);
            }
            else
            {
                writer.Write(content);
            }
            return writer.ToString();
        }
        finally
        {
            Depth--;
        }
    }

    // A template option: a named template, a Razor template (written as a script template) or a JS function.
    public JS Template(object template)
    {
        switch (template)
        {
            case TemplateName name:
                UseEngine();
                return new JS("$(" + ScriptWriter.Json("#" + name.Name) + ")");
            case RazorBlock block:
                UseEngine();
                var id = NewId();
                var markup = Render(block);
                Pending.Append("<script type=\"text/html\" id=\"" + id + "\">" + markup + "</script>");
                return new JS("$(\"#" + id + "\")");
            default:
                return (JS)template;
        }
    }
}

// Stand-in for DevExtreme's server-side ASP.NET packages (DevExtreme.AspNet.Mvc, DevExtreme.AspNet.Data): written from their callers in this project.
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.Extensions.DependencyInjection;

namespace DevExtreme.AspNet.Mvc.Builders;

// A store that loads from and saves to controller actions: DevExpress.data.AspNet.createStore (devextreme-aspnet-data).
public class RemoteDataSourceBuilder : IScriptValue
{
    private readonly IHtmlHelper html;
    private readonly Dictionary<string, object> options = new();
    private readonly Dictionary<string, string> actions = new();
    private string controller;

    internal RemoteDataSourceBuilder(IHtmlHelper html)
    {
        this.html = html;
    }

    public RemoteDataSourceBuilder Controller(string value)
    {
        controller = value;
        return this;
    }

    public RemoteDataSourceBuilder LoadAction(string value) => Action("loadUrl", value);

    public RemoteDataSourceBuilder InsertAction(string value) => Action("insertUrl", value);

    public RemoteDataSourceBuilder UpdateAction(string value) => Action("updateUrl", value);

    public RemoteDataSourceBuilder DeleteAction(string value) => Action("deleteUrl", value);

    public RemoteDataSourceBuilder Key(string value)
    {
        options["key"] = value;
        return this;
    }

    // The properties of an anonymous object; JS values (functions) are called on each request.
    public RemoteDataSourceBuilder LoadParams(object value)
    {
        options["loadParams"] = value.GetType().GetProperties().ToDictionary(p => p.Name, p => p.GetValue(value));
        return this;
    }

    /// <summary>
    /// Only the key, loadParams and the four action URLs reach the store in this stub; DevExtreme's
    /// builder also offers further store options, such as OnBeforeSend and UpdateMethod, that are
    /// not here.
    /// </summary>
    string IScriptValue.ToScript()
    {
        var url = html.ViewContext.HttpContext.RequestServices.GetRequiredService<IUrlHelperFactory>().GetUrlHelper(html.ViewContext);
        var store = new Dictionary<string, object>(options);
        foreach (var action in actions)
        {
            store[action.Key] = url.Action(action.Value, controller);
        }
        return "DevExpress.data.AspNet.createStore(" + ScriptWriter.Write(store) + ")";
    }

    private RemoteDataSourceBuilder Action(string option, string action)
    {
        actions[option] = action;
        return this;
    }
}

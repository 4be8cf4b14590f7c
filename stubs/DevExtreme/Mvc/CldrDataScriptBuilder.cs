// Stand-in for DevExtreme's server-side ASP.NET packages (DevExtreme.AspNet.Mvc, DevExtreme.AspNet.Data): written from their callers in this project.
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;

namespace DevExtreme.AspNet.Mvc;

// A script that loads the CLDR data of the given locales into Globalize. The folder holds the files of the
// npm package devextreme-cldr-data: supplemental.json and one LOCALE.json per locale.
public class CldrDataScriptBuilder
{
    private string cldrPath;
    private string[] locales = Array.Empty<string>();

    // "~/" is the application's content root.
    public CldrDataScriptBuilder SetCldrPath(string path)
    {
        cldrPath = path;
        return this;
    }

    public CldrDataScriptBuilder UseLocales(params string[] names)
    {
        locales = names;
        return this;
    }

    public IActionResult Build() => new CldrDataScriptResult(cldrPath, locales);

    private sealed class CldrDataScriptResult : ActionResult
    {
        private readonly string cldrPath;
        private readonly string[] locales;

        public CldrDataScriptResult(string cldrPath, string[] locales)
        {
            this.cldrPath = cldrPath;
            this.locales = locales;
        }

        public override Task ExecuteResultAsync(ActionContext context)
        {
            var contentRoot = context.HttpContext.RequestServices.GetRequiredService<IWebHostEnvironment>().ContentRootPath;
            var folder = Path.Combine(contentRoot, cldrPath.TrimStart('~', '/'));
            var data = new[] { "supplemental" }.Concat(locales).Select(name => File.ReadAllText(Path.Combine(folder, name + ".json")));
            var script = "Globalize.load(" + string.Join(",\n", data) + ");";
            return new ContentResult { Content = script, ContentType = "application/javascript; charset=utf-8" }.ExecuteResultAsync(context);
        }
    }
}

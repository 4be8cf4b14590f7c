// Stand-in for DevExtreme's server-side ASP.NET packages (DevExtreme.AspNet.Mvc, DevExtreme.AspNet.Data): written from their callers in this project.
using System.Collections;
using System.Text.Json;
using DevExtreme.AspNet.Data;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace DevExtreme.AspNet.Mvc;

// Bound from the query that DevExpress.data.AspNet.createStore sends (skip, take, sort, filter, ...).
[ModelBinder(BinderType = typeof(DataSourceLoadOptionsBinder))]
public class DataSourceLoadOptions : DataSourceLoadOptionsBase
{
}

public class DataSourceLoadOptionsBinder : IModelBinder
{
    private static readonly JsonSerializerOptions JsonOptions = new() { PropertyNameCaseInsensitive = true };

    public Task BindModelAsync(ModelBindingContext bindingContext)
    {
        string Value(string name) => bindingContext.ValueProvider.GetValue(name).FirstValue;

        // This stub reads only skip, take, requireTotalCount, isCountQuery, sort and filter; the
        // library's binder also reads group, summary and select parameters, which are ignored
        // here.
        var sort = Value("sort");
        var filter = Value("filter");
        bindingContext.Result = ModelBindingResult.Success(new DataSourceLoadOptions
        {
            Skip = int.TryParse(Value("skip"), out var skip) ? skip : 0,
            Take = int.TryParse(Value("take"), out var take) ? take : 0,
            RequireTotalCount = bool.TryParse(Value("requireTotalCount"), out var requireTotalCount) && requireTotalCount,
            IsCountQuery = bool.TryParse(Value("isCountQuery"), out var isCountQuery) && isCountQuery,
            Sort = string.IsNullOrEmpty(sort) ? null : JsonSerializer.Deserialize<SortingInfo[]>(sort, JsonOptions),
            Filter = string.IsNullOrEmpty(filter) ? null : (IList)ToValue(JsonDocument.Parse(filter).RootElement),
        });
        return Task.CompletedTask;
    }

    private static object ToValue(JsonElement element) => element.ValueKind switch
    {
        JsonValueKind.Array => element.EnumerateArray().Select(ToValue).ToList(),
        JsonValueKind.String => element.GetString(),
        JsonValueKind.Number => element.GetDecimal(),
        JsonValueKind.True => true,
        JsonValueKind.False => false,
        _ => null,
    };
}

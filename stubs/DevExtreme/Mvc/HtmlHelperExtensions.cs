// Stand-in for DevExtreme's server-side ASP.NET packages (DevExtreme.AspNet.Mvc, DevExtreme.AspNet.Data): written from their callers in this project.
using System.Linq.Expressions;
using DevExtreme.AspNet.Mvc.Builders;
using DevExtreme.AspNet.Mvc.Factories;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace DevExtreme.AspNet.Mvc;

public static class HtmlHelperExtensions
{
    public static WidgetFactory DevExtreme(this IHtmlHelper html) => new(html);
}

public static class CollectionFactoryExtensions
{
    // A column for the expression's data field, captioned from [Display]/[DisplayName], typed by its property (DateTime as a
    // date, numbers, booleans) and with its [Required] rule, as the strongly-typed helpers take them from the model.
    public static DataGridColumnBuilder<T> AddFor<T, TProperty>(this CollectionFactory<DataGridColumnBuilder<T>> columns, Expression<Func<T, TProperty>> expression)
    {
        var column = columns.Add().DataField(Member.Path(expression));
        var type = Nullable.GetUnderlyingType(typeof(TProperty)) ?? typeof(TProperty);
        GridColumnDataType? dataType = type.IsEnum ? null : Type.GetTypeCode(type) switch
        {
            TypeCode.DateTime => GridColumnDataType.Date,
            TypeCode.Boolean => GridColumnDataType.Boolean,
            >= TypeCode.SByte and <= TypeCode.Decimal => GridColumnDataType.Number,
            _ => null
        };
        if (dataType != null)
        {
            column.DataType(dataType.Value);
        }
        Member.AddValidationRules(columns.Html, expression, column.Options);
        var caption = Member.DisplayName(columns.Html, expression);
        return caption == null ? column : column.Caption(caption);
    }
}

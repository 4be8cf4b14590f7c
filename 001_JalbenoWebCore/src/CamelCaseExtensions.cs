/*
 * Adds a DevExtreme data grid column bound to a property expression, then replaces the column's
 * data field with a camel-cased path, so the grid reads the field under its camel-cased name.
 * GetExpressionText builds that path from the model expression text.
 */
using DevExtreme.AspNet.Mvc;
using DevExtreme.AspNet.Mvc.Builders;
using DevExtreme.AspNet.Mvc.Factories;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Newtonsoft.Json.Serialization;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Jalbeno.WebCore
{
  public static class CamelCaseExtensions
  {
    public static DataGridColumnBuilder<TRow> AddCamelCaseFor<TRow, TProperty>(
        this CollectionFactory<DataGridColumnBuilder<TRow>> factory,
        Expression<Func<TRow, TProperty>> expression,
        ModelExpressionProvider modelExpressionProvider)
    {
      var column = factory.AddFor(expression);
      column.DataField(GetExpressionText(expression, modelExpressionProvider));
      return column;
    }

    private static string GetExpressionText<TRow, TProperty>(
        Expression<Func<TRow, TProperty>> expression,
        ModelExpressionProvider modelExpressionProvider)
    {
      string property = modelExpressionProvider.GetExpressionText(expression);
      var namingStrategy = new CamelCaseNamingStrategy();
      // Each dot-separated segment is cased on its own, so Customer.FirstName becomes
      // customer.firstName and nested paths keep their dots.
      var properties = property
          .Split('.')
          .Select(propertyName => namingStrategy.GetPropertyName(propertyName, false));
      property = string.Join(".", properties);
      return property;
    }
  }
}

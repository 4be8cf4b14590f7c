// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using System.Globalization;
using System.Text;
using Jalbeno.Framework.Tools;
using Jalbeno.WCF.Common.Contracts.DataContracts;
using Jalbeno.WCF.Common.Contracts.MessageContracts;

namespace Jalbeno.DataService;

// The stand-in's renderer: a print is a CSV file (separator ';') of the rows that the request selects.
internal static class PrintFile
{
    public static T Create<T>(string name, IEnumerable<string[]> rows) where T : CreateFileResultMessage, new()
    {
        var text = new StringBuilder();
        foreach (var row in rows)
        {
            text.Append(string.Join(";", row.Select(Field))).Append("\r\n");
        }
        return new T
        {
            CreateFileResultMetaData = new CreateFileResultMetaData
            {
                OperationResult = new OperationResult { Success = true },
                FileMetaData = new FileMetaData { FileName = name.GetSafeFileName() + ".csv", FileType = "text/csv" }
            },
            FileByteStream = new MemoryStream(Encoding.UTF8.GetBytes(text.ToString()))
        };
    }

    public static T Failed<T>(string message) where T : CreateFileResultMessage, new()
    {
        return new T { CreateFileResultMetaData = new CreateFileResultMetaData { OperationResult = new OperationResult { Success = false, Message = message } } };
    }

    public static string Date(DateTime value) => value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

    public static string Time(DateTime? value) => value?.ToString("HH:mm", CultureInfo.InvariantCulture) ?? "";

    private static string Field(string value)
    {
        value ??= "";
        return value.IndexOfAny([';', '"', '\r', '\n']) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
    }
}

/*
 * Holds an HTTP status code, its description and an optional message as an error body;
 * Newtonsoft.Json leaves Message out when null.
 */
namespace Jalbeno.WebCore.Api.Data
{
    using Newtonsoft.Json;

    public class ApiError
    {
        public ApiError(int statusCode, string statusDescription)
        {
            StatusCode = statusCode;
            StatusDescription = statusDescription;
        }

        public ApiError(int statusCode, string statusDescription, string message) : this(statusCode, statusDescription)
        {
            Message = message;
        }

        public int StatusCode { get; }

        public string StatusDescription { get; }

        /// <summary>
        /// Message stays null after the two-argument constructor, so it is dropped from the JSON
        /// then.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Message { get; private set; }
    }
}

/*
 * Wraps an ApiError as an MVC object result, so the error body and the response status carry the
 * same code. The factory methods fill the code and description from HttpStatusCode and take only
 * the message.
 */
namespace Jalbeno.WebCore.Api.Data
{
    using System.Net;
    using Microsoft.AspNetCore.Mvc;

    public class ApiErrorResult : ObjectResult
    {
        public ApiErrorResult(int statusCode, string statusDescription, string message)
            : base(new ApiError(statusCode, statusDescription, message))
        {
            // ObjectResult's own StatusCode starts null, so without this line the response status
            // would not carry the code in the body.
            StatusCode = statusCode;
        }

        public static ApiErrorResult BadRequest(string message)
        {
            // The enum's ToString gives its member name, so this yields code 400 with description
            // "BadRequest".
            return new ApiErrorResult(
                (int)HttpStatusCode.BadRequest,
                HttpStatusCode.BadRequest.ToString(),
                message);
        }

        public static ApiErrorResult InternalServerError(string message)
        {
            return new ApiErrorResult(
                (int)HttpStatusCode.InternalServerError,
                HttpStatusCode.InternalServerError.ToString(),
                message);
        }

        public static ApiErrorResult NotFound(string message)
        {
            return new ApiErrorResult(
                (int)HttpStatusCode.NotFound,
                HttpStatusCode.NotFound.ToString(),
                message);
        }
    }
}

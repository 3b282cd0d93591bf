using System.Text.RegularExpressions;

namespace Smugmug
{
    /// <summary>
    /// Represents a response to a JSON request to Smugmug.
    /// </summary>
    public class JsonResponse : IResponse
    {
        public JsonResponse()
        {
        }

        /// <summary>
        /// Construct a new response with the passed in JSON.
        /// </summary>
        /// <param name="json">The JSON returned by Smugmug.</param>
        public JsonResponse(string json)
        {
            Parse(json, this);
        }

        /// <summary>
        /// Parses the JSON and populates the response object.
        /// </summary>
        /// <param name="json">The JSON returned by Smugmug describing the response.</param>
        /// <param name="response">The response object to be populated.</param>
        protected static void Parse(string json, JsonResponse response)
        {
            // The pattern matches only when "stat" is the first key and "method" the second, and
            // the third key's value runs to the end of that line. Any other layout leaves every
            // group empty.
            Regex regex = new Regex("\\{\"stat\":\"([^\"]+)\",\"method\":\"([^\"]+)\",\"[^\"]+\":([^\\r\\n]+)");

            var match = regex.Match(json);

            // With no match each group is an empty string, so Method and Body become empty and
            // Error stays null, because status is not "fail".
            var status = match.Groups[1].Value;
            var method = match.Groups[2].Value;
            // Group 3 runs to the line end and includes the separator after the value, so a line
            // ending in {"id":5}, is trimmed to {"id":5} below.
            var body = match.Groups[3].Value;

            //Remove the last character with is a coma
            if (!string.IsNullOrEmpty(body))
                body = body.Substring(0, body.Length - 1);

            response.Method = method;
            response.Body = body;

            if (status == "fail")
            {
                // The error is read from the whole JSON rather than the trimmed body, so
                // ResponseError is filled from the top-level object.
                response.Error = SerializationHelper.DeserializeJson<ResponseError>(json);
                return;
            }
        }

        /// <summary>
        /// The error returned from the request, if there was one.
        /// </summary>
        public ResponseError Error { get; set; }

        /// <summary>
        /// The method that generated the response.
        /// </summary>
        public string Method { get; set; }

        /// <summary>
        /// The body of the response, includes the data/content and failure element.
        /// </summary>
        public string Body { get; set; }

    }

    /// <summary>
    /// Represents a response to a JSON request to Smugmug.
    /// </summary>
    public class JsonResponse<T> : JsonResponse, IResponse<T> where T : new()
    {
        public JsonResponse()
        {
        }

        /// <summary>
        /// Constructs a response from the JSON returned frmo Smugmug.
        /// </summary>
        /// <param name="json">The JSON to be parsed.</param>
        public JsonResponse(string json)
        {
            Parse(json, this);
        }

        protected static void Parse<TData>(string json, JsonResponse<TData> response) where TData : new()
        {
            // The base parse must run first, since it sets Body and Error, which the typed step
            // below depends on.
            JsonResponse.Parse(json, response);

            // On failure Data keeps its default value, so callers should check Error before using
            // Data.
            if (response.Error != null)
                return;

            // Deserialise the body
            response.Data = SerializationHelper.DeserializeJson<TData>(response.Body);
        }

        /// <summary>
        /// The requested data object.
        /// </summary>
        public T Data { get; set; }
    }
}

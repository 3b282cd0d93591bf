using System;

namespace Smugmug
{
    /// <summary>
    /// Represents a Request.
    /// </summary>
    public class Request
    {
        /// <summary>
        /// Uri and parameters.
        /// </summary>
        public Uri Url { get; set; }
        /// <summary>
        /// The method.
        /// </summary>
        public string Method { get; set; }
    }
}

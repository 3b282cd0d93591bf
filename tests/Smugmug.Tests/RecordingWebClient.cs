using System;
using System.Collections.Generic;

namespace Smugmug.Tests
{
    /// <summary>
    /// The tests' own IWebClient: it hands each request on to the library's WebClient and keeps its URL,
    /// so a test can see which requests were made.
    /// </summary>
    public class RecordingWebClient : IWebClient
    {
        public readonly List<string> Urls = new List<string>();
        private readonly WebClient client = new WebClient();

        public string MakeRequest(Uri url)
        {
            return MakeRequest(url, null);
        }

        /// <summary>
        /// The URL is recorded before the request is made, so failing requests are listed too. Only
        /// the URL is kept, not data.
        /// </summary>
        public string MakeRequest(Uri url, string data)
        {
            Urls.Add(url.ToString());
            return client.MakeRequest(url, data);
        }
    }
}

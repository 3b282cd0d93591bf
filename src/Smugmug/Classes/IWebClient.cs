/*
 * Contract for fetching a URI's response as text, optionally sending data.
 */
using System;

namespace Smugmug
{
    public interface IWebClient
    {
        string MakeRequest(Uri url);
        string MakeRequest(Uri url, string data);
    }
}

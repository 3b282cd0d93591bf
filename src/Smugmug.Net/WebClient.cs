using System;
using System.IO;
using System.Net;

namespace Smugmug
{
	public class WebClient : IWebClient
	{
		#region IWebClient Members
		/// <summary>
		/// Actually makes web request
		/// </summary>
		/// <param name="url"></param>
		/// <returns>string response</returns>
		public string MakeRequest(Uri url)
		{
			return MakeRequest(url, null);
		}

		/// <summary>
		/// Actually makes web request, posting the form data when there is any
		/// </summary>
		/// <param name="url"></param>
		/// <param name="data">url-encoded form data, or null</param>
		/// <returns>string response</returns>
		public string MakeRequest(Uri url, string data)
		{
			var request = WebRequest.Create(url) as HttpWebRequest;

			if (request != null)
			{
				try
				{
					// Only null means GET; an empty string still posts.
					if (data != null)
					{
						request.Method = "POST";
						request.ContentType = "application/x-www-form-urlencoded";
						// The body must be written and closed before GetResponse sends the
						// request.
						using (var writer = new StreamWriter(request.GetRequestStream()))
						{
							writer.Write(data);
						}
					}
					using (var response = request.GetResponse() as HttpWebResponse)
					{
						if (response != null)
						{
							var sr = new StreamReader(response.GetResponseStream());
							
							return sr.ReadToEnd();
						}
					}
				}
				catch (WebException e)
				{
					// Every WebException, including HTTP error statuses, maps to
					// InternalServerError.
					throw new SmugmugException(FaultCode.InternalServerError, e);
				}
			}

			// Reached when the request or response is not HTTP.
			return string.Empty;
		}

		#endregion
	}
}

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
			var request = WebRequest.Create(url) as HttpWebRequest;

			if (request != null)
			{
				try
				{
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
					throw new SmugmugException(FaultCode.InternalServerError, e);
				}
			}

			return string.Empty;
		}

		#endregion
	}
}

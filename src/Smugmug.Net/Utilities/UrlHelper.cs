/*
 * Builds request URIs by turning parameters, given as a dictionary or as an object whose readable
 * public properties are gathered by reflection, into a URL-encoded query string. Both public
 * BuildUrl overloads reduce their parameters to that string, then the private overload adds the
 * scheme, host and method.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Web;
using System.Linq.Expressions;
using System.Globalization;

namespace Smugmug
{
	public static class UrlHelper
	{
		public static Uri BuildUrl(string method, bool secure, string serviceUrl, object parameters)
		{
			return BuildUrl(method, secure, serviceUrl, BuildParameters(parameters));
		}

		public static Uri BuildUrl(string method, bool secure, string serviceUrl, Dictionary<string, string> parameters)
		{
			return BuildUrl(method, secure, serviceUrl, BuildParameters(parameters));
		}

		/// <summary>
		/// serviceUrl must carry no scheme, since one is prefixed here; method and serviceUrl must
		/// be non-empty.
		/// </summary>
		private static Uri BuildUrl(string method, bool secure, string serviceUrl, string queryString)
		{
			Require.NotNullOrEmpty(method, "method");
			Require.NotNullOrEmpty(serviceUrl, "serviceUrl");


			var protocol = secure ? Uri.UriSchemeHttps : Uri.UriSchemeHttp;
			var baseUrl = new Uri(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}://{1}", protocol, serviceUrl));

			if (!string.IsNullOrEmpty(queryString))
				baseUrl = new Uri(baseUrl, "?method=" + method + "&" + queryString);
			else
				baseUrl = new Uri(baseUrl, "?method=" + method);

			return baseUrl;
		}

		public static string BuildParameters(Dictionary<string, string> parameters)
		{

			if (parameters == null) return string.Empty;

			var parts = new StringBuilder();

			foreach (var item in parameters)
			{

				// Each pair is encoded and ends in &, trimmed below, so {a: "1 2"} gives a=1+2.
				parts.AppendFormat("{0}={1}&", HttpUtility.UrlEncode(item.Key), HttpUtility.UrlEncode(item.Value));
			}

			//Remove the last & if there is anyparameters
			if (parts.Length > 0)
				parts.Remove(parts.Length - 1, 1);


			return parts.ToString();
		}

		public static string BuildParameters(Object parameters)
		{
			if (parameters == null) return string.Empty;

			var items = ObjectToDictionary(parameters);

			return BuildParameters(items);
		}


		public static Dictionary<string, string> ObjectToDictionary(Object item)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();

			if (item == null)
				return dictionary;


			foreach (var property in item.GetType().GetProperties())
			{

				if (property.CanRead == false)
					continue;

				var value = property.GetValue(item, null);

				// Null property values are left out rather than sent as empty.
				if (value != null)
				{
					dictionary.Add(property.Name, value.ToString());
				}
			}
			return dictionary;
		}
	}
}

using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Smugmug
{
	[XmlRoot("rsp")]
	public class RestResponse : IResponse
	{
		#region Extracted data

		[XmlAttribute("method")]
		public string Method { get; set; }

		[XmlAttribute("err")]
		public ResponseError Error { get; set; }

		[XmlIgnore]
		public string Body { get; set; }

		#endregion

		#region Constructor

		public RestResponse()
		{
		}

		public RestResponse(string xml)
		{
			// Let the static Parse method fill it in for us
			Parse(xml, this);
		}

		#endregion

		#region Parse

		protected static void Parse(string xml, RestResponse response)
		{
			//Get Response Root element
			XDocument doc;
			using (TextReader reader = new StringReader(xml))
			{
				doc = XDocument.Load(reader);
			}

			//Get Error
			var status = doc.Root.Attributes().Where(c => c.Name == "stat").Select(c => c.Value).FirstOrDefault();
			if (status == "fail")
			{
				var err = doc.Root.Descendants("err").FirstOrDefault();
				// The code comes from the first attribute and the message from the second, so
				// attribute order matters. A non-numeric code makes int.Parse throw.
				response.Error = new ResponseError() {
					ErrorCode = int.Parse(err.FirstAttribute.Value), 
					Message = err.FirstAttribute.NextAttribute.Value 
				};

				// On failure Method is left unset.
				return;
			}
			
			//Get Method
			response.Method = doc.Root.Descendants("method").FirstOrDefault().Value;
		}
		#endregion
	}

	[XmlRoot("rsp")]
	public class RestResponse<T> : RestResponse, IResponse<T>
		where T : new()
	{
		public T Data { get; set; }

		#region Constructor

		public RestResponse()
		{
		}

		public RestResponse(string xml)
		{
			// Let the static Parse method fill it in for us
			Parse(xml, this);
		}

		#endregion

		#region Parse

		protected static void Parse<TData>(string xml, RestResponse<TData> response)
			where TData : new()
		{
			// First fill in the base meta data
			RestResponse.Parse(xml, response);

			// Skip deserializing on error
			if (response.Error != null)
			{
				// Data keeps its default when the response failed.
				return;
			}

			using (TextReader reader = new StringReader(xml))
			{
				var doc = XDocument.Load(reader);
				// The first descendant is taken to be the method element, so the element after it,
				// in document order, is deserialized as the payload.
				var data = doc.Root.Descendants().Skip(1).FirstOrDefault();

				// With no payload element, Data keeps its default.
				if (data != null)
				{
					var sb = new StringBuilder();

					using (var writer = XmlWriter.Create(sb))
					{
						data.WriteTo(writer);
					}

					// This will have the intended data now
					response.Data = SerializationHelper.DeserializeXml<TData>(sb.ToString());
				}
			}
		}

		#endregion
	}
}

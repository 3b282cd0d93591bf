/*
 * Maps an error's code and msg, as XML attributes or JSON keys, to ErrorCode and Message.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Smugmug
{
	[JsonObject]
	public class ResponseError
	{
		[XmlAttribute("code")]
		[JsonProperty("code")]
		public int ErrorCode { get; set; }

		[XmlAttribute("msg")]
		[JsonProperty("msg")]
		public string Message { get; set; }
	}
}

/*
 * Holds one family entry (nickname, display name and URL) as XML attributes and JSON properties.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Smugmug
{
    [JsonObject]
    public class Family
    {
        [XmlAttribute]
        public string NickName { get; set; }

        [XmlAttribute]
        public string DisplayName { get; set; }

        /// <summary>
        /// The serialized name is "URL" in both formats.
        /// </summary>
        [XmlAttribute("URL")]
        [JsonProperty("URL")]
        public string Url { get; set; }
    }
}

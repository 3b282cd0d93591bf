using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Smugmug
{
    /// <summary>
    /// Represents a Smugmug Watermark.
    /// </summary>
    [JsonObject]
    public class Watermark : IIdentifiable<int>
    {
        /// <summary>
        /// Numeric ID of watermark.
        /// </summary>
        [XmlAttribute("id")]
        [JsonProperty("id")]
        public int Id { get; set; }
    }
}

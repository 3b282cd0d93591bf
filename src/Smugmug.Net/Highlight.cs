using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Smugmug
{
    /// <summary>
    /// Represents a Smugmug Highlight.
    /// </summary>
    [JsonObject]
    public class Highlight : IIdentifiable<int>
    {
        /// <summary>
        /// Numeric ID of the highlighted image.
        /// </summary>
        [XmlAttribute("id")]
        [JsonProperty("id")]
        public int Id { get; set; }
    }
}

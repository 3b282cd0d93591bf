using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Smugmug
{
    /// <summary>
    /// Represents a Smugmug community.
    /// </summary>
    [JsonObject]
    public class Community : IIdentifiable<int>
    {
        /// <summary>
        /// Numeric ID of the community
        /// </summary>
        [XmlAttribute("id")]
        [JsonProperty("id")]
        public int Id { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }
    }

    /// <summary>
    /// Represents a collection of Smugmug communities.
    /// </summary>
    [JsonArray]
    [XmlType("Communities")]
    public class CommunityCollection : System.Collections.Generic.List<Community> { }
}

using System.Xml.Serialization;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Smugmug
{
    /// <summary>
    /// Represents a ShareGroup.
    /// </summary>
    [JsonObject]
    public class ShareGroup : IIdentifiable<int>
    {
        /// <summary>
        /// Numeric ID of this sharegroup
        /// </summary>
        [JsonProperty("id")]
        [XmlAttribute("id")]
        public int Id { get; set; }
        /// <summary>
        /// The URL-compatible identifier name of the sharegroup. Cannot include blank spaces or punctuation. It is sufficed to the URL Tag/Keyword pages. Only available in v1.2.1
        /// </summary>
        [XmlAttribute]
        public string Tag { get; set; }
        /// <summary>
        /// Total number of albums in this group
        /// </summary>
        [XmlAttribute]
        public int AlbumCount { get; set; }
        /// <summary>
        /// Description of the section, which also goes into your browser TITLE tag
        /// </summary>
        [XmlAttribute]
        public string Description { get; set; }
        /// <summary>
        /// Name of your TopGallery
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }
        /// <summary>
        /// URL of your TopGallery
        /// </summary>
        [JsonProperty("URL")]
        [XmlAttribute("URL")]
        public string Url { get; set; }

        /// <summary>
        /// The albums in the ShareGroup.
        /// </summary>
        public AlbumCollection Albums { get; set; }
    }

    /// <summary>
    /// A collection of ShareGroups.
    /// </summary>
    [JsonArray]
    [XmlType("ShareGroups")]
    public class ShareGroupCollection : List<ShareGroup> { }
}

using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Smugmug
{
    /// <summary>
    /// Represents statistics regarding a Smugmug Image.
    /// </summary>
    [JsonObject]
    [XmlType("Image")]
    public class ImageStats
    {
        /// <summary>
        /// Numeric ID of the image.
        /// </summary>
        [XmlAttribute("id")]
        [JsonProperty("id")]
        public int Id { get; set; }

        /// <summary>
        /// The image size in bytes.
        /// </summary>
        [XmlAttribute]
        public int Bytes { get; set; }

        /// <summary>
        /// Number of requests for the image in tiny size.
        /// </summary>
        [XmlAttribute]
        public int Tiny { get; set; }

        /// <summary>
        /// Number of requests for the image in thumbnail size.
        /// </summary>
        [XmlAttribute]
        public int Thumb { get; set; }

        /// <summary>
        /// Number of requests for the image in small size.
        /// </summary>
        [XmlAttribute]
        public int Small { get; set; }

        /// <summary>
        /// Number of requests for the image in medium size.
        /// </summary>
        [XmlAttribute]
        public int Medium { get; set; }

        /// <summary>
        /// Number of requests for the image in large size.
        /// </summary>
        [XmlAttribute]
        public int Large { get; set; }

        /// <summary>
        /// Number of requests for the image in xlarge size.
        /// </summary>
        [XmlAttribute]
        public int XLarge { get; set; }

        /// <summary>
        /// Number of requests for the image in x2large size.
        /// </summary>
        [XmlAttribute]
        public int X2Large { get; set; }

        /// <summary>
        /// Number of requests for the image in x3large size.
        /// </summary>
        [XmlAttribute]
        public int X3Large { get; set; }

        /// <summary>
        /// Number of requests for the image in original size.
        /// </summary>
        [XmlAttribute]
        public float Original { get; set; }
    }

    /// <summary>
    /// Represents a collection of Smugmug Image Stats.
    /// </summary>
    [JsonArray]
    [XmlType("Images")]
    public class ImageStatsCollection : System.Collections.Generic.List<ImageStats> { }
}

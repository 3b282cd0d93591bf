/*
 * Describes one image record that can be read from XML, where each scalar value sits in an
 * attribute, or from JSON via Newtonsoft. Wire names default to the property names, and explicit
 * names keep the upper-case URL spelling the same in both formats.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Smugmug
{
    [JsonObject]
    public class Image : IIdentifiable<int>
    {
        /// <summary>
        /// The wire name is lower-case "id" in both formats, unlike the other properties, which
        /// keep their capitalised names.
        /// </summary>
        [JsonProperty("id")]
        [XmlAttribute("id")]
        public int Id { get; set; }
        [XmlAttribute]
        public string Key { get; set; }
        [XmlAttribute]
        public string FileName { get; set; }
        [XmlAttribute]
        public string Caption { get; set; }
        [XmlAttribute]
        public string Keywords { get; set; }
        [XmlAttribute]
        public int Position { get; set; }
        /// <summary>
        /// Dates are kept as the raw text received; no parsing or culture conversion happens here.
        /// </summary>
        [XmlAttribute]
        public string Date { get; set; }
        [XmlAttribute]
        public string Format { get; set; }
        [XmlAttribute]
        public int Serial { get; set; }
        [XmlAttribute]
        public bool Hidden { get; set; }
        [XmlAttribute]
        public int Size { get; set; }
        [XmlAttribute]
        public int Width { get; set; }
        [XmlAttribute]
        public int Height { get; set; }
        [XmlAttribute]
        public string MD5Sum { get; set; }
        [XmlAttribute]
        public string LastUpdated { get; set; }
        [XmlAttribute("AlbumURL")]
        [JsonProperty("AlbumURL")]
        public string AlbumUrl { get; set; }
        [JsonProperty("TinyURL")]
        [XmlAttribute("TinyURL")]
        public string TinyUrl { get; set; }
        [XmlAttribute("ThumbURL")]
        [JsonProperty("ThumbURL")]
        public string ThumbUrl { get; set; }
        [JsonProperty("SmallURL")]
        [XmlAttribute("SmallURL")]
        public string SmallUrl { get; set; }
        [JsonProperty("MediumURL")]
        [XmlAttribute("MediumURL")]
        public string MediumUrl { get; set; }
        [JsonProperty("LargeURL")]
        [XmlAttribute("LargeURL")]
        public string LargeUrl { get; set; }
        [JsonProperty("XLargeURL")]
        [XmlAttribute("XLargeURL")]
        public string XLargeUrl { get; set; }
        [JsonProperty("X2LargeURL")]
        [XmlAttribute("X2LargeURL")]
        public string X2LargeUrl { get; set; }
        [XmlAttribute("X3LargeURL")]
        [JsonProperty("X3LargeURL")]
        public string X3LargeUrl { get; set; }
        [JsonProperty("OriginalURL")]
        [XmlAttribute("OriginalURL")]
        public string OriginalUrl { get; set; }
        [XmlAttribute("Video320URL")]
        [JsonProperty("Video320URL")]
        public string Video320Url { get; set; }
        [XmlAttribute("Video640URL")]
        [JsonProperty("Video640URL")]
        public string Video640Url { get; set; }
        [JsonProperty("Video960URL")]
        [XmlAttribute("Video960URL")]
        public string Video960Url { get; set; }
        /// <summary>
        /// The property name differs from its wire name: both serializers read and write
        /// "Video1280URL", so renaming this property changes no payload.
        /// </summary>
        [XmlAttribute("Video1280URL")]
        [JsonProperty("Video1280URL")]
        public string Video12800Url { get; set; }
        /// <summary>
        /// Coordinates stay as strings, so an empty or missing value deserializes without a
        /// number-format error.
        /// </summary>
        [XmlAttribute]
        public string Latitude { get; set; }
        /// <summary>
        /// The property is spelled "Longtitude", but both serializers map it to "Longitude" on the
        /// wire.
        /// </summary>
        [XmlAttribute("Longitude")]
        [JsonProperty("Longitude")]
        public string Longtitude { get; set; }
        [XmlAttribute]
        public string Altitude { get; set; }
        /// <summary>
        /// With no XmlAttribute, XmlSerializer treats this as a child element, and JSON uses the
        /// plain name "Album".
        /// </summary>
        public Album Album { get; set; }
    }

    /// <summary>
    /// Auto is 1 and True is 0, so an unset or default(DefaultColor) value is True, not Auto.
    /// </summary>
    public enum DefaultColor
    {
        Auto = 1,
        True = 0,
    }
}

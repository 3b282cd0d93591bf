/*
 * Holds one album in the user tree: its identity, text, counts and many per-album display,
 * privacy, size, sharing and print settings. Most scalar members map to XML attributes. Highlight,
 * Template, Watermark, Community and Theme have no attribute, so XmlSerializer reads them as
 * nested elements. Id is serialized as lowercase "id" and Exif as "EXIF" in both formats, and the
 * other members keep their property names.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Smugmug
{
    [XmlType("Album")]
    [JsonObject]
    public class UserTreeAlbum : IIdentifiable<int>
    {
        [XmlAttribute("id")]
        [JsonProperty("id")]
        public int Id { get; set; }
        [XmlAttribute]
        public string Key { get; set; }
        [XmlAttribute]
        public string Title { get; set; }
        [XmlAttribute]
        public string Description { get; set; }
        [XmlAttribute]
        public string Keywords { get; set; }
        /// <summary>
        /// XmlSerializer reads boolean attributes as "true", "false", "1" or "0", and any other
        /// text makes deserialization fail.
        /// </summary>
        [XmlAttribute]
        public bool Geography { get; set; }
        [XmlAttribute]
        public int Position { get; set; }
        public Highlight Highlight { get; set; }
        [XmlAttribute]
        public int ImageCount { get; set; }
        /// <summary>
        /// LastUpdated stays a string and is not parsed as a date.
        /// </summary>
        [XmlAttribute]
        public string LastUpdated { get; set; }
        [XmlAttribute]
        public bool Header { get; set; }
        [XmlAttribute]
        public bool Clean { get; set; }
        [JsonProperty("EXIF")]
        [XmlAttribute("EXIF")]
        public bool Exif { get; set; }
        [XmlAttribute]
        public bool Filenames { get; set; }
        public Template Template { get; set; }
        /// <summary>
        /// SortMethod holds the raw string rather than the SortMethod enum.
        /// </summary>
        [XmlAttribute]
        public string SortMethod { get; set; }
        /// <summary>
        /// SortDirection is a bool here rather than the SortDirection enum, so it cannot be
        /// assigned from that enum without a conversion.
        /// </summary>
        [XmlAttribute]
        public bool SortDirection { get; set; }
        [XmlAttribute]
        public bool SquareThumbs { get; set; }
        [XmlAttribute]
        public string Password { get; set; }
        [XmlAttribute]
        public string PasswordHint { get; set; }
        [XmlAttribute]
        public bool Public { get; set; }
        [XmlAttribute]
        public bool WorldSearchable { get; set; }
        [XmlAttribute]
        public bool SmugSearchable { get; set; }
        [XmlAttribute]
        public bool External { get; set; }
        [XmlAttribute]
        public bool Protected { get; set; }
        [XmlAttribute]
        public bool Watermarking { get; set; }
        /// <summary>
        /// The Watermark object is a nested element, while the Watermarking flag beside it is an
        /// attribute.
        /// </summary>
        public Watermark Watermark { get; set; }
        [XmlAttribute]
        public bool HideOwner { get; set; }
        [XmlAttribute]
        public bool Larges { get; set; }
        [XmlAttribute]
        public bool XLarges { get; set; }
        [XmlAttribute]
        public bool X2Larges { get; set; }
        [XmlAttribute]
        public bool X3Larges { get; set; }
        [XmlAttribute]
        public bool Originals { get; set; }
        [XmlAttribute]
        public bool CanRank { get; set; }
        [XmlAttribute]
        public bool FriendEdit { get; set; }
        [XmlAttribute]
        public bool FamilyEdit { get; set; }
        [XmlAttribute]
        public bool Comments { get; set; }
        [XmlAttribute]
        public bool Share { get; set; }
        [XmlAttribute]
        public bool Printable { get; set; }
        [XmlAttribute]
        public bool DefaultColor { get; set; }
        [XmlAttribute]
        public int ProofDays { get; set; }
        [XmlAttribute]
        public string Backprinting { get; set; }
        /// <summary>
        /// The Unsharp values are doubles, which XmlSerializer reads in invariant-culture format,
        /// so "0.5" parses but "0,5" does not.
        /// </summary>
        [XmlAttribute]
        public double UnsharpAmount { get; set; }
        [XmlAttribute]
        public double UnsharpRadius { get; set; }
        [XmlAttribute]
        public double UnsharpThreshold { get; set; }
        [XmlAttribute]
        public double UnsharpSigma { get; set; }
        public Community Community { get; set; }
        public Theme Theme { get; set; }
    }
}

/*
 * A top-level category in the user tree, with an id serialized as lowercase "id", a name
 * attribute, and nested album and subcategory lists that stay null when missing from the input.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Smugmug
{
    [XmlType("Category")]
    [JsonObject]
    public class UserTreeCategory : IIdentifiable<int>
    {
        [XmlAttribute("id")]
        [JsonProperty("id")]
        public int Id { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        public UserTreeAlbumCollection Albums { get; set; }

        public UserTreeSubCategoryCollection SubCategories { get; set; }
    }
}

/*
 * A second-level category with an id serialized as lowercase "id", a name attribute and a nested
 * album list. Unlike UserTreeCategory, it has no deeper subcategories.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Smugmug
{
    [XmlType("SubCategory")]
    [JsonObject]
    public class UserTreeSubCategory : IIdentifiable<int>
    {
        [XmlAttribute("id")]
        [JsonProperty("id")]
        public int Id { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        public UserTreeAlbumCollection Albums { get; set; }
    }
}

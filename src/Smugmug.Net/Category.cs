using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Smugmug
{
    /// <summary>
    /// Represents a Catetory.
    /// </summary>
    [JsonObject]
    public class Category : IIdentifiable<int>
    {
        /// <summary>
        /// Category ID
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
    /// Represents a list of Categories.
    /// </summary>
    [JsonArray]
    [XmlType("Categories")]
    public class CategoryCollection : System.Collections.Generic.List<Category> { }
}

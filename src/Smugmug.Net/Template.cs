using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Smugmug
{
    /// <summary>
    /// Represents a Smugmug template.
    /// </summary>
    [JsonObject]
    public class Template : IIdentifiable<int>
    {
        /// <summary>
        /// Numeric ID of the template
        /// </summary>
        [XmlAttribute("id")]
        [JsonProperty("id")]
        public int Id { get; set; }

        [XmlAttribute]
        public string Name { get; set; }
    }

    /// <summary>
    /// Represent a collection of templates.
    /// </summary>
    [JsonArray]
    [XmlType("Templates")]
    public class TemplateCollection : System.Collections.Generic.List<Template> { }
}

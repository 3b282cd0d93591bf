using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Smugmug
{
    /// <summary>
    /// Represents a Smugmug user.
    /// </summary>
    [JsonObject]
    public class User
    {
        /// <summary>
        /// User numeric id.
        /// </summary>
        [JsonProperty("id")]
        [XmlAttribute("id")]
        public int Id { get; set; }
        /// <summary>
        /// Nickname.
        /// </summary>
        [JsonProperty]
        [XmlAttribute]
        public string NickName { get; set; }
        /// <summary>
        /// Display name.
        /// </summary>
        [JsonProperty]
        [XmlAttribute]
        public string DisplayName { get; set; }
    }
}

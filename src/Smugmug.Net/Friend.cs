using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Smugmug
{
    /// <summary>
    /// Represents a Smugmug friend.
    /// </summary>
    [JsonObject]
    public class Friend
    {
        /// <summary>
        /// Nickname.
        /// </summary>
        [XmlAttribute]
        public string NickName { get; set; }
        /// <summary>
        /// Display name.
        /// </summary>
        [XmlAttribute]
        public string DisplayName { get; set; }
        /// <summary>
        /// URL of this user's smugmug gallery.
        /// </summary>
        [JsonProperty("URL")]
        [XmlAttribute("URL")]
        public string Url { get; set; }
    }

    /// <summary>
    /// Represents a collection of Smugmug friends.
    /// </summary>
    [JsonArray]
    [XmlType("Friends")]
    public class FriendCollection : System.Collections.Generic.List<Friend> { }
}

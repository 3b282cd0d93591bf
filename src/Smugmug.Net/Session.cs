using System;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Smugmug
{
    /// <summary>
    /// Represents a Smugmug session.
    /// </summary>
    [Serializable]
    [JsonObject]
    public class Session : IIdentifiable<string>
    {
        public Session() { }

        /// <summary>
        /// Session UUID
        /// </summary>
        [JsonProperty("id")]
        [XmlAttribute("id")]
        public string Id
        {
            get;
            set;
        }
    }
}

using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Smugmug
{
    /// <summary>
    /// Represents a collection of Smugmug communities.
    /// </summary>
    [JsonObject]
    [XmlType("Communities")]
    public class CommunityCollection : System.Collections.Generic.List<Community> { }
}

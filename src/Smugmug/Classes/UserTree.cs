using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Smugmug
{
    [XmlType("Categories")]
    [JsonObject]
    public class UserTree : List<UserTreeCategory>
    {
    }
}

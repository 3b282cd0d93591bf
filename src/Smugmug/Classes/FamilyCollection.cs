using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Smugmug
{
    [JsonObject]
    [XmlType("Family")]
    public class FamilyCollection : List<Family>
    {
    }
}

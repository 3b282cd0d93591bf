/*
 * A list of Family entries, serialized as an XML Family root or a JSON array.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Smugmug
{
    [JsonArray]
    [XmlRoot("Family")]
    public class FamilyCollection : List<Family>
    {
    }
}

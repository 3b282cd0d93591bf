/*
 * The root of the user tree, a list of categories serialized as XML Categories or a JSON array.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Smugmug
{
    [XmlType("Categories")]
    [JsonArray]
    public class UserTree : List<UserTreeCategory>
    {
    }
}

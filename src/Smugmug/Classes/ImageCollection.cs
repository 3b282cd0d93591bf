/*
 * A list of Image objects, serialized as an XML Images element or a JSON array.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Smugmug
{
    [XmlType("Images")]
    [JsonArray]
    public class ImageCollection : List<Image>
    {
    }
}

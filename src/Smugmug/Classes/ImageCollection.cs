using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Smugmug
{
    [XmlType("Images")]
    [JsonObject]
    public class ImageCollection : List<Image>
    {
    }
}

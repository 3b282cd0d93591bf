/*
 * A list of UserTreeAlbum, serialized as an XML Albums element or a JSON array.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Smugmug
{
    [XmlType("Albums")]
    [JsonArray]
    public class UserTreeAlbumCollection : List<UserTreeAlbum>
    {
    }
}

/*
 * A list of UserTreeSubCategory, serialized as an XML SubCategories element or a JSON array.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Smugmug
{
    [XmlType("SubCategories")]
    [JsonArray]
    public class UserTreeSubCategoryCollection : List<UserTreeSubCategory>
    {
    }
}

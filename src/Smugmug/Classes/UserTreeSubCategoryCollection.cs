using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Smugmug
{
    [XmlType("SubCategories")]
    [JsonObject]
    public class UserTreeSubCategoryCollection : List<UserTreeSubCategory>
    {
    }
}

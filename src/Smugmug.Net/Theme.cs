using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Smugmug
{
	[JsonObject]
	public class Theme : IIdentifiable<int>
	{
		[JsonProperty("id")]
		[System.Xml.Serialization.XmlAttribute("id")]
		public int Id { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public string Name { get; set; }
	}
	
	//ThemeCollection subclasses List
	//That way you can get a list of those theme objects in the same order they are returned 
	//from the JSON or a list of the Themes objects in the same order they are returned
	//from the XML
	[XmlType("Themes"), JsonArray]
	public class ThemeCollection : List<Theme>
	{
	}
}

/*
 * Describes a product with an id, name, type and three float prices, read from a lowercase id plus
 * same-named XML attributes or JSON keys. ProductCollection holds them as a list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Smugmug
{
	[JsonObject]
	public class Product : IIdentifiable<int>
	{
		[JsonProperty("id")]
		[System.Xml.Serialization.XmlAttribute("id")]
		public int Id { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public string Name { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public string Type { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public float Wholesale { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public float Retail { get; set; }
		
		/// <summary>
		/// Profit is stored as read, not derived from Retail minus Wholesale.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public float Profit { get; set; }
	}
	[JsonArray, XmlType("Products")]
	public class ProductCollection : List<Product>
	{
	}
}

/*
 * Describes an album template as one flat object that Json.NET maps by property name.
 * XmlSerializer maps most of it from attributes of a single element, with Community, Template and
 * Watermark as nested child elements. No member computes or checks anything, so values pass
 * through exactly as read, and AlbumTemplateCollection holds the templates as a list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace Smugmug
{
	[JsonObject]
	public class AlbumTemplate : IIdentifiable<int>
	{
		#region Properties

		/// <summary>
		/// Both serializers use lowercase "id" here, while the other attributes keep the exact
		/// property name, such as AlbumTemplateName.
		/// </summary>
		[JsonProperty("id")]
		[System.Xml.Serialization.XmlAttribute("id")]
		public int Id { get; set; }
		
		/// <summary>
		/// An attribute missing from the XML leaves its property at the default: null for strings,
		/// false for bools and 0 for numbers.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public string AlbumTemplateName { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public string Backprinting { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public bool CanRank { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public bool Clean { get; set; }
		
		/// <summary>
		/// Community, Template and Watermark have no XmlAttribute, so XmlSerializer reads them as
		/// child elements of the template element.
		/// </summary>
		public Community Community { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public bool DefaultColor { get; set; }
	
		[System.Xml.Serialization.XmlAttribute]
		public bool EXIF { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public bool External { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public bool FamilyEdit { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public bool Filenames { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public bool FriendEdit { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public bool Geography { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public bool Header { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public bool HideOwner { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public bool Larges { get; set; }
	
		[System.Xml.Serialization.XmlAttribute]
		public bool Originals { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public string Password { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public string PasswordHint { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public string Printable { get; set; }
		
		/// <summary>
		/// ProofDays is an int attribute, so a non-numeric or out-of-range value makes
		/// XmlSerializer deserialization fail rather than fall back to a default.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public int ProofDays { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public bool Protected { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public bool Public { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public bool Share { get; set; }		
		
		[System.Xml.Serialization.XmlAttribute]
		public bool SmugSearchable { get; set; }
		
		/// <summary>
		/// SortDirection is a bool, so the XML holds it as true, false, 1 or 0, and only two
		/// directions can be stored.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool SortDirection { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public string SortMethod { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public bool SquareThumbs { get; set; }
		
		public TemplateType Template { get; set; }
		
		/// <summary>
		/// XmlSerializer reads the four Unsharp floats in the culture-independent xs:float format,
		/// so a value like 0.5 must use a dot even under a comma-decimal culture.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public float UnsharpAmount { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public float UnsharpRadius { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public float UnsharpSigma { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public float UnsharpThreshold { get; set; }
		
		public Watermark Watermark { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public bool Watermarking { get; set; }
		
		[System.Xml.Serialization.XmlAttribute]
		public bool WorldSearchable { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public bool X2Larges { get; set; }	
		
		[System.Xml.Serialization.XmlAttribute]
		public bool X3Larges { get; set; }		
		
		[System.Xml.Serialization.XmlAttribute]
		public bool XLarges { get; set; }

		#endregion
	}
	
	//AlbumTemplateCollection subclasses List
	//That way you can get an a list of those albumTemplate objects in the same order they are returned
	//from the JSON or those AlbumTemplates objects in the same order they are returned
	//from the XML
	[JsonArray, XmlType("AlbumTemplates")]
	public class AlbumTemplateCollection : List<AlbumTemplate>
	{
	}
}

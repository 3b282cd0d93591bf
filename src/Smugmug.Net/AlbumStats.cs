/*
 * Holds per-album statistics that Json.NET and XmlSerializer fill from a response: an id, Int32
 * counts, Single values for Original and the Video entries, and a nested Images collection.
 * AlbumStatsCollection keeps the albums in list order.
 */
using Newtonsoft.Json;
using System;
namespace Smugmug
{
    [System.Xml.Serialization.XmlType("Album"), JsonObject]
	public class AlbumStats
	{
		/// <summary>
		/// No member here has XmlAttribute, so XmlSerializer reads and writes every property as a
		/// child element rather than an attribute.
		/// </summary>
		public Int32 id
		{
			get;
			set;
		}

		public Int32 Bytes
		{
			get;
			set;
		}

		public Int32 Tiny
		{
			get;
			set;
		}

		public Int32 Thumb
		{
			get;
			set;
		}

		public Int32 Small
		{
			get;
			set;
		}

		public Int32 Medium
		{
			get;
			set;
		}

		public Int32 Large
		{
			get;
			set;
		}

		public Int32 XLarge
		{
			get;
			set;
		}

		public Int32 X2Large
		{
			get;
			set;
		}

		public Int32 X3Large
		{
			get;
			set;
		}

		public Single Original
		{
			get;
			set;
		}

		public Single Video320
		{
			get;
			set;
		}

		public Single Video640
		{
			get;
			set;
		}

		public Single Video960
		{
			get;
			set;
		}

		public Single Video1280
		{
			get;
			set;
		}

		public ImageStatsCollection Images
		{
			get;
			set;
		}
	}

	[System.Xml.Serialization.XmlType("Albums"), JsonArray]
	public class AlbumStatsCollection : System.Collections.Generic.List<AlbumStats>
	{
	}
}

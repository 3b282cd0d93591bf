using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Smugmug
{
    /// <summary>
    /// Represent a collection of albums.
    /// </summary>
    [JsonArray]
    [XmlType("Albums")]
    public class AlbumCollection : List<Album> { }

    /// <summary>
    /// Represents a Smugmug album.
    /// </summary>
    [JsonObject]
    public class Album : IIdentifiable<int>
    {
        /// <summary>
        /// Numeric ID of the album
        /// </summary>
        [JsonProperty("id")]
        [XmlAttribute("id")]
        public int Id { get; set; }

        /// <summary>
        /// The password for the album, if any.
        /// </summary>
        [XmlAttribute]
        public string Key { get; set; }

        /// <summary>
        /// Title for album.
        /// </summary>
        [XmlAttribute]
        public string Title { get; set; }

        #region Category

        /// <summary>
        /// Category this gallery is in.
        /// </summary>
        public Category Category { get; set; }

        #endregion

        #region SubCategory

        /// <summary>
        /// Subcategory this gallery is in.
        /// </summary>
        public Category SubCategory { get; set; }

        #endregion
        #region Description

        /// <summary>
        /// Caption (description) for album.
        /// </summary>
        [XmlAttribute]
        public string Description { get; set; }

        #endregion
        #region Keywords

        /// <summary>
        /// Keywords for album.
        /// </summary>
        [XmlAttribute]
        public string Keywords { get; set; }

        #endregion
        #region Geography

        /// <summary>
        /// Geography for the gallery.
        /// </summary>
        [XmlAttribute]
        public bool Geography { get; set; }

        #endregion

        #region Position

        /// <summary>
        /// Position of AlbumID in a gallery.
        /// </summary>
        [XmlAttribute]
        public int Position { get; set; }

        #endregion

        #region Highlight

        public Highlight Highlight { get; set; }

        #endregion

        #region ImageCount

        /// <summary>
        /// Total number of photos and videos in this gallery.
        /// </summary>
        [XmlAttribute]
        public int ImageCount { get; set; }

        #endregion

        #region LastUpdated

        /// <summary>
        /// The date and time at which this album was last updated.
        /// </summary>
        [XmlAttribute]
        public string LastUpdated { get; set; }

        #endregion
        #region Header

        /// <summary>
        /// Header for the album.
        /// </summary>
        [XmlAttribute]
        public bool Header { get; set; }

        #endregion
        #region Clean

        /// <summary>
        /// Clean for the album.
        /// </summary>
        [XmlAttribute]
        public bool Clean { get; set; }

        #endregion
        #region Exif

        /// <summary>
        /// Exif for the album.
        /// </summary>
        [JsonProperty("EXIF")]
        [XmlAttribute("EXIF")]
        public bool Exif { get; set; }

        #endregion
        #region Filenames

        /// <summary>
        /// Filenames for the album.
        /// </summary>
        [XmlAttribute]
        public bool Filenames { get; set; }

        #endregion

        #region Template
        /// <summary>
        /// The templates this album is based on.
        /// </summary>
        public Template Template { get; set; }
        #endregion

        #region SortMethod

        /// <summary>
        /// Criteria for sorting album. Valid options: Position, Caption, FileName, DateTime.
        /// </summary>
        [XmlAttribute]
        public string SortMethod { get; set; }

        #endregion
        #region SortDirection

        /// <summary>
        /// Direction to sort album. ASC - 0, DESC - 1.
        /// </summary>
        [XmlAttribute]
        public bool SortDirection { get; set; }

        #endregion
        #region SquareThumbs

        /// <summary>
        /// SquareThumbs for the album.
        /// </summary>
        [XmlAttribute]
        public bool SquareThumbs { get; set; }

        #endregion

        #region Password

        /// <summary>
        /// Password needed to view your album. To enable, call smugmug.albums.changeSettings, and set "Password" to the new password for the album. You can also use this to change an existing password.
        /// </summary>
        [XmlAttribute]
        public string Password { get; set; }

        #endregion
        #region PasswordHint

        /// <summary>
        /// Hint for your smugmug protected gallery.
        /// </summary>
        [XmlAttribute]
        public string PasswordHint { get; set; }

        #endregion

        #region Public

        /// <summary>
        /// Publish this album so that it displays in Albumsama and appears in Recent Gallery Updates on SmugMug.
        /// </summary>
        [XmlAttribute]
        public bool Public { get; set; }

        #endregion
        #region WorldSearchable

        /// <summary>
        /// Appear in searches outside SmugMug, such as Google and Yahoo!.
        /// </summary>
        [XmlAttribute]
        public bool WorldSearchable { get; set; }

        #endregion
        #region SmugSearchable

        /// <summary>
        /// Appear in SmugMug search and Copy Photo and Video search.
        /// </summary>
        [XmlAttribute]
        public bool SmugSearchable { get; set; }

        #endregion
        #region External

        /// <summary>
        /// External for the album.
        /// </summary>
        [XmlAttribute]
        public bool External { get; set; }

        #endregion
        #region Protected

        /// <summary>
        /// Stop others from viewing you gallery by using album passwords.
        /// </summary>
        [XmlAttribute]
        public bool Protected { get; set; }

        #endregion

        #region Watermarking

        /// <summary>
        /// Whether watermarking is enabled.
        /// </summary>
        [XmlAttribute]
        public bool Watermarking { get; set; }

        #endregion
        #region Watermark

        public Watermark Watermark { get; set; }

        #endregion
        #region HideOwner

        /// <summary>
        /// Don't show my NickName on the album (Admins only).
        /// </summary>
        [XmlAttribute]
        public bool HideOwner { get; set; }

        #endregion

        #region Larges

        /// <summary>
        /// Larges for the album.
        /// </summary>
        [XmlAttribute]
        public bool Larges { get; set; }

        #endregion
        #region XLarges

        /// <summary>
        /// XLarges for the album.
        /// </summary>
        [XmlAttribute]
        public bool XLarges { get; set; }

        #endregion
        #region X2Larges

        /// <summary>
        /// X2Larges for the album.
        /// </summary>
        [XmlAttribute]
        public bool X2Larges { get; set; }

        #endregion
        #region X3Larges

        /// <summary>
        /// X3Larges for the album.
        /// </summary>
        [XmlAttribute]
        public bool X3Larges { get; set; }

        #endregion
        #region Originals

        /// <summary>
        /// They're sharp and big (as large as you've uploaded them) and can print to 16" x 20"
        /// </summary>
        [XmlAttribute]
        public bool Originals { get; set; }

        #endregion
        #region CanRank
        /// <summary>
        /// CanRank for the album.
        /// </summary>
        [XmlAttribute]
        public bool CanRank { get; set; }

        #endregion
        #region FriendEdit

        /// <summary>
        /// FriendEdit for the album.
        /// </summary>
        [XmlAttribute]
        public bool FriendEdit { get; set; }

        #endregion
        #region FamilyEdit

        /// <summary>
        /// FamilyEdit for the album.
        /// </summary>
        [XmlAttribute]
        public bool FamilyEdit { get; set; }

        #endregion
        #region Comments

        /// <summary>
        /// Comments for the album.
        /// </summary>
        [XmlAttribute]
        public bool Comments { get; set; }

        #endregion
        #region Share

        /// <summary>
        /// Share for the album.
        /// </summary>
        [XmlAttribute]
        public bool Share { get; set; }

        #endregion
        #region Printable

        /// <summary>
        /// Copy Photo & Video are allowed.
        /// </summary>
        [XmlAttribute]
        public bool Printable { get; set; }

        #endregion

        #region DefaultColor

        /// <summary>
        /// DefaultColor for the album.
        /// </summary>
        [XmlAttribute]
        public bool DefaultColor { get; set; }

        #endregion
        #region ProofDays

        /// <summary>
        /// Number of days for proofing.
        /// </summary>
        [XmlAttribute]
        public int ProofDays { get; set; }

        #endregion
        #region Backprinting

        /// <summary>
        /// Backprinting for the album.
        /// </summary>
        [XmlAttribute]
        public string Backprinting { get; set; }

        #endregion

        #region UnsharpAmount

        /// <summary>
        /// Unsharp Amount for the album.
        /// </summary>
        [XmlAttribute]
        public double UnsharpAmount { get; set; }

        #endregion
        #region UnsharpRadius

        /// <summary>
        /// Uunsharp Radius for the album.
        /// </summary>
        [XmlAttribute]
        public double UnsharpRadius { get; set; }

        #endregion
        #region UnsharpThreshold

        /// <summary>
        /// Unsharp Threshold for the album.
        /// </summary>
        [XmlAttribute]
        public double UnsharpThreshold { get; set; }

        #endregion
        #region UnsharpSigma

        /// <summary>
        /// Unsharp Sigma for the album.
        /// </summary>
        [XmlAttribute]
        public double UnsharpSigma { get; set; }
        #endregion

        #region Community

        public Community Community { get; set; }
        #endregion

        #region Theme

        /// <summary>
        /// Theme for the album.
        /// </summary>
        public Theme Theme { get; set; }
        #endregion

        #region Images

        /// <summary>
        /// images in the album.
        /// </summary>
        public ImageCollection Images { get; set; }
        #endregion

    }
}

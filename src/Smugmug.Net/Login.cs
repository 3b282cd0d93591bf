using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Smugmug
{
    /// <summary>
    /// Represents the result of a login operation.
    /// </summary>
    [JsonObject]
    public class Login
    {
        /// <summary>
        /// The session object for the logged in session.
        /// </summary>
        public Session Session { get; set; }

        /// <summary>
        /// The user object for the logged in user.
        /// </summary>
        public User User { get; set; }

        /// <summary>
        /// Gets a lot of details about what the logged-in member can and cannot do. Also, Administrative users can see which plan they are currently using.
        /// </summary>
        [XmlAttribute]
        public string AccountType { get; set; }

        /// <summary>
        /// File size limit, in bytes, for video uploads, keyvideos and profile photo uploads.
        /// </summary>
        [XmlAttribute]
        public int FileSizeLimit { get; set; }

        /// <summary>
        /// true if the member is a SmugVault member
        /// </summary>
        [XmlAttribute]
        public bool SmugVault { get; set; }

        /// <summary>
        /// For single-factor authentication users, this contains the SHA-512 hash used to verify your password. Compare this against the SHA-512 hash of your password to make sure they match. You will need this hash to make secure web requests.
        /// </summary>
        [XmlAttribute]
        public string PasswordHash { get; set; }
    }
}

/*
 * Holds OAuth request parameters as XML attributes: consumer key, nonce, signature and signature
 * method, token, timestamp and version. TimeStamp is a string rather than a number or a date.
 */
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace Smugmug
{
    [JsonObject]
    public class OAuth
    {
        [XmlAttribute]
        public string ConsumerKey { get; set; }

        [XmlAttribute]
        public string Nonce { get; set; }

        [XmlAttribute]
        public string Signature { get; set; }

        [XmlAttribute]
        public string SignatureMethod { get; set; }

        [XmlAttribute]
        public string Token { get; set; }

        [XmlAttribute]
        public string TimeStamp { get; set; }

        [XmlAttribute]
        public string Version { get; set; }
    }
}

/*
 * Converts between strings and objects, using XmlSerializer for XML and Newtonsoft's
 * JsonSerializer for JSON. Each method builds a fresh serializer per call. The two JSON methods
 * share identical settings, so their output reads back under the same rules for nulls, missing
 * members and loops.
 */
using System.Xml.Serialization;
using System.IO;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;

namespace Smugmug
{
    public static class SerializationHelper
    {
        public static T DeserializeXml<T>(string xml) where T : new()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));

            using (StringReader reader = new StringReader(xml))
            {
                // The cast assumes the root element matches T; XmlSerializer throws
                // InvalidOperationException on malformed or mismatched XML.
                return (T)serializer.Deserialize(reader);
            }
        }

        public static string SerializeXml<T>(T item) where T : new()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));

            StringBuilder sb = new StringBuilder();
            // Because StringWriter reports UTF-16, XmlSerializer writes an encoding="utf-16"
            // declaration; the culture only sets the writer's format provider.
            using (StringWriter sw = new StringWriter(sb, CultureInfo.CurrentCulture))
            {
                serializer.Serialize(sw, item);
            }

            return sb.ToString();
        }

        public static T DeserializeJson<T>(string json) where T : new()
        {
            JsonSerializer serializer = new JsonSerializer();
            // A null in the input leaves the target property untouched rather than overwriting it.
            serializer.NullValueHandling = NullValueHandling.Ignore;
            // Collections and nested objects are created fresh instead of being merged into values
            // already set by T's constructor.
            serializer.ObjectCreationHandling = ObjectCreationHandling.Replace;
            // Unknown JSON properties are skipped rather than raising an error.
            serializer.MissingMemberHandling = MissingMemberHandling.Ignore;
            serializer.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;

            using (StringReader sr = new StringReader(json))
            {
                var reader = new JsonTextReader(sr);
                return (T)serializer.Deserialize(reader, typeof(T));
            }
        }

        public static string SerializeJson<T>(T item) where T : new()
        {
            JsonSerializer serializer = new JsonSerializer();
            // Null properties are left out of the output; for example, an Image with no Caption
            // writes no Caption key.
            serializer.NullValueHandling = NullValueHandling.Ignore;
            serializer.ObjectCreationHandling = ObjectCreationHandling.Replace;
            serializer.MissingMemberHandling = MissingMemberHandling.Ignore;
            // An object that refers back to one already being written is skipped instead of
            // causing a loop error.
            serializer.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;

            StringBuilder sb = new StringBuilder();
            using (StringWriter sw = new StringWriter(sb, CultureInfo.CurrentCulture))
            {
                serializer.Serialize(sw, item);
            }

            return sb.ToString();
        }
    }
}

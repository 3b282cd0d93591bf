/*
 * Builds clients, logins, albums and uploads for the tests, all aimed at the server whose host and
 * credentials Config reads. Every client uses RestProtocol and a TestLogger, and a different
 * IWebClient can be passed in, as the tests do with RecordingWebClient. Png writes a complete PNG
 * in memory, so uploads need no files on disk.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Smugmug.Tests
{
    /// <summary>
    /// Clients and logins for the stand-in SmugMug server that stubs/run.sh starts. Its host, the
    /// API key and the first user's id and hash come from App.config.
    /// </summary>
    public static class StandIn
    {
        /// <summary>
        /// Email and password of the first user, used by the password login tests.
        /// </summary>
        public const string Email = "alice@example.com";
        public const string Password = "alice-secret";

        public static SmugmugClient Client(IWebClient webClient)
        {
            return new SmugmugClient(webClient, new RestProtocol(), new TestLogger());
        }

        public static SmugmugClient Client()
        {
            return Client(new WebClient());
        }

        public static ILoginMethod FirstUser()
        {
            return new LoginWithHash(Config.ApiKey, Config.UserId.Value, Config.PasswordHash);
        }

        public static SmugmugSession Session(SmugmugClient client)
        {
            return new SmugmugSession(client, FirstUser());
        }

        public static string SessionId(SmugmugClient client)
        {
            // Each call makes a new login and returns only that login's session id.
            return FirstUser().Login(client).Session.Id;
        }

        public static Album NewAlbum(SmugmugClient client, string sessionId, string title)
        {
            // Only the title is set, so the album gets the server's default settings.
            return client.CreateAlbum(sessionId, new Album { Title = title }, null, null, null, null);
        }

        public static Image Upload(SmugmugClient client, string sessionId, int albumId, byte[] data)
        {
            return client.UploadImage(sessionId, albumId, "test.png", data, Md5(data), null, null, null, null);
        }

        public static string Md5(byte[] data)
        {
            // Lowercase hex of the MD5 digest, always 32 characters for the 16-byte hash.
            return Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant();
        }

        /// <summary>
        /// A grey PNG of the given size.
        /// </summary>
        public static byte[] Png(int width, int height)
        {
            // The file is a fixed eight-byte prefix followed by IHDR, IDAT and IEND chunks.
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            // IHDR holds the width and height as big-endian 32-bit values, followed by five fixed
            // bytes.
            WriteChunk(png, "IHDR", BigEndian((uint)width).Concat(BigEndian((uint)height)).Concat(new byte[] { 8, 0, 0, 0, 0 }).ToArray());
            var pixels = new MemoryStream();
            // leaveOpen keeps pixels usable after the zlib stream is disposed, and that disposal
            // finishes the compressed data before ToArray reads it.
            using (var zlib = new ZLibStream(pixels, CompressionLevel.Optimal, true))
            {
                // Each row is one byte longer than the width; for 40 by 30 that is 41 * 30 = 1230
                // zero bytes to compress.
                zlib.Write(new byte[(width + 1) * height]);
            }
            WriteChunk(png, "IDAT", pixels.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void WriteChunk(Stream png, string type, byte[] data)
        {
            // The checksum covers the type and the data, while the length written before the chunk
            // counts only the data.
            var chunk = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            uint crc = 0xFFFFFFFF;
            foreach (var b in chunk)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    // One bit per step: the register shifts right and is combined with the
                    // constant whenever the bit shifted out is 1.
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            png.Write(BigEndian((uint)data.Length));
            png.Write(chunk);
            // The finished checksum is the bit-inverted register, written big-endian after the
            // chunk.
            png.Write(BigEndian(~crc));
        }

        private static byte[] BigEndian(uint value)
        {
            // Most significant byte first: 40 becomes 0, 0, 0, 40, and each cast keeps only the
            // low eight bits.
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }
    }
}

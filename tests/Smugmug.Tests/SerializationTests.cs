/*
 * Round-trips one album, with a category and two images, through SerializationHelper's XML and
 * JSON forms. It checks both the wire name of the Exif flag and the values read back.
 */
using Xunit;

namespace Smugmug.Tests
{
    public class SerializationTests
    {
        /// <summary>
        /// Both tests build the same album, so AssertSameAlbum can compare against fixed values.
        /// </summary>
        private static Album MakeAlbum()
        {
            return new Album
            {
                Id = 7,
                Key = "aBc",
                Title = "Holiday",
                Exif = true,
                Category = new Category { Id = 3, Name = "Travel" },
                Images = new ImageCollection
                {
                    new Image { Id = 70, Key = "k70", FileName = "a.png", Position = 1 },
                    new Image { Id = 71, Key = "k71", FileName = "b.png", Position = 2 }
                }
            };
        }

        /// <summary>
        /// Checks the scalar fields, the nested category's name, and the two images' ids and order.
        /// </summary>
        private static void AssertSameAlbum(Album album)
        {
            Assert.Equal(7, album.Id);
            Assert.Equal("aBc", album.Key);
            Assert.Equal("Holiday", album.Title);
            Assert.True(album.Exif);
            Assert.Equal("Travel", album.Category.Name);
            Assert.Equal(new[] { 70, 71 }, new[] { album.Images[0].Id, album.Images[1].Id });
            Assert.Equal("b.png", album.Images[1].FileName);
        }

        [Fact]
        public void AnAlbumGoesThroughXml()
        {
            var xml = SerializationHelper.SerializeXml(MakeAlbum());

            // In XML the flag is written as an attribute named EXIF with the lowercase value true.
            Assert.Contains("EXIF=\"true\"", xml);
            AssertSameAlbum(SerializationHelper.DeserializeXml<Album>(xml));
        }

        [Fact]
        public void AnAlbumGoesThroughJson()
        {
            var json = SerializationHelper.SerializeJson(MakeAlbum());

            // In JSON the same flag is written under the key EXIF as a boolean literal, not as a
            // string.
            Assert.Contains("\"EXIF\":true", json);
            AssertSameAlbum(SerializationHelper.DeserializeJson<Album>(json));
        }
    }
}

/*
 * Uploads two PNGs of different sizes to a fresh album and checks that the album, user transfer
 * and image statistics all count their bytes.
 */
using System.Linq;
using Xunit;

namespace Smugmug.Tests
{
    public class StatsTests
    {
        [Fact]
        public void StatsCountTheUploadedBytes()
        {
            var client = StandIn.Client();
            var sessionId = StandIn.SessionId(client);
            var album = StandIn.NewAlbum(client, sessionId, "Counted");
            var small = StandIn.Png(3, 3);
            var large = StandIn.Png(60, 50);
            var image = StandIn.Upload(client, sessionId, album.Id, small);
            StandIn.Upload(client, sessionId, album.Id, large);

            using (var session = StandIn.Session(client))
            {
                // Bytes is expected to equal the two uploads' lengths added together, and Images
                // to hold one entry per upload.
                var stats = session.GetAlbumStats(album.Id, 12, 2026);
                Assert.Equal(album.Id, stats.id);
                Assert.Equal(small.Length + large.Length, stats.Bytes);
                Assert.Equal(2, stats.Images.Count);
            }

            var transfer = client.GetUserTransferStats(sessionId, 12, 2026, null, null, null);
            Assert.Equal(small.Length + large.Length, transfer.Single(s => s.id == album.Id).Bytes);

            // Image statistics count only this image's bytes, so they match the small PNG alone.
            var imageStats = client.GetImageStats(sessionId, image.Id, 12, null, null);
            Assert.Equal(image.Id, imageStats.Id);
            Assert.Equal(small.Length, imageStats.Bytes);
        }
    }
}

/*
 * Checks that CreateAlbum rejects an empty title before it talks to the server.
 */
using System;
using Xunit;

namespace Smugmug.Tests
{
    public class RequireTests
    {
        [Fact]
        public void AnEmptyTitleStopsCreateAlbumBeforeAnyRequest()
        {
            var logger = new TestLogger();
            var client = new SmugmugClient(new WebClient(), new RestProtocol(), logger);

            var e = Assert.Throws<ArgumentException>(() => client.CreateAlbum("session", new Album { Title = "" }, null, null, null, null));

            // ParamName names the album's property, not just the album argument.
            Assert.Equal("album.Title", e.ParamName);
            // The logger holds no messages, which is how the test sees that no request was made.
            Assert.Empty(logger.Messages);
        }
    }
}

/*
 * Repeats album reads and a failed login with a client built on JsonProtocol instead of
 * RestProtocol. It expects the same values from fixture album 201, including its nested category
 * and subcategory names, and the same InvalidLogin fault.
 */
using System.Linq;
using Xunit;

namespace Smugmug.Tests
{
    public class JsonProtocolTests
    {
        [Fact]
        public void TheJsonProtocolReadsTheSameAnswers()
        {
            var client = new SmugmugClient(new WebClient(), new JsonProtocol(), new TestLogger());

            using (var session = StandIn.Session(client))
            {
                var lisbon = session.GetAlbums().Single(a => a.Id == 201);
                Assert.Equal("Lisbon", lisbon.Title);
                Assert.Equal("Travel", lisbon.Category.Name);
                Assert.Equal("Europe", lisbon.SubCategory.Name);

                var album = session.GetAlbum(201, "xK3p");
                Assert.Equal(2, album.ImageCount);
                Assert.Equal("xK3p", album.Key);
            }

            var e = Assert.Throws<SmugmugException>(() => new SmugmugSession(client, new LoginWithPassword(Config.ApiKey, StandIn.Email, "wrong")));
            Assert.Equal(FaultCode.InvalidLogin, e.Error);
        }
    }
}

/*
 * Creates a share group, adds and removes one album, and deletes the group, reading the group back
 * after each step. Info and changes look the group up by Id, but its albums are listed by the
 * group's Tag.
 */
using System.Linq;
using Xunit;

namespace Smugmug.Tests
{
    public class ShareGroupTests
    {
        [Fact]
        public void AShareGroupGathersAlbums()
        {
            var client = StandIn.Client();
            var sessionId = StandIn.SessionId(client);
            var album = StandIn.NewAlbum(client, sessionId, "Shared");

            var group = client.CreateShareGroup(sessionId, "Summer Trips", "Our summer", null, null, null);
            client.AddShareGroupAlbum(sessionId, group.Id, album.Id, null, null, null);

            var info = client.GetShareGroupInfo(sessionId, group.Id, null, null, null);
            Assert.Equal("Summer Trips", info.Name);
            Assert.Equal(1, info.AlbumCount);
            Assert.Equal("Shared", info.Albums.Single().Title);
            // GetShareGroupAlbums is called with the group's Tag, not with its Id.
            Assert.Equal(album.Id, client.GetShareGroupAlbums(sessionId, group.Tag, null, null, null).Single().Id);
            Assert.Contains(client.GetShareGroups(sessionId, null, null, null, null), g => g.Id == group.Id && g.Tag == group.Tag);

            client.RemoveShareGroupAlbum(sessionId, group.Id, album.Id, null, null, null);
            Assert.Equal(0, client.GetShareGroupInfo(sessionId, group.Id, null, null, null).AlbumCount);
            // Removing an album that is no longer in the group is refused with InvalidData.
            var e = Assert.Throws<SmugmugException>(() => client.RemoveShareGroupAlbum(sessionId, group.Id, album.Id, null, null, null));
            Assert.Equal(FaultCode.InvalidData, e.Error);

            client.DeleteShareGroup(sessionId, group.Id, null, null, null);
            // After deletion the group no longer appears in the user's list of share groups.
            Assert.DoesNotContain(client.GetShareGroups(sessionId, null, null, null, null), g => g.Id == group.Id);
        }
    }
}

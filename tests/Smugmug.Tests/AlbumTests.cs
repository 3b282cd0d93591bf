/*
 * Covers an album's life cycle and server-side re-sorting through SmugmugSession. The first test
 * creates an album, reads it back by id and key after each change, and ends by deleting it. The
 * second changes the sort settings of fixture album 201 and calls ReSortAlbum before reading its
 * images.
 */
using System.Linq;
using Xunit;

namespace Smugmug.Tests
{
    public class AlbumTests
    {
        [Fact]
        public void AnAlbumIsCreatedChangedAndDeleted()
        {
            using (var session = StandIn.Session(StandIn.Client()))
            {
                // Only the category id is sent; the read-back below expects the server to fill in
                // the category's name, Travel.
                var created = session.CreateAlbum(new Album { Title = "Harbour", Category = new Category { Id = 101 }, Public = true });
                var album = session.GetAlbum(created.Id, created.Key);
                Assert.Equal("Harbour", album.Title);
                Assert.Equal("Travel", album.Category.Name);
                Assert.True(album.Public);
                Assert.Contains(session.GetAlbums(), a => a.Id == created.Id);

                // The property is picked by a lambda, so only the title changes in this step.
                session.UpdateAlbumProperty(created.Id, a => a.Title, "Old harbour");
                album = session.GetAlbum(created.Id, created.Key);
                Assert.Equal("Old harbour", album.Title);

                album.Description = "Boats at dawn";
                album.Public = false;
                // UpdateAlbum sends the whole album read back above, so the title set in the
                // previous step is kept, as the assertions after it check.
                session.UpdateAlbum(album);
                album = session.GetAlbum(created.Id, created.Key);
                Assert.Equal("Boats at dawn", album.Description);
                Assert.Equal("Old harbour", album.Title);
                Assert.False(album.Public);

                session.ApplyAlbumWatermark(created.Id, 41);
                album = session.GetAlbum(created.Id, created.Key);
                Assert.True(album.Watermarking);
                Assert.Equal(41, album.Watermark.Id);
                session.RemoveAlbumWatermark(created.Id);
                Assert.Null(session.GetAlbum(created.Id, created.Key).Watermark);

                session.DeleteAlbum(created.Id);
                // A deleted album is reported as InvalidData rather than as a null result.
                var e = Assert.Throws<SmugmugException>(() => session.GetAlbum(created.Id, created.Key));
                Assert.Equal(FaultCode.InvalidData, e.Error);
            }
        }

        [Fact]
        public void ReSortingOrdersTheImagesByTheAlbumsSortSettings()
        {
            using (var session = StandIn.Session(StandIn.Client()))
            {
                session.UpdateAlbumProperty(201, a => a.SortMethod, "FileName");
                // With SortDirection false the file names come back in ascending order, and the
                // positions are renumbered 1 and 2.
                session.UpdateAlbumProperty(201, a => a.SortDirection, false);
                session.ReSortAlbum(201);
                var images = session.GetImages(201, "xK3p").ToList();
                Assert.Equal(new[] { "alfama.jpg", "tram.jpg" }, images.Select(i => i.FileName));
                Assert.Equal(new[] { 1, 2 }, images.Select(i => i.Position));

                session.UpdateAlbumProperty(201, a => a.SortDirection, true);
                // Setting SortDirection to true and re-sorting again reverses the order to
                // tram.jpg, then alfama.jpg.
                session.ReSortAlbum(201);
                Assert.Equal(new[] { "tram.jpg", "alfama.jpg" }, session.GetImages(201, "xK3p").Select(i => i.FileName));
            }
        }
    }
}

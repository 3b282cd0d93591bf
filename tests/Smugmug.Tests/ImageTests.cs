/*
 * Uploads generated PNGs and random bytes to fresh albums, then reads the images back and changes
 * them. Each test makes its own albums through StandIn.NewAlbum, so the image lists it checks
 * start empty. Uploads go through the client with a session id, while reads mostly go through a
 * SmugmugSession on the same client. The third test chains rotation, cropping, moving, reordering,
 * watermarking and deletion on one image, so each step sees the state the step before it left.
 */
using System.Linq;
using Xunit;

namespace Smugmug.Tests
{
    public class ImageTests
    {
        [Fact]
        public void AnUploadedImageIsReadBack()
        {
            var client = StandIn.Client();
            var sessionId = StandIn.SessionId(client);
            var album = StandIn.NewAlbum(client, sessionId, "Uploads");
            var data = StandIn.Png(40, 30);

            // The MD5 passed must be the lowercase hex digest of the same bytes, as StandIn.Md5
            // produces.
            var uploaded = client.UploadImage(sessionId, album.Id, "dot.png", data, StandIn.Md5(data), "A dot", "grey", null, null);

            using (var session = StandIn.Session(client))
            {
                var image = session.GetImageInfo(uploaded.Id, uploaded.Key);
                Assert.Equal("dot.png", image.FileName);
                Assert.Equal("A dot", image.Caption);
                Assert.Equal(data.Length, image.Size);
                Assert.Equal(StandIn.Md5(data), image.MD5Sum);
                // The expected 40 by 30 are the sizes written into the generated PNG's header.
                Assert.Equal(new[] { 40, 30 }, new[] { image.Width, image.Height });
                Assert.Equal(uploaded.Id, session.GetImages(album.Id, album.Key).Single().Id);

                // The digest of a one-byte array does not match data, so this upload is refused
                // with InvalidData and adds no image; the count of three below relies on that.
                var e = Assert.Throws<SmugmugException>(() => client.UploadImage(sessionId, album.Id, "dot.png", data, StandIn.Md5(new byte[1]), null, null, null, null));
                Assert.Equal(FaultCode.InvalidData, e.Error);

                // 3 << 20 is 3 * 1048576 = 3145728 bytes; the fixed seed 7 fills in the same bytes
                // on every run.
                var photo = new byte[3 << 20];
                new System.Random(7).NextBytes(photo);
                var large = client.UploadImage(sessionId, album.Id, "photo.jpg", photo, StandIn.Md5(photo), null, null, null, null);
                Assert.Equal(photo.Length, session.GetImageInfo(large.Id, large.Key).Size);

                // No bytes are sent; the test expects the file name to be taken from the last path
                // segment of the URL.
                var linked = client.UploadImageFromUrl(sessionId, album.Id, "http://example.com/photos/sunset.jpg", null, null, 2048, null, null, null);
                Assert.Equal("sunset.jpg", session.GetImageInfo(linked.Id, linked.Key).FileName);
                // The three images are dot.png, photo.jpg and sunset.jpg.
                Assert.Equal(3, session.GetImages(album.Id, album.Key).Count());
            }
        }

        [Fact]
        public void AnImagesUrlsAndExifAreRead()
        {
            var client = StandIn.Client();
            var sessionId = StandIn.SessionId(client);
            var album = StandIn.NewAlbum(client, sessionId, "Links");
            var image = StandIn.Upload(client, sessionId, album.Id, StandIn.Png(4, 4));

            using (var session = StandIn.Session(client))
            {
                var urls = session.GetImageUrls(image.Id, image.Key);
                Assert.Contains(string.Format("/{0}_{1}-Th.png", image.Id, image.Key), urls.ThumbUrl);
                // The album URL is expected to carry the template number of TemplateType.Elegant
                // between the album's id and key and the image's id and key.
                Assert.EndsWith(string.Format("/gallery/{0}_{1}/{2}/{3}_{4}", album.Id, album.Key, (int)TemplateType.Elegant, image.Id, image.Key), urls.AlbumUrl);

                // Image 301 with key a1B is fixture data with stored EXIF values.
                var exif = session.GetImageExif(301, "a1B");
                Assert.Equal("38.7139", exif.Latitude);
                Assert.Equal("-9.1334", exif.Longtitude);
                // The XML attribute named Video1280URL is expected to fill the property
                // Video12800Url.
                Assert.Equal("v.mp4", SerializationHelper.DeserializeXml<Image>("<Image Video1280URL=\"v.mp4\" />").Video12800Url);
                Assert.Equal("2026-05-02 10:15:00", exif.Date);

                // A wrong album key is refused with InvalidData.
                var e = Assert.Throws<SmugmugException>(() => session.GetImages(album.Id, "wrong"));
                Assert.Equal(FaultCode.InvalidData, e.Error);
            }
        }

        [Fact]
        public void AnImageIsRotatedCroppedMovedAndDeleted()
        {
            var client = StandIn.Client();
            var sessionId = StandIn.SessionId(client);
            var first = StandIn.NewAlbum(client, sessionId, "Darkroom");
            var second = StandIn.NewAlbum(client, sessionId, "Prints");
            var image = StandIn.Upload(client, sessionId, first.Id, StandIn.Png(40, 30));

            using (var session = StandIn.Session(client))
            {
                client.RotateImage(sessionId, image.Id, 90, null, null, null);
                var info = session.GetImageInfo(image.Id, image.Key);
                // Rotating by 90 swaps the sides, so 40 by 30 becomes 30 by 40.
                Assert.Equal(new[] { 30, 40 }, new[] { info.Width, info.Height });

                client.CropImage(sessionId, image.Id, 20, 10, 5, 5, null, null);
                client.ZoomImageThumbnail(sessionId, image.Id, 10, 10, 0, 0, null, null);
                info = session.GetImageInfo(image.Id, image.Key);
                // The crop leaves a 20 by 10 image, and the thumbnail zoom does not change the
                // image's size.
                Assert.Equal(new[] { 20, 10 }, new[] { info.Width, info.Height });
                // Repeating the same crop on the already cropped image is refused.
                var e = Assert.Throws<SmugmugException>(() => client.CropImage(sessionId, image.Id, 20, 10, 5, 5, null, null));
                Assert.Equal(FaultCode.InvalidData, e.Error);

                var other = StandIn.Upload(client, sessionId, second.Id, StandIn.Png(2, 2));
                // Moving the image to the second album places it after the image already there and
                // sets its caption in the same call.
                client.ChangeImageSetting(sessionId, image.Id, second.Id, "Moved", null, null, null, null);
                Assert.Empty(session.GetImages(first.Id, first.Key));
                var moved = session.GetImages(second.Id, second.Key).ToList();
                Assert.Equal(new[] { other.Id, image.Id }, moved.Select(i => i.Id));
                Assert.Equal("Moved", moved[1].Caption);

                // Position 1 puts the moved image first, shifting the other image to second.
                session.ChangeImagePosition(image.Id, 1);
                Assert.Equal(new[] { image.Id, other.Id }, session.GetImages(second.Id, second.Key).Select(i => i.Id));

                session.ApplyImageWatermark(image.Id, 42);
                session.RemoveImageWatermark(image.Id);
                // Watermark 42 exists and 999 does not, so only this apply fails.
                e = Assert.Throws<SmugmugException>(() => session.ApplyImageWatermark(image.Id, 999));
                Assert.Equal(FaultCode.InvalidData, e.Error);

                session.DeleteImage(image.Id);
                // After deletion the image can no longer be read and reports InvalidData.
                e = Assert.Throws<SmugmugException>(() => session.GetImageInfo(image.Id, image.Key));
                Assert.Equal(FaultCode.InvalidData, e.Error);
            }
        }
    }
}

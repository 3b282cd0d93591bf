/*
 * Sets and reads pro pricing on a fresh album, an uploaded image and the portfolio, then reads an
 * image's combined pricing. Product 31 and the other product ids come from the server's fixture
 * catalogue.
 */
using System.Linq;
using Xunit;

namespace Smugmug.Tests
{
    public class PricingTests
    {
        [Fact]
        public void PricesAreSetAndReadPerAlbumImageAndPortfolio()
        {
            var client = StandIn.Client();
            var sessionId = StandIn.SessionId(client);
            var album = StandIn.NewAlbum(client, sessionId, "For sale");
            var image = StandIn.Upload(client, sessionId, album.Id, StandIn.Png(8, 8));

            Assert.Contains(client.GetProducts(sessionId, null, null, null), p => p.Id == 31 && p.Type == "Print");

            client.SetAlbumProPricing(sessionId, album.Id, 1.5f, 31, null, null, null, null);
            var albumPrice = client.GetAlbumProPricing(sessionId, album.Id, null, null, null, null, null).Single();
            Assert.Equal(31, albumPrice.Id);
            Assert.Equal(1.5f, albumPrice.Retail);
            // Filtered to Download, the album's pricing is empty because the only price set is for
            // product 31, a Print.
            Assert.Empty(client.GetAlbumProPricing(sessionId, album.Id, null, "Download", null, null, null));

            // This price is set by the product type Print instead of by a product id.
            client.SetImageProPricing(sessionId, image.Id, 7f, null, "Print", null, null, null);
            var imagePrices = client.GetImageProPricing(sessionId, image.Id, 32, null, null, null, null).Single();
            Assert.Equal(7f, imagePrices.Retail);
            Assert.Equal(5f, imagePrices.Profit);

            // This call passes no album id, and its value is expected back through
            // GetPortfollioProPricing for product 33.
            client.SetAlbumProPricing(sessionId, 6f, 33, null, null, null, null);
            Assert.Equal(6f, client.GetPortfollioProPricing(sessionId, 33, null, null, null, null).Single().Retail);

            var pricing = client.GetImagePricing(sessionId, image.Id, null, null);
            // Sorted by id the three prices are 7, 7 and 6: the image's 7 is expected in place of
            // the album's 1.5, and the portfolio's 6 comes last.
            Assert.Equal(new[] { 7f, 7f, 6f }, pricing.OrderBy(p => p.Id).Select(p => p.Retail));

            // Product 999 does not exist, so this price is refused with InvalidData.
            var e = Assert.Throws<SmugmugException>(() => client.SetImageProPricing(sessionId, image.Id, 1f, 999, null, null, null, null));
            Assert.Equal(FaultCode.InvalidData, e.Error);
        }
    }
}

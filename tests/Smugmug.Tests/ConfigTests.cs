/*
 * Reads settings from the test project's configuration through Config and checks that unset or
 * unparseable values fall back to the given defaults. It also records the URL of one session call
 * to see which common settings that call carries.
 */
using Xunit;

namespace Smugmug.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void SettingsAreReadFromTheCallersConfig()
        {
            Assert.Equal("TESTAPIKEY", Config.ApiKey);
            Assert.Equal(1001, Config.UserId);
            Assert.Equal("1.2.2", Config.ServiceVersion);
            Assert.Equal("fallback", Config.GetString("Test.Unset", "fallback"));
        }

        [Fact]
        public void SavedAlbumsSkipTheMalformedEntry()
        {
            // One saved-album entry in the configuration is malformed; it is dropped, leaving two
            // entries keyed by album id.
            var albums = Config.GetSavedAlbums();

            Assert.Equal(2, albums.Count);
            Assert.Equal("Holiday", albums[11]);
            Assert.Equal("Garden", albums[12]);
        }

        [Fact]
        public void ValuesThatDoNotParseGiveTheDefault()
        {
            Assert.Equal(true, Config.GetBoolean("Test.NotABoolean", true));
            // The API key's text is not a number, so GetInt32 gives back the null default.
            Assert.Null(Config.GetInt32("Smugmug.ApiKey", null));
        }

        [Fact]
        public void TheSessionPassesOnTheCommonSettings()
        {
            var webClient = new RecordingWebClient();
            using (var session = StandIn.Session(StandIn.Client(webClient)))
            {
                session.GetCommunities();
            }

            // RecordingWebClient keeps every request URL, so the communities call can be picked
            // out by its method parameter.
            var url = webClient.Urls.Find(m => m.Contains("method=smugmug.communities.get"));
            Assert.Contains("Pretty=True", url);
            Assert.DoesNotContain("Strict=", url);
        }
    }
}

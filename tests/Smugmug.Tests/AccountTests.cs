/*
 * Checks account-wide listings, family and friend lists, and a user's display name and category
 * tree against the fixture data the server at Config.Host holds. Each test builds its own client
 * through StandIn and either wraps it in a SmugmugSession or passes a session id from
 * StandIn.SessionId to the client's raw methods.
 */
using System.Linq;
using Xunit;

namespace Smugmug.Tests
{
    public class AccountTests
    {
        [Fact]
        public void CommunitiesStylesAndThemesAreListed()
        {
            // The client is kept in a variable so it can still be used after the session below is
            // disposed.
            var client = StandIn.Client();
            using (var session = StandIn.Session(client))
            {
                Assert.Contains(session.GetCommunities(), c => c.Id == 11 && c.Name == "Landscapes");
            }

            // GetStyles takes no session id, so it runs outside the session; the expected style id
            // is the integer value of TemplateType.Elegant.
            Assert.Contains(client.GetStyles(null, null, null), s => s.Id == (int)TemplateType.Elegant && s.Name == "Elegant");
            // Themes need a session id, so a fresh login is made here because the session above
            // has been disposed.
            Assert.Contains(client.GetThemes(StandIn.SessionId(client), null, null, null), t => t.Name == "Black");
        }

        [Fact]
        public void FamilyAndFriendsAreAddedAndRemoved()
        {
            using (var session = StandIn.Session(StandIn.Client()))
            {
                session.AddFamily("bob");
                var family = session.GetFamily().Single();
                Assert.Equal("Bob Stone", family.DisplayName);
                session.RemoveFamily("bob");
                Assert.Empty(session.GetFamily());
                // Adding bob again gives RemoveAllFamily something to remove, so the empty list
                // afterwards shows that it cleared the list rather than finding it already empty.
                session.AddFamily("bob");
                session.RemoveAllFamily();
                Assert.Empty(session.GetFamily());

                session.AddFriend("bob");
                Assert.Equal("bob", session.GetFriends().Single().NickName);
                session.RemoveFriend("bob");
                Assert.Empty(session.GetFriends());
                session.AddFriend("bob");
                session.RemoveAllFriends();
                Assert.Empty(session.GetFriends());

                // A nickname with no user behind it is refused with InvalidUser rather than being
                // added.
                var e = Assert.Throws<SmugmugException>(() => session.AddFriend("nobody"));
                Assert.Equal(FaultCode.InvalidUser, e.Error);
            }
        }

        [Fact]
        public void AUsersDisplayNameAndTreeAreRead()
        {
            var client = StandIn.Client();
            var sessionId = StandIn.SessionId(client);

            Assert.Equal("Bob Stone", client.GetUserDisplayName(sessionId, "bob", null, null, null).DisplayName);

            // Category 101 is expected to hold the Garden album directly and exactly one
            // subcategory, Europe, whose Lisbon album has two images.
            var travel = client.GetUserTree(sessionId, null, null, null, null, null, null, null).Single(c => c.Id == 101);
            Assert.Contains(travel.Albums, a => a.Title == "Garden");
            var europe = travel.SubCategories.Single();
            Assert.Equal("Europe", europe.Name);
            Assert.Equal(2, europe.Albums.Single(a => a.Title == "Lisbon").ImageCount);
        }
    }
}

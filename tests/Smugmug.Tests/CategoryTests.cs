/*
 * Creates, renames and deletes a top-level category through SmugmugSession, and a subcategory
 * through the client's raw methods with an explicit session id. The second test also checks that a
 * new category is visible to an anonymous session asking for alice's categories, and that it
 * appears under its parent in the user tree.
 */
using System.Linq;
using Xunit;

namespace Smugmug.Tests
{
    public class CategoryTests
    {
        [Fact]
        public void ACategoryIsCreatedRenamedAndDeleted()
        {
            using (var session = StandIn.Session(StandIn.Client()))
            {
                var id = session.CreateCategory("Family").Id;
                Assert.Contains(session.GetCategories(), c => c.Id == id && c.Name == "Family");

                session.UpdateCategory(id, "Relatives");
                Assert.Contains(session.GetCategories(), c => c.Id == id && c.Name == "Relatives");

                session.DeleteCategory(id);
                Assert.DoesNotContain(session.GetCategories(), c => c.Id == id);
            }
        }

        [Fact]
        public void ASubCategoryIsCreatedRenamedAndDeleted()
        {
            var client = StandIn.Client();
            var sessionId = StandIn.SessionId(client);

            var family = client.CreateCategory(sessionId, "Family", null, null, null).Id;
            // An anonymous login gives a second session id; GetCategories with the nickname alice
            // lists the first user's categories to that session.
            var anonymous = new LoginAnonymously(Config.ApiKey).Login(client).Session.Id;
            Assert.Contains(client.GetCategories(anonymous, "alice", null, null, null), c => c.Id == family);
            var id = client.CreateSubCategory(sessionId, family, "Kids", null, null, null).Id;
            Assert.Contains(client.GetSubCategories(sessionId, null, null, null, null), c => c.Id == id && c.Name == "Kids");
            Assert.Contains(client.GetUserTree(sessionId, null, null, null, null, null, null, null).Single(c => c.Id == family).SubCategories, c => c.Id == id);

            client.RenameSubCatgory(sessionId, id, "Children", null, null, null);
            Assert.Contains(client.GetSubCategories(sessionId, null, null, null, null), c => c.Id == id && c.Name == "Children");

            client.DeleteSubCategory(sessionId, id, null, null, null);
            Assert.DoesNotContain(client.GetSubCategories(sessionId, null, null, null, null), c => c.Id == id);
            // Deleting the same subcategory a second time is refused with InvalidData, so a
            // repeated delete fails instead of doing nothing.
            var e = Assert.Throws<SmugmugException>(() => client.DeleteSubCategory(sessionId, id, null, null, null));
            Assert.Equal(FaultCode.InvalidData, e.Error);
        }
    }
}

/*
 * Drives one album template through its whole life in a single session: it is created, read back,
 * changed one property at a time, changed as a whole object, and then deleted. After each change
 * the full template list is fetched again and the entry is picked by id, so the assertions check
 * what the session returns rather than the local object.
 */
using System.Linq;
using Xunit;

namespace Smugmug.Tests
{
    public class TemplateTests
    {
        [Fact]
        public void AnAlbumTemplateIsCreatedChangedAndDeleted()
        {
            using (var session = StandIn.Session(StandIn.Client()))
            {
                // Only the new template's Id is kept, and every later read finds the template by
                // that id.
                var id = session.CreateAlbumTemplate(new AlbumTemplate { AlbumTemplateName = "Weddings", Template = TemplateType.Journal, Public = true }).Id;
                var template = session.GetAlbumTemplates().Single(t => t.Id == id);
                Assert.Equal("Weddings", template.AlbumTemplateName);
                Assert.Equal(TemplateType.Journal, template.Template);
                Assert.True(template.Public);

                // The lambda selects the one property to set, and these two calls change Public
                // and the name separately.
                session.UpdateAlbumTemplateProperty(id, a => a.Public, false);
                session.UpdateAlbumTemplateProperty(id, a => a.AlbumTemplateName, "Vows");
                template = session.GetAlbumTemplates().Single(t => t.Id == id);
                Assert.False(template.Public);
                Assert.Equal("Vows", template.AlbumTemplateName);

                // This time the fetched object is edited locally and sent back whole.
                template.AlbumTemplateName = "Weddings 2027";
                template.Template = TemplateType.Slideshow;
                session.UpdateAlbumTemplate(template);
                template = session.GetAlbumTemplates().Single(t => t.Id == id);
                Assert.Equal("Weddings 2027", template.AlbumTemplateName);
                Assert.Equal(TemplateType.Slideshow, template.Template);

                session.DeleteAlbumTemplate(id);
                Assert.DoesNotContain(session.GetAlbumTemplates(), t => t.Id == id);
                // Deleting the same id a second time must fail with InvalidData, which shows the
                // template is really gone.
                var e = Assert.Throws<SmugmugException>(() => session.DeleteAlbumTemplate(id));
                Assert.Equal(FaultCode.InvalidData, e.Error);
            }
        }
    }
}

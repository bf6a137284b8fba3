/*
 * Exercises the library API. It creates Image, Video and Document libraries and reads them back by
 * ID, media type and library type, and it switches status with StatusLista. Library types are
 * created, counted and deleted. It also stores and returns the extra OdjelID and Radnici fields.
 * The same data is then read through the libraryfenmevel routes, called without Admin, including
 * the paged and status-filtered variants.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Solnoro.Tests.Media
{
    public class LibraryJobsTests : Site
    {
        [Fact]
        public void Libraries_are_created_read_and_switched_on_and_off()
        {
            var type = Post("solnoro/api/library/CreateType", new { Title = "Records", Alias = "records" }, Admin);
            var images = Post("solnoro/api/library/Create", new { Title = "Photos", Type = "Image" }, Admin);
            Post("solnoro/api/library/Create", new { Title = "Clips", Type = "Video" }, Admin);
            // A Document library is tied to a library type through LibraryTypeID.
            Post("solnoro/api/library/Create", new { Title = "Letters", Type = "Document", LibraryTypeID = type["ID"] }, Admin);
            var id = (string)images["ID"];

            // All three libraries created above come back.
            Assert.Equal(3, Get("solnoro/api/library/All", Admin).Count());
            Assert.Equal("Photos", (string)Get("solnoro/api/library/Get/" + id, Admin)["Title"]);
            Assert.Equal("Photos", (string)Get("solnoro/api/library/GetByType?type=Image", Admin).Single()["Title"]);
            Assert.Equal("Letters", (string)Get("solnoro/api/library/GetByLibraryType?librarytype=" + type["ID"], Admin).Single()["Title"]);

            // StatusLista only accepts POST.
            Assert.Equal(HttpStatusCode.MethodNotAllowed, Send(HttpMethod.Get, "solnoro/api/library/StatusLista/" + id, Admin).StatusCode);
            // Each POST switches the same library's status: first to 5, then back to 4.
            Assert.Equal(5, (int)Post("solnoro/api/library/StatusLista/" + id, null, Admin)["Status"]);
            Assert.Equal(4, (int)Post("solnoro/api/library/StatusLista/" + id, null, Admin)["Status"]);

            var odjel = System.Guid.NewGuid();
            // OdjelID, Radnici and ArDatum are posted along with the library, and Status 1 is
            // stored as given.
            var gallery = Post("solnoro/api/library/Create", new { Title = "Gallery", Type = "Image", Status = 1, OdjelID = odjel, Radnici = new[] { "ana", "ivo" }, ArDatum = "2026-12-01" }, Admin);
            // Reloaded by ID, so the checks see what was stored and not only what Create returned.
            gallery = Get("solnoro/api/library/Get/" + gallery["ID"], Admin);
            Assert.Equal(1, (int)gallery["Status"]);
            Assert.Equal(new[] { "ana", "ivo" }, gallery["Radnici"].Select(x => (string)x));
            Assert.Equal(odjel, (System.Guid)gallery["OdjelID"]);
            var listed = Get("solnoro/api/library/All", Admin);
            Assert.Equal(new[] { "ana", "ivo" }, listed.Single(x => (string)x["ID"] == (string)gallery["ID"])["Radnici"].Select(x => (string)x));
            // A library created without Radnici lists an empty array, not a missing field.
            Assert.Empty(listed.Single(x => (string)x["ID"] == id)["Radnici"]);
            // The libraryfenmevel All route carries Radnici as well.
            Assert.Equal(new[] { "ana", "ivo" }, Get("solnoro/api/libraryfenmevel/All").Single(x => (string)x["ID"] == (string)gallery["ID"])["Radnici"].Select(x => (string)x));
        }

        [Fact]
        public void Library_types_are_created_by_administrators_only_read_and_deleted()
        {
            // A caller in the Members role gets 401 on CreateType.
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/library/CreateType", As("ana@mail.example", "Members"), new { Title = "Records" }).StatusCode);
            var id = (string)Post("solnoro/api/library/CreateType", new { Title = "Records", Alias = "records" }, Admin)["ID"];

            Assert.Equal("records", (string)Get("solnoro/api/library/GetType/" + id, Admin)["Alias"]);
            // QueryType returns a paged object with a Count.
            Assert.Equal(1, (int)Get("solnoro/api/library/QueryType", Admin)["Count"]);
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/library/DeleteType/" + id, As("ana@mail.example")).StatusCode);
            Post("solnoro/api/library/DeleteType/" + id, null, Admin);
            Assert.Equal(0, (int)Get("solnoro/api/library/QueryType", Admin)["Count"]);
        }

        [Fact]
        public void Cms_reads_libraries_by_type_alias_status_and_page()
        {
            var type = Post("solnoro/api/library/CreateType", new { Title = "Records", Alias = "records" }, Admin);
            var letters = (string)Post("solnoro/api/library/Create", new { Title = "Letters", Type = "Document", LibraryTypeID = type["ID"] }, Admin)["ID"];
            var photos = (string)Post("solnoro/api/library/Create", new { Title = "Photos", Type = "Image" }, Admin)["ID"];
            Post("solnoro/api/library/Create", new { Title = "Hidden", Type = "Image" }, Admin);
            // Finds Hidden by title among the Image libraries and switches its status once.
            Post("solnoro/api/library/StatusLista/" + Get("solnoro/api/library/GetByType?type=Image", Admin).Single(x => (string)x["Title"] == "Hidden")["ID"], null, Admin);
            var typeId = (string)type["ID"];

            // All still lists three libraries, Hidden included.
            Assert.Equal(3, Get("solnoro/api/libraryfenmevel/All").Count());
            Assert.Equal("Letters", (string)Get("solnoro/api/libraryfenmevel/Get/" + letters)["Title"]);
            Assert.Equal("Letters", (string)Get("solnoro/api/libraryfenmevel/GetByLibraryType?librarytype=" + typeId).Single()["Title"]);
            Assert.Equal(1, (int)Get("solnoro/api/libraryfenmevel/GetByLibraryTypePage?librarytype=" + typeId + "&page=1")["Count"]);
            // Filtered by aktivan=Aktivan, the type's one library comes back.
            Assert.Single(Get("solnoro/api/libraryfenmevel/GetByLibraryTypePageAktivan?librarytype=" + typeId + "&aktivan=Aktivan"));
            // GetByAlias resolves the library type, not a library.
            Assert.Equal(typeId, (string)Get("solnoro/api/libraryfenmevel/GetByAlias?alias=records")["ID"]);
            // Only Photos comes back for type Image, so the switched Hidden library is left out
            // here.
            Assert.Equal(photos, (string)Get("solnoro/api/libraryfenmevel/GetByType?type=Image").Single()["ID"]);
            // GetByTypeDocuments pages Document libraries, and only Letters matches.
            Assert.Equal(1, (int)Get("solnoro/api/libraryfenmevel/GetByTypeDocuments?type=Document&page=1")["Count"]);
            Assert.Equal("records", (string)Get("solnoro/api/libraryfenmevel/GetType/" + typeId)["Alias"]);
            Assert.Equal(1, (int)Get("solnoro/api/libraryfenmevel/QueryType")["Count"]);
        }
    }
}

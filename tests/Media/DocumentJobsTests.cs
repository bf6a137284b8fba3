/*
 * Exercises the document endpoints end to end. Each test creates a fresh Document library through
 * the library API and pushes files through DocumentController.Upload or Edit in-process. It then
 * reads the outcome back through the JSON routes under document and documentfenmevel.
 * CreateLibrary, Upload and Documents hold the shared setup and reading. A refusal is checked in
 * two places: the status code left on HttpContext.Current.Response, and the Key of the single
 * error entry in the returned JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json.Linq;
using Solnoro.Cms.Classifications;
using Solnoro.Cms.Classifications.Core;
using Solnoro.Cms.Media.Core;
using Solnoro.WebApp.Areas.Solnoro.Controllers;
using Solnoro.WebApp.Areas.Solnoro.Models.Documents;
using Xunit;

namespace Solnoro.Tests.Media
{
    public class DocumentJobsTests : Site
    {
        /// <summary>
        /// Builds an in-memory upload from the UTF-8 bytes of text, so its size is that byte count;
        /// for example "too large" gives 9 bytes and the default "hello" gives 5.
        /// </summary>
        private static PostedFile Text(string name, string text = "hello")
        {
            return new PostedFile(name, Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// Creates a library type with the given alias, then a Document library that points at it
        /// through type["ID"], so the type must be created first. Only the library ID is returned,
        /// but the alias stays usable in queries, as the "records" and "forms" filters below show.
        /// </summary>
        private static Guid CreateLibrary(string typeAlias = "records")
        {
            var type = Post("solnoro/api/library/CreateType", new { Title = "Records", Alias = typeAlias }, Admin);
            return (Guid)Post("solnoro/api/library/Create", new { Title = "Letters", Type = "Document", LibraryTypeID = type["ID"] }, Admin)["ID"];
        }

        private static JToken Upload(Guid library, PostedFile file)
        {
            return JToken.FromObject(((JsonResult)Controller<DocumentController>("admin@mail.example").Upload(new DocumentUploadModel { LibraryID = library, File = file })).Data);
        }

        /// <summary>
        /// Returns the Items array of the Query route, filtered to one library.
        /// </summary>
        private static JToken Documents(Guid library)
        {
            return Get("solnoro/api/document/Query?LibraryID=" + library)["Items"];
        }

        [Fact]
        public void Upload_saves_a_file_or_the_files_of_a_zip_and_refuses_other_extensions()
        {
            var library = CreateLibrary();

            // This file is uploaded again later; the expected list holds both letter.txt and
            // letter(1).txt, so a name clash gets a (1) suffix instead of overwriting.
            Upload(library, Text("letter.txt"));
            // Each zip entry becomes its own document, and b.pdf is accepted, so pdf is an allowed
            // extension under the settings in force here.
            Upload(library, Files.Zip("pack.zip", Text("a.txt"), Text("b.pdf")));
            Upload(library, Text("letter.txt"));
            // The png is refused, and the status checked next is the one this call left on the
            // response.
            var refused = Upload(library, Text("photo.png"));

            Assert.Equal(415, HttpContext.Current.Response.StatusCode);
            Assert.Equal("NoDoc", (string)refused.Single()["Key"]);
            // A null file gives the same single NoDoc error as a wrong extension.
            Assert.Equal("NoDoc", (string)Upload(library, null).Single()["Key"]);
            // This zip is refused as a whole in its response, yet c.txt still shows up in the
            // final list while d.png never reaches the library folder, so entries are judged one
            // by one.
            Assert.Equal("NoDoc", (string)Upload(library, Files.Zip("more.zip", Text("c.txt"), Text("d.png"))).Single()["Key"]);
            Assert.False(File.Exists(Path.Combine(MediaService.GetCollectionPath(Service<LibraryService>().GetById(library)), "d.png")));
            // The names are sorted so the check does not depend on query order: three single
            // uploads, two entries from the first zip and c.txt from the second make five
            // documents.
            Assert.Equal(new[] { "a.txt", "b.pdf", "c.txt", "letter(1).txt", "letter.txt" }, Documents(library).Select(x => (string)x["FileName"]).OrderBy(x => x));
        }

        [Fact]
        public void Edit_sets_title_labels_and_a_replacing_file_and_refuses_a_file_too_large()
        {
            var library = CreateLibrary();
            Upload(library, Text("letter.txt"));
            // The library holds exactly one document at this point, so Single() gives its ID.
            var id = (Guid)Documents(library).Single()["ID"];
            var label = new Label { Name = "Sport" };
            Service<LabelService>().Save(label);

            // Labels travel as string IDs, so the label has to be saved first to get one.
            Controller<DocumentController>().Edit(new DocumentEditModel { ID = id, Title = "Letter", Labels = new[] { label.ID.ToString() } });
            Assert.Equal("Letter", (string)Get("solnoro/api/documentfenmevel/Get/" + id)["Title"]);
            Assert.Equal(label.ID, (Guid)Get("solnoro/api/documentfenmevel/Get/" + id)["Labels"].Single()["ID"]);

            // Passing File replaces the stored file, and the document takes the new file's name.
            Controller<DocumentController>().Edit(new DocumentEditModel { ID = id, Title = "Letter", File = Text("report.pdf", "pdf") });
            Assert.Equal("report.pdf", (string)Get("solnoro/api/documentfenmevel/Get/" + id)["FileName"]);
            // memo.txt now exists in the library, so the replacing file in the next edit must be
            // renamed memo(1).txt, the same way an upload would be.
            Upload(library, Text("memo.txt"));
            Controller<DocumentController>().Edit(new DocumentEditModel { ID = id, Title = "Memo", File = Text("memo.txt") });
            Assert.Equal("memo(1).txt", (string)Get("solnoro/api/documentfenmevel/Get/" + id)["FileName"]);

            // Keeping txt allowed while setting MaxAllowedSize to 2 makes the next edit fail on
            // size rather than on extension.
            Post("solnoro/api/document/Settings", new { AllowedExtensions = "pdf,txt", MaxAllowedSize = 2, CachePath = "c", Directory = "d" }, Admin);
            var refused = JToken.FromObject(((JsonResult)Controller<DocumentController>().Edit(new DocumentEditModel { ID = id, Title = "Big", File = Text("big.txt", "too large") })).Data);
            Assert.Equal(415, HttpContext.Current.Response.StatusCode);
            Assert.Equal("MaxSize", (string)refused.Single()["Key"]);
            // The refused edit leaves the earlier replacement file in place.
            Assert.Equal("memo(1).txt", (string)Get("solnoro/api/documentfenmevel/Get/" + id)["FileName"]);
        }

        [Fact]
        public void Download_returns_the_file()
        {
            var library = CreateLibrary();
            Upload(library, Text("letter.txt", "dear all"));
            var id = (Guid)Documents(library).Single()["ID"];

            // Download returns a FilePathResult that points at the stored file, carries the
            // original name as the download name and uses text/plain for the .txt file.
            var file = (FilePathResult)Controller<DocumentController>().Download(id);

            Assert.Equal("dear all", File.ReadAllText(file.FileName));
            Assert.Equal("letter.txt", file.FileDownloadName);
            Assert.Equal("text/plain", file.ContentType);
        }

        [Fact]
        public void Documents_are_queried_by_library_type_and_organized()
        {
            var library = CreateLibrary();
            // A second library under another type alias, so the type filters below have a document
            // they must leave out.
            var other = CreateLibrary("forms");
            Upload(library, Text("a.txt"));
            Upload(library, Text("b.txt"));
            Upload(other, Text("c.txt"));
            var ids = Documents(library).Select(x => (string)x["ID"]).ToList();

            // Posting Organize with null in place of Admin gets 401.
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/document/Organize", null, new { Members = ids }).StatusCode);
            // Sends the two IDs swapped; order, read right after, is expected to follow that new
            // sequence.
            Post("solnoro/api/document/Organize", new { Members = new[] { ids.Single(x => x != ids.First()), ids.First() } }, Admin);
            var order = Documents(library).Select(x => (string)x["ID"]).ToList();
            Post("solnoro/api/documentfenmevel/Organize", new { Members = Enumerable.Reverse(order).ToArray() }, Admin);

            // order was captured after the first Organize only, before the documentfenmevel call.
            Assert.Equal(new[] { ids[1], ids[0] }, order);
            // Titles are the file names without their extension.
            Assert.Equal(new[] { "b", "a" }, Get("solnoro/api/documentfenmevel/Query?LibraryType=records")["Items"].Select(x => (string)x["Title"]));
            // With no filter, Count covers the documents of every library: two plus one.
            Assert.Equal(3, (int)Get("solnoro/api/documentfenmevel/Query")["Count"]);
            // Paging by the forms type returns only that library's single document.
            Assert.Equal("c", (string)Get("solnoro/api/documentfenmevel/GetDocumentsByLibraryType?type=forms&page=1")["Items"].Single()["Title"]);
        }

        [Fact]
        public void Document_settings_are_saved_and_removed()
        {
            // Posting settings with null in place of Admin gets 401.
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/document/Settings", null, new { AllowedExtensions = "pdf", MaxAllowedSize = 5, CachePath = "c", Directory = "d" }).StatusCode);
            // A MaxAllowedSize of 0 is rejected with a model-state error keyed
            // model.MaxAllowedSize. CachePath is empty here too, but only the size key is
            // asserted.
            Assert.NotNull(Post("solnoro/api/document/Settings", new { AllowedExtensions = "pdf", MaxAllowedSize = 0, CachePath = "", Directory = "d" }, Admin)["Errors"]["model.MaxAllowedSize"]);
            Post("solnoro/api/document/Settings", new { AllowedExtensions = "pdf", MaxAllowedSize = 5, CachePath = "c", Directory = "d", GeneralPageSize = 7 }, Admin);
            // Settings saved through the document route are read back through documentfenmevel, so
            // the two routes see the same stored values.
            Assert.Equal(7, (int)Get("solnoro/api/documentfenmevel/Settings")["GeneralPageSize"]);
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/documentfenmevel/Settings", null, new { AllowedExtensions = "txt", MaxAllowedSize = 5, CachePath = "c", Directory = "d" }).StatusCode);
            Assert.NotNull(Post("solnoro/api/documentfenmevel/Settings", new { AllowedExtensions = "txt", MaxAllowedSize = 0, CachePath = "c", Directory = "d" }, Admin)["Errors"]["model.MaxAllowedSize"]);
            Post("solnoro/api/documentfenmevel/Settings", new { AllowedExtensions = "txt", MaxAllowedSize = 5, CachePath = "c", Directory = "d", GeneralPageSize = 3 }, Admin);
            // txt was saved last, through documentfenmevel, and that is what document/Settings
            // reports.
            Assert.Equal("txt", (string)Get("solnoro/api/document/Settings")["AllowedExtensions"]);

            // RemoveSettings only accepts POST.
            Assert.Equal(HttpStatusCode.MethodNotAllowed, Send(HttpMethod.Get, "solnoro/api/document/RemoveSettings", Admin).StatusCode);
            Post("solnoro/api/document/RemoveSettings", null, Admin);

            // After removal, GeneralPageSize falls back to 10 rather than the 3 saved before.
            Assert.Equal(10, (int)Get("solnoro/api/document/Settings")["GeneralPageSize"]);
        }
    }
}

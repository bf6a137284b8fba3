/*
 * Exercises the video endpoints. Uploads and edits go through VideoController in-process, with an
 * eight-byte Clip as the file body. Queries, ordering, settings and library removal go through the
 * video and videofenmevel JSON routes. The tests also cover YouTube search results saved into a
 * library, removing a video library along with its records and folder, and a raw multipart upload
 * to the upload route.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json.Linq;
using Solnoro.Cms.Media.Core;
using Solnoro.WebApp.Areas.Solnoro.Controllers;
using Solnoro.WebApp.Areas.Solnoro.Models.Videos;
using Xunit;

namespace Solnoro.Tests.Media
{
    public class VideoJobsTests : Site
    {
        /// <summary>
        /// Creates a Video library with no type or status.
        /// </summary>
        private static Guid CreateLibrary()
        {
            return (Guid)Post("solnoro/api/library/Create", new { Title = "Clips", Type = "Video" }, Admin)["ID"];
        }

        /// <summary>
        /// Every clip has the same eight bytes, so a MaxAllowedSize of 4 refuses it in the edit
        /// test.
        /// </summary>
        private static PostedFile Clip(string name)
        {
            return new PostedFile(name, new byte[] { 0, 0, 0, 24, 102, 116, 121, 112 });
        }

        /// <summary>
        /// Returns the JsonResult itself; callers convert Data only when they check an error.
        /// </summary>
        private static JsonResult Upload(Guid library, PostedFile file)
        {
            return (JsonResult)Controller<VideoController>("admin@mail.example").Upload(new VideoUploadModel { LibraryID = library, File = file });
        }

        private static JToken Videos(Guid library)
        {
            return Get("solnoro/api/video/Query?LibraryID=" + library)["Videos"];
        }

        [Fact]
        public void Videos_are_uploaded_edited_and_streamed()
        {
            var library = CreateLibrary();
            Upload(library, Clip("intro.mp4"));
            // From this zip only outro.mp4 becomes a video, as the expected titles show; notes.txt
            // adds none.
            Upload(library, Files.Zip("more.zip", Clip("outro.mp4"), new PostedFile("notes.txt", new byte[] { 1 })));
            // A null file gives a single error keyed Video and sets status 415.
            Assert.Equal("Video", (string)JToken.FromObject(Upload(library, null).Data).Single()["Key"]);
            Assert.Equal(415, HttpContext.Current.Response.StatusCode);
            // First in query order is intro, the earliest upload.
            var id = (Guid)Videos(library).First()["ID"];

            Controller<VideoController>().Edit(new VideoEditInput { ID = id, Title = "Opening" });
            // Stream returns a FilePathResult of type video/mp4 that points at the eight stored
            // bytes.
            var stream = (FilePathResult)Controller<VideoController>().Stream(id);

            Assert.Equal(new[] { "Opening", "outro" }, Videos(library).Select(x => (string)x["Title"]));
            Assert.Equal("video/mp4", stream.ContentType);
            Assert.Equal(8, new FileInfo(stream.FileName).Length);
            // intro.mp4 is taken, so this upload is stored as intro(1).mp4.
            Upload(library, Clip("intro.mp4"));
            // Replacing the first video's file with outro.mp4 clashes with the zipped outro, so it
            // becomes outro(1).mp4, and the edited video stays first in the list.
            Controller<VideoController>().Edit(new VideoEditInput { ID = id, Title = "Outro", File = Clip("outro.mp4") });
            Assert.Equal(new[] { "outro(1).mp4", "outro.mp4", "intro(1).mp4" }, Videos(library).Select(x => (string)x["FileName"]));
        }

        [Fact]
        public void Edit_refuses_a_file_too_large()
        {
            var library = CreateLibrary();
            Upload(library, Clip("intro.mp4"));
            var id = (Guid)Videos(library).Single()["ID"];
            // A limit of 4 is below the clip's 8 bytes, so the edit fails on size.
            Post("solnoro/api/video/Settings", new { AllowedExtensions = "mp4", MaxAllowedSize = 4, CachePath = "c", Directory = "d" }, Admin);

            var result = (JsonResult)Controller<VideoController>().Edit(new VideoEditInput { ID = id, Title = "Big", File = Clip("big.mp4") });

            Assert.Equal(415, HttpContext.Current.Response.StatusCode);
            Assert.Equal("MaxSize", (string)JToken.FromObject(result.Data).Single()["Key"]);
            // The refused edit keeps the old title as well as the old file.
            Assert.Equal("intro", (string)Videos(library).Single()["Title"]);
        }

        [Fact]
        public void YouTube_search_finds_catalogue_videos_by_their_words_and_saves_them_into_a_library()
        {
            var library = CreateLibrary();

            // The old forest search yields one result, whose items serve directly as the Videos
            // payload of SaveYouTubeVideo.
            var found = Get("solnoro/api/video/SearchYoutTube?q=old forest");
            Assert.Equal("Football match highlights", (string)Get("solnoro/api/videofenmevel/SearchYoutTube?q=football").Single()["Title"]);
            Post("solnoro/api/video/SaveYouTubeVideo", new { LibraryID = library, Videos = found });
            var id = (Guid)Videos(library).Single()["ID"];
            // Keeps the found FileName, sets Extension to youtube and gives the video a new title.
            Post("solnoro/api/video/EditYouTube", new { ID = id, Title = "Bike trail", FileName = (string)found.Single()["FileName"], Extension = "youtube" });

            var video = Videos(library).Single();
            Assert.Equal("Bike trail", (string)video["Title"]);
            Assert.Equal("youtube", (string)video["Extension"]);
        }

        [Fact]
        public void Videos_are_organized_and_settings_saved_and_removed()
        {
            var library = CreateLibrary();
            Upload(library, Clip("a.mp4"));
            Upload(library, Clip("b.mp4"));
            var ids = Videos(library).Select(x => (string)x["ID"]).ToArray();

            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/video/Organize", null, new { Members = ids }).StatusCode);
            // Reversed order posted through video; the original order is posted next through
            // videofenmevel, and each route's Query reflects its own post.
            Post("solnoro/api/video/Organize", new { Members = ids.Reverse() }, Admin);
            Assert.Equal(new[] { "b", "a" }, Videos(library).Select(x => (string)x["Title"]));
            Post("solnoro/api/videofenmevel/Organize", new { Members = ids }, Admin);
            Assert.Equal(new[] { "a", "b" }, Get("solnoro/api/videofenmevel/Query?LibraryID=" + library)["Videos"].Select(x => (string)x["Title"]));

            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/video/Settings", As("ana@mail.example"), new { AllowedExtensions = "webm", MaxAllowedSize = 5, CachePath = "c", Directory = "d" }).StatusCode);
            // A MaxAllowedSize of 0 fails validation with a model.MaxAllowedSize error.
            Assert.NotNull(Post("solnoro/api/video/Settings", new { AllowedExtensions = "webm", MaxAllowedSize = 0, CachePath = "c", Directory = "d" }, Admin)["Errors"]["model.MaxAllowedSize"]);
            Post("solnoro/api/video/Settings", new { AllowedExtensions = "webm", MaxAllowedSize = 5, CachePath = "c", Directory = "d" }, Admin);
            Assert.Equal("webm", (string)Get("solnoro/api/video/Settings")["AllowedExtensions"]);
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/video/RemoveSettings", null).StatusCode);
            Post("solnoro/api/video/RemoveSettings", null, Admin);
            // The defaults come back after removal, zip included.
            Assert.Equal("mp4,webm,ogv,avi,zip", (string)Get("solnoro/api/video/Settings")["AllowedExtensions"]);
        }

        [Fact]
        public void Remove_library_deletes_its_videos_their_files_and_the_library()
        {
            var library = CreateLibrary();
            Upload(library, Clip("a.mp4"));
            // A YouTube entry is saved too, so removal is checked on a library that holds both
            // kinds of video.
            Post("solnoro/api/video/SaveYouTubeVideo", new { LibraryID = library, Videos = Get("solnoro/api/video/SearchYoutTube?q=football") });
            // The folder path is captured before removal, because the library lookup returns null
            // afterwards.
            var folder = MediaService.GetCollectionPath(Service<LibraryService>().GetById(library));

            Assert.Equal(HttpStatusCode.MethodNotAllowed, Send(HttpMethod.Get, "solnoro/api/video/RemoveLibrary/" + library, Admin).StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/video/RemoveLibrary/" + library, As("ana@mail.example")).StatusCode);
            // The Admin call reports Success; after it, the videos, the library record and its
            // folder are all gone.
            Assert.True((bool)Post("solnoro/api/video/RemoveLibrary/" + library, null, Admin)["Success"]);

            Assert.Empty(Service<VideoService>().GetForLibrary(library));
            Assert.Null(Service<LibraryService>().GetById(library));
            Assert.False(Directory.Exists(folder));
        }

        [Fact]
        public void Raw_upload_saves_multipart_files_under_content_and_refuses_other_bodies()
        {
            // One multipart part named file, whose bytes are expected to be saved under _content
            // in the app base directory with the given file name.
            var content = new MultipartFormDataContent();
            content.Add(new ByteArrayContent(new byte[] { 1, 2, 3 }), "file", "raw-upload.bin");
            var request = new HttpRequestMessage(HttpMethod.Post, "http://localhost/solnoro/api/upload/Upload") { Content = content };

            Assert.Equal(HttpStatusCode.OK, Send(request).StatusCode);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "_content", "raw-upload.bin")));
            // A JSON body instead of multipart gets 415.
            Assert.Equal(HttpStatusCode.UnsupportedMediaType, Send(HttpMethod.Post, "solnoro/api/upload/Upload", null, new { }).StatusCode);
        }
    }
}

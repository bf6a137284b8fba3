/*
 * Drives the image endpoints. Uploads go through ImageController in-process, and results are
 * checked through the image, imagefenmevel and eQuery JSON routes and the services behind them.
 * CreateLibrary, Upload and Images hold the setup and reading for Image libraries. The tests cover
 * name-clash suffixes, refusals for extension and size, editing with a replacing file and
 * ordering. They also check gallery visibility, scaled cached images, settings, profile photos and
 * the data.json export.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json.Linq;
using Solnoro.Cms.Classifications;
using Solnoro.Cms.Classifications.Core;
using Solnoro.Cms.Media;
using Solnoro.Cms.Media.Core;
using Solnoro.Cms.Media.Images;
using Solnoro.Cms.Users.Core;
using Solnoro.Cms.Users.Domain;
using Solnoro.Framework.Data;
using Solnoro.WebApp.Areas.Solnoro.Controllers;
using Solnoro.WebApp.Areas.Solnoro.Models.Images;
using Solnoro.WebApp.Areas.Solnoro.Models.Users;
using Xunit;

namespace Solnoro.Tests.Media
{
    public class ImageJobsTests : Site
    {
        /// <summary>
        /// Creates an Image library with no Status given; the gallery test passes Status = 1
        /// explicitly to get a different kind.
        /// </summary>
        private static Guid CreateLibrary(string title = "Photos")
        {
            return (Guid)Post("solnoro/api/library/Create", new { Title = title, Type = "Image" }, Admin)["ID"];
        }

        private static JToken Upload(Guid library, PostedFile file)
        {
            var controller = Controller<ImageController>("admin@mail.example");
            var result = (JsonResult)controller.Upload(new ImageUploadModel { LibraryID = library, File = file });
            return JToken.FromObject(result.Data);
        }

        private static JToken Images(Guid library)
        {
            // Returns the Images array of the Query route, filtered to one library.
            return Get("solnoro/api/image/Query?LibraryID=" + library)["Images"];
        }

        [Fact]
        public void Upload_saves_one_image_or_a_zip_of_images_with_their_sizes()
        {
            var library = CreateLibrary();

            // Three uploads give four images, listed in upload order with zip entries in archive
            // order. The second red.png is stored as red(1).png but keeps the title red.
            Upload(library, Files.Png("red.png", 40, 20));
            Upload(library, Files.Zip("more.zip", Files.Png("a.png", 30, 30), Files.Png("b.png", 10, 50)));
            Upload(library, Files.Png("red.png", 40, 20));

            var images = Images(library);
            Assert.Equal(new[] { "red", "a", "b", "red" }, images.Select(x => (string)x["Title"]));
            Assert.Equal(new[] { "red.png", "a.png", "b.png", "red(1).png" }, images.Select(x => (string)x["FileName"]));
            // Width and height come from each PNG as Files.Png drew it.
            Assert.Equal(new[] { 40, 30, 10, 40 }, images.Select(x => (int)x["Width"]));
            Assert.Equal(new[] { 20, 30, 50, 20 }, images.Select(x => (int)x["Height"]));
            // Files are stored directly in the library's collection folder under their stored
            // names.
            Assert.True(File.Exists(Path.Combine(MediaService.GetCollectionPath(Service<LibraryService>().GetById(library)), "b.png")));
        }

        [Fact]
        public void Upload_refuses_an_extension_not_allowed_and_a_file_too_large()
        {
            var library = CreateLibrary();

            // A one-byte .txt file is refused on its extension with a NoImage entry.
            var wrong = Upload(library, new PostedFile("notes.txt", new byte[] { 1 }));
            Assert.Equal(415, HttpContext.Current.Response.StatusCode);
            // With only png allowed and MaxAllowedSize 10, even a small 40x20 PNG counts as too
            // large.
            Post("solnoro/api/image/Settings", new { AllowedExtensions = "png", MaxAllowedSize = 10, CachePath = "~/_content/_cache", Directory = "~/_content/_media" }, Admin);
            var large = Upload(library, Files.Png("red.png", 40, 20));

            Assert.Equal(415, HttpContext.Current.Response.StatusCode);
            Assert.NotNull(wrong["NoImage"]);
            Assert.NotNull(large["MaxSize"]);
            // Neither refused upload created an image.
            Assert.Empty(Images(library));
        }

        [Fact]
        public void Edit_sets_the_title_labels_and_a_replacing_file()
        {
            var library = CreateLibrary();
            Upload(library, Files.Png("red.png", 40, 20));
            var id = (Guid)Images(library).Single()["ID"];
            // The label is saved first so it has an ID to pass in Labels.
            var label = new Label { Name = "Sport", Alias = "sport" };
            Service<LabelService>().Save(label);

            Controller<ImageController>().Edit(new ImageEditModel { ID = id, Title = "Red", Labels = new[] { label.ID.ToString() } });
            Assert.Equal("Red", (string)Get("solnoro/api/image/Get/" + id)["Title"]);
            Assert.Equal(label.ID, (Guid)Get("solnoro/api/image/Get/" + id)["Labels"].Single()["ID"]);

            // A replacing file also resets the title to the new file name without extension, so
            // "Red" is dropped, and the stored width follows the new image.
            Controller<ImageController>().Edit(new ImageEditModel { ID = id, Title = "Red", File = Files.Png("square.png", 25, 25) });
            var image = Get("solnoro/api/image/Get/" + id);
            Assert.Equal("square", (string)image["Title"]);
            Assert.Equal(25, (int)image["Width"]);

            // blue.png is now taken, so the edited image's file becomes blue(1).png. The list
            // shows it first, as the older image.
            Upload(library, Files.Png("blue.png", 40, 20));
            Controller<ImageController>().Edit(new ImageEditModel { ID = id, Title = "Blue", File = Files.Png("blue.png", 15, 15) });
            Assert.Equal(new[] { "blue(1).png", "blue.png" }, Images(library).Select(x => (string)x["FileName"]));
        }

        [Fact]
        public void Images_are_browsed_organized_and_served_scaled()
        {
            var library = CreateLibrary();
            // The zip gives two images, a then b.
            Upload(library, Files.Zip("all.zip", Files.Png("a.png", 40, 20), Files.Png("b.png", 40, 20)));
            var ids = Images(library).Select(x => (string)x["ID"]).ToArray();

            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/image/Organize", null, new { Members = ids.Reverse() }).StatusCode);
            // Posting the reversed IDs as Admin reorders the library to b, a.
            Post("solnoro/api/image/Organize", new { Members = ids.Reverse() }, Admin);
            Assert.Equal(new[] { "b", "a" }, Images(library).Select(x => (string)x["Title"]));
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/imagefenmevel/Organize", null, new { Members = ids }).StatusCode);
            // Posting the original order through imagefenmevel brings back a, b on that route's
            // Query.
            Post("solnoro/api/imagefenmevel/Organize", new { Members = ids }, Admin);
            Assert.Equal(new[] { "a", "b" }, Get("solnoro/api/imagefenmevel/Query?LibraryID=" + library)["Images"].Select(x => (string)x["Title"]));
            // QueryAll returns a plain array across libraries; only these two images exist so far.
            Assert.Equal(2, Get("solnoro/api/imagefenmevel/QueryAll").Count());
            // QueryGallery shows nothing for a library without Status 1 but does show the Status 1
            // library made next, whose images in turn do not appear in imagefenmevel Query.
            Assert.Empty(Get("solnoro/api/imagefenmevel/QueryGallery?LibraryID=" + library)["Images"]);
            var gallery = (Guid)Post("solnoro/api/library/Create", new { Title = "Gallery", Type = "Image", Status = 1 }, Admin)["ID"];
            Upload(gallery, Files.Png("c.png", 40, 20));
            Assert.Equal("c", (string)Get("solnoro/api/imagefenmevel/QueryGallery?LibraryID=" + gallery)["Images"].Single()["Title"]);
            Assert.Empty(Get("solnoro/api/imagefenmevel/Query?LibraryID=" + gallery)["Images"]);
            // eQuery shows nothing for an ordinary library; the next test shows it returns the
            // eImage items.
            Assert.Empty(Get("solnoro/api/image/eQuery?LibraryID=" + library)["Images"]);

            var service = Service<ImageService>();
            // Asking the cache for width 20 scales a 40x20 image to 20x10, keeping the 2:1 ratio.
            using (var thumb = Image.FromFile(service.GetCachedImagePath(service.GetById(new Guid(ids[0])), 20)))
                Assert.Equal(new Size(20, 10), thumb.Size);
            // Thumb writes to the response, so only its content type is checked, compared without
            // regard to case.
            Controller<ImageController>().Thumb(new Guid(ids[0]), null);
            Assert.Equal("image/png", HttpContext.Current.Response.ContentType, StringComparer.OrdinalIgnoreCase);
        }

        [Fact]
        public void Query_pages_the_images_of_its_media_type_only()
        {
            // A library of MediaType.eImage, titled with a user name and filled with 20 items
            // saved straight through ImageService with no files behind them.
            var avatars = new Library { Title = "ana@mail.example", Type = MediaType.eImage };
            Service<LibraryService>().Save(avatars);
            for (var i = 0; i < 20; i++)
                Service<ImageService>().Save(new ImageItem { Title = "me", FileName = "me.png", Library = avatars });
            Upload(CreateLibrary(), Files.Png("red.png", 40, 20));

            // With an empty LibraryID, Query returns only the ordinary upload and none of the
            // eImage items.
            Assert.Equal("red", (string)Get("solnoro/api/image/Query?LibraryID=")["Images"].Single()["Title"]);
            // eQuery with an empty LibraryID returns all 20 eImage items in one response.
            Assert.Equal(20, Get("solnoro/api/image/eQuery?LibraryID=")["Images"].Count());
        }

        [Fact]
        public void Image_settings_are_saved_validated_and_removed()
        {
            // A semicolon-separated list is rejected with an error keyed model.AllowedExtensions;
            // the accepted and default form is comma-separated.
            var refused = Post("solnoro/api/image/Settings", new { AllowedExtensions = "jpg;png", MaxAllowedSize = 10, CachePath = "c", Directory = "d" }, Admin);
            Assert.NotNull(refused["Errors"]["model.AllowedExtensions"]);
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/image/Settings", As("ana@mail.example"), new { AllowedExtensions = "png", MaxAllowedSize = 10, CachePath = "c", Directory = "d" }).StatusCode);

            Post("solnoro/api/image/Settings", new { AllowedExtensions = "png", MaxAllowedSize = 10, CachePath = "c", Directory = "d" }, Admin);
            Assert.Equal("png", (string)Get("solnoro/api/image/Settings")["AllowedExtensions"]);

            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/image/RemoveSettings", null).StatusCode);
            // RemoveSettings only accepts POST.
            Assert.Equal(HttpStatusCode.MethodNotAllowed, Send(HttpMethod.Get, "solnoro/api/image/RemoveSettings", Admin).StatusCode);
            Post("solnoro/api/image/RemoveSettings", null, Admin);
            // Removal restores the default extension list, zip included.
            Assert.Equal("jpg,jpeg,png,gif,zip", (string)Get("solnoro/api/image/Settings")["AllowedExtensions"]);
        }

        [Fact]
        public void Change_photo_sets_the_users_avatar_in_the_users_library()
        {
            var user = new User { UserName = "ana@mail.example" };
            Service<UserService>().Save(user);

            // The caller's name matches the user being changed. ChangePhoto stores the photo and
            // returns its image ID as src.
            var result = (JsonResult)Controller<ImageController>("ana@mail.example").ChangePhoto(new ProfileImageInput { ID = user.ID, Photo = Files.Png("me.png", 10, 10) });

            var avatar = Service<UserService>().GetById(user.ID).Avatar;
            Assert.Equal(avatar.ID, (Guid)JToken.FromObject(result.Data)["src"]);
            // The avatar goes into a library titled with the user name, and that library's images
            // are read through eQuery.
            Assert.Equal("ana@mail.example", avatar.Library.Title);
            Assert.Equal("me", (string)Get("solnoro/api/image/eQuery?LibraryID=" + avatar.Library.ID)["Images"].Single()["Title"]);

            // A different caller trying to change ana's photo gets 415, and the avatar stays as it
            // was.
            Controller<ImageController>("bob@mail.example").ChangePhoto(new ProfileImageInput { ID = user.ID, Photo = Files.Png("bob.png", 10, 10) });
            Assert.Equal(415, HttpContext.Current.Response.StatusCode);
            Assert.Equal(avatar.ID, Service<UserService>().GetById(user.ID).Avatar.ID);
            // A second me.png from the owner clashes with the first one and is stored as
            // me(1).png.
            Controller<ImageController>("ana@mail.example").ChangePhoto(new ProfileImageInput { ID = user.ID, Photo = Files.Png("me.png", 10, 10) });
            Assert.Equal("me(1).png", Service<UserService>().GetById(user.ID).Avatar.FileName);
        }

        [Fact]
        public void Write_json_writes_every_image_to_data_json()
        {
            var library = CreateLibrary();
            Upload(library, Files.Png("red.png", 40, 20));
            // A fixed path under the app's scripts. It is deleted first, so the file read next can
            // only come from WriteJson.
            var path = DataStore.MapPath("~/Areas/Solnoro/Scripts/App/images/json/data.json");
            File.Delete(path);

            // Called in-process, then read and deleted so the HTTP checks below start with no
            // file.
            Controller<ImageController>().WriteJson();
            var written = JObject.Parse(File.ReadAllText(path));
            File.Delete(path);
            // A refused HTTP call must not create the file.
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/image/WriteJson", null, new { }).StatusCode);
            Assert.False(File.Exists(path));
            Post("solnoro/api/image/WriteJson", new { }, Admin);

            // The single property is taken whatever its key; its value carries a lowercase title
            // field.
            Assert.Equal("red", (string)written.Properties().Single().Value["title"]);
            // The HTTP call writes the same JSON as the direct call.
            Assert.Equal(written.ToString(), JObject.Parse(File.ReadAllText(path)).ToString());
        }
    }
}

using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json.Linq;
using Solnoro.Cms.Classifications;
using Solnoro.Cms.Classifications.Core;
using Solnoro.Cms.Media.Core;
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
            return Get("solnoro/api/image/Query?LibraryID=" + library)["Images"];
        }

        [Fact]
        public void Upload_saves_one_image_or_a_zip_of_images_with_their_sizes()
        {
            var library = CreateLibrary();

            Upload(library, Files.Png("red.png", 40, 20));
            Upload(library, Files.Zip("more.zip", Files.Png("a.png", 30, 30), Files.Png("b.png", 10, 50)));

            var images = Images(library);
            Assert.Equal(new[] { "red", "a", "b" }, images.Select(x => (string)x["Title"]));
            Assert.Equal(new[] { 40, 30, 10 }, images.Select(x => (int)x["Width"]));
            Assert.Equal(new[] { 20, 30, 50 }, images.Select(x => (int)x["Height"]));
            Assert.True(File.Exists(Path.Combine(MediaService.GetCollectionPath(Service<LibraryService>().GetById(library)), "b.png")));
        }

        [Fact]
        public void Upload_refuses_an_extension_not_allowed_and_a_file_too_large()
        {
            var library = CreateLibrary();

            var wrong = Upload(library, new PostedFile("notes.txt", new byte[] { 1 }));
            Assert.Equal(415, HttpContext.Current.Response.StatusCode);
            Post("solnoro/api/image/Settings", new { AllowedExtensions = "png", MaxAllowedSize = 10, CachePath = "~/_content/_cache", Directory = "~/_content/_media" });
            var large = Upload(library, Files.Png("red.png", 40, 20));

            Assert.Equal(415, HttpContext.Current.Response.StatusCode);
            Assert.NotNull(wrong["NoImage"]);
            Assert.NotNull(large["MaxSize"]);
            Assert.Empty(Images(library));
        }

        [Fact]
        public void Edit_sets_the_title_labels_and_a_replacing_file()
        {
            var library = CreateLibrary();
            Upload(library, Files.Png("red.png", 40, 20));
            var id = (Guid)Images(library).Single()["ID"];
            var label = new Label { Name = "Sport", Alias = "sport" };
            Service<LabelService>().Save(label);

            Controller<ImageController>().Edit(new ImageEditModel { ID = id, Title = "Red", Labels = new[] { label.ID.ToString() } });
            Assert.Equal("Red", (string)Get("solnoro/api/image/Get/" + id)["Title"]);
            Assert.Equal(label.ID, (Guid)Get("solnoro/api/image/Get/" + id)["Labels"].Single()["ID"]);

            Controller<ImageController>().Edit(new ImageEditModel { ID = id, Title = "Red", File = Files.Png("square.png", 25, 25) });
            var image = Get("solnoro/api/image/Get/" + id);
            Assert.Equal("square", (string)image["Title"]);
            Assert.Equal(25, (int)image["Width"]);
        }

        [Fact]
        public void Images_are_browsed_organized_and_served_scaled()
        {
            var library = CreateLibrary();
            Upload(library, Files.Zip("all.zip", Files.Png("a.png", 40, 20), Files.Png("b.png", 40, 20)));
            var ids = Images(library).Select(x => (string)x["ID"]).ToArray();

            Post("solnoro/api/image/Organize", new { Members = ids.Reverse() });
            Assert.Equal(new[] { "b", "a" }, Images(library).Select(x => (string)x["Title"]));
            Post("solnoro/api/imagefenmevel/Organize", new { Members = ids });
            Assert.Equal(new[] { "a", "b" }, Get("solnoro/api/imagefenmevel/Query?LibraryID=" + library)["Images"].Select(x => (string)x["Title"]));
            Assert.Equal(2, Get("solnoro/api/imagefenmevel/QueryAll").Count());
            Assert.Empty(Get("solnoro/api/imagefenmevel/QueryGallery?LibraryID=" + library)["Images"]);
            var gallery = (Guid)Post("solnoro/api/library/Create", new { Title = "Gallery", Type = "Image", Status = 1 }, Admin)["ID"];
            Upload(gallery, Files.Png("c.png", 40, 20));
            Assert.Equal("c", (string)Get("solnoro/api/imagefenmevel/QueryGallery?LibraryID=" + gallery)["Images"].Single()["Title"]);
            Assert.Empty(Get("solnoro/api/imagefenmevel/Query?LibraryID=" + gallery)["Images"]);
            Assert.Empty(Get("solnoro/api/image/eQuery?LibraryID=" + library)["Images"]);

            var service = Service<ImageService>();
            using (var thumb = Image.FromFile(service.GetCachedImagePath(service.GetById(new Guid(ids[0])), 20)))
                Assert.Equal(new Size(20, 10), thumb.Size);
            Controller<ImageController>().Thumb(new Guid(ids[0]), null);
            Assert.Equal("image/png", HttpContext.Current.Response.ContentType, StringComparer.OrdinalIgnoreCase);
        }

        [Fact]
        public void Image_settings_are_saved_validated_and_removed()
        {
            var refused = Post("solnoro/api/image/Settings", new { AllowedExtensions = "jpg;png", MaxAllowedSize = 10, CachePath = "c", Directory = "d" });
            Assert.NotNull(refused["Errors"]["model.AllowedExtensions"]);

            Post("solnoro/api/image/Settings", new { AllowedExtensions = "png", MaxAllowedSize = 10, CachePath = "c", Directory = "d" });
            Assert.Equal("png", (string)Get("solnoro/api/image/Settings")["AllowedExtensions"]);

            Get("solnoro/api/image/RemoveSettings");
            Assert.Equal("jpg,jpeg,png,gif,zip", (string)Get("solnoro/api/image/Settings")["AllowedExtensions"]);
        }

        [Fact]
        public void Change_photo_sets_the_users_avatar_in_the_users_library()
        {
            var user = new User { UserName = "ana@mail.example" };
            Service<UserService>().Save(user);

            var result = (JsonResult)Controller<ImageController>().ChangePhoto(new ProfileImageInput { ID = user.ID, Photo = Files.Png("me.png", 10, 10) });

            var avatar = Service<UserService>().GetById(user.ID).Avatar;
            Assert.Equal(avatar.ID, (Guid)JToken.FromObject(result.Data)["src"]);
            Assert.Equal("ana@mail.example", avatar.Library.Title);
            Assert.Equal("me", (string)Get("solnoro/api/image/eQuery?LibraryID=" + avatar.Library.ID)["Images"].Single()["Title"]);
        }

        [Fact]
        public void Write_json_writes_every_image_to_data_json()
        {
            var library = CreateLibrary();
            Upload(library, Files.Png("red.png", 40, 20));
            var path = DataStore.MapPath("~/Areas/Solnoro/Scripts/App/images/json/data.json");
            File.Delete(path);

            Controller<ImageController>().WriteJson();
            var written = JObject.Parse(File.ReadAllText(path));
            File.Delete(path);
            Post("solnoro/api/image/WriteJson", new { });

            Assert.Equal("red", (string)written.Properties().Single().Value["title"]);
            Assert.Equal(written.ToString(), JObject.Parse(File.ReadAllText(path)).ToString());
        }
    }
}

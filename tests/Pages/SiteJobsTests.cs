/*
 * Exercises site setup and page features: install and reset actions, the seeded administrator,
 * initial data with its layout template, page resources, the page tree through page and
 * pagefenmevel, page rendering, generic content, the Lucene search index and account mail.
 * Controller actions are called directly through Controller<T>, while API routes go over HTTP,
 * either as Admin or anonymously. InstallInitialData posts the Layout text as main.cshtml and
 * returns the current site's root page. Most tests therefore start from the same two-page tree:
 * home with an about child.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Newtonsoft.Json.Linq;
using Solnoro.Cms.Site;
using Solnoro.Cms.Site.Core;
using Solnoro.Cms.Users.Core;
using Solnoro.Cms.Users.Domain;
using Solnoro.Cms.Web.Mvc;
using Solnoro.Framework.Data;
using Solnoro.WebApp.Areas.Solnoro.Controllers;
using WebMatrix.WebData;
using Xunit;

namespace Solnoro.Tests.Pages
{
    public class SiteJobsTests : Site
    {
        private const string Layout = "<html><body>@RenderBody()</body></html>";

        private static Page InstallInitialData()
        {
            var result = Controller<InstallController>().InitialData(new PostedFile("main.cshtml", Encoding.UTF8.GetBytes(Layout)));
            Assert.Equal("Installed initial data", ((ContentResult)result).Content);
            // The seeded page is read back through the current site, because the action's result
            // only reports success as text.
            return Service<SiteService>().GetCurrent().Root;
        }

        [Fact]
        public void Install_and_create_start_a_new_empty_store()
        {
            Service<UserService>().Save(new User { UserName = "ana@mail.example" });
            // Anonymous calls to the reset actions must get 401 and leave Ana's account in place,
            // which the single-user search then checks.
            Assert.Equal(401, Anonymous<IndexerController>("Install"));
            Assert.Equal(401, Anonymous<InstallController>("Create"));
            Assert.Single(Service<UserService>().Search(UserQuery.Default));
            // Install is expected to empty the user store, and Create, checked after Ana is added
            // again, does the same.
            Controller<IndexerController>().Install();
            Assert.Empty(Service<UserService>().Search(UserQuery.Default));

            Service<UserService>().Save(new User { UserName = "ana@mail.example" });
            Controller<InstallController>().Create();
            Assert.Empty(Service<UserService>().Search(UserQuery.Default));
        }

        [Fact]
        public void Seeded_administrator_signs_in_with_the_password_the_code_gives()
        {
            // SetRoles runs before Administrator; afterwards the three roles Administrators,
            // Members and Users are expected to exist.
            Controller<IndexerController>().SetRoles();
            var result = (ContentResult)Controller<IndexerController>().Administrator();
            // A second call is expected to be refused, so the administrator can be seeded only
            // once.
            Assert.IsType<HttpUnauthorizedResult>(Controller<IndexerController>().Administrator());

            Assert.Equal("admin@mail.example", result.Content);
            Assert.Equal(new[] { "Administrators", "Members", "Users" }, Roles.GetAllRoles().OrderBy(x => x));
            Assert.True(Roles.IsUserInRole("admin@mail.example", "Administrators"));
            // Logging in with the seeded credentials is expected to redirect, and the user record
            // then lists Administrators as its roles.
            var login = Controller<AccountController>().Login(new WebApp.Areas.Solnoro.Models.Account.LoginModel { Email = "admin@mail.example", Password = "<ADMIN_PASSWORD>" }, null);
            Assert.IsType<RedirectResult>(login);
            Assert.Equal("Administrators", Service<UserService>().Get("admin@mail.example").Roles);
        }

        [Fact]
        public void Clear_members_and_create_all_remove_every_account()
        {
            // ClearMembers and CreateAll are each checked to refuse anonymous callers and to
            // remove every membership account; CreateAll also answers with the Created view.
            WebSecurity.CreateAccount("ana@mail.example", "secret1");
            Assert.Equal(401, Anonymous<InstallController>("ClearMembers"));
            Assert.Equal(401, Anonymous<InstallController>("CreateAll"));
            Assert.Equal(1, Membership.GetAllUsers().Count);
            Controller<InstallController>().ClearMembers();
            Assert.Equal(0, Membership.GetAllUsers().Count);

            WebSecurity.CreateAccount("bob@mail.example", "secret1");
            Assert.Equal("Created", ((ViewResult)Controller<InstallController>().CreateAll()).ViewName);
            Assert.Equal(0, Membership.GetAllUsers().Count);
        }

        [Fact]
        public void Initial_data_seeds_the_root_page_its_child_widgets_and_template()
        {
            // Without a file the action only returns its upload view.
            Assert.IsType<ViewResult>(Controller<InstallController>().InitialData());
            Assert.Equal(401, Anonymous<InstallController>("InitialData"));

            var home = InstallInitialData();

            Assert.Equal("home", home.Alias);
            Assert.Equal("about", Service<PageService>().GetById(home.ID).Children.Single().Alias);
            // The root carries three widgets in section order Body, Body, Side, and about is its
            // only child page.
            Assert.Equal(new[] { "Body", "Body", "Side" }, home.Widgets.Select(x => x.Section));
            Assert.Equal(Layout, File.ReadAllText(DataStore.MapPath(home.Template.VirtualPath)));
        }

        [Fact]
        public void Add_resources_adds_scripts_styles_and_meta_tag()
        {
            var home = InstallInitialData();

            Controller<InstallController>().AddResources(home.ID);

            var resources = Service<PageService>().GetById(home.ID).Resources;
            // AddResources is expected to attach two scripts, two styles and one meta tag.
            Assert.Equal(2, resources.OfType<ScriptResource>().Count());
            Assert.Equal(2, resources.OfType<StyleResource>().Count());
            Assert.Equal("Best CMS ever", resources.OfType<MetaTag>().Single().Content);
        }

        [Fact]
        public void Page_tree_is_read_and_reordered()
        {
            var home = InstallInitialData();
            var about = Service<PageService>().GetById(home.ID).Children.Single();

            // Query counts both seeded pages, while Top without parentID returns only the root;
            // with home as the parent it returns about.
            Assert.Equal(2, (int)Get("solnoro/api/page/Query", Admin)["Count"]);
            Assert.True((bool)Get("solnoro/api/page/Top", Admin)["Items"].Single()["IsRoot"]);
            Assert.Equal("about", (string)Get("solnoro/api/page/Top?parentID=" + home.ID, Admin)["Items"].Single()["Alias"]);
            Assert.Equal("home", (string)Get("solnoro/api/page/GetForEdit/" + home.ID, Admin)["Alias"]);

            // The flat Reorder list puts about before home at the top level, and Top then shows
            // them in that order.
            Post("solnoro/api/page/Reorder", new { Pages = new object[] { new { ID = about.ID.ToString() }, new { ID = home.ID.ToString() } } }, Admin);

            var top = Get("solnoro/api/page/Top", Admin)["Items"];
            Assert.Equal(new[] { "about", "home" }, top.Select(x => (string)x["Alias"]));
        }

        [Fact]
        public void Cms_page_tree_is_read_and_reordered()
        {
            var home = InstallInitialData();
            var about = Service<PageService>().GetById(home.ID).Children.Single();

            Assert.Equal("about", (string)Get("solnoro/api/pagefenmevel/Query?Title=abo")["Items"].Single()["Alias"]);
            // The tip parameter filters Top by page type value: the root is Standard, so the
            // External filter finds nothing.
            Assert.Equal("home", (string)Get("solnoro/api/pagefenmevel/Top?tip=" + PageType.Standard.Value)["Items"].Single()["Alias"]);
            Assert.Empty(Get("solnoro/api/pagefenmevel/Top?tip=" + PageType.External.Value)["Items"]);
            Assert.Equal(home.ID.ToString(), (string)Get("solnoro/api/pagefenmevel/GetForEdit/" + about.ID)["ParentID"]);

            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/pagefenmevel/Reorder", null, new { Pages = new object[0] }).StatusCode);
            // Home is sent here as a child of about, so the tree is inverted and home becomes
            // about's child.
            Post("solnoro/api/pagefenmevel/Reorder", new { Pages = new object[] { new { ID = about.ID.ToString(), Children = new[] { new { ID = home.ID.ToString() } } } } }, Admin);

            Assert.Equal("home", (string)Get("solnoro/api/pagefenmevel/Top?tip=1&parentID=" + about.ID)["Items"].Single()["Alias"]);
        }

        [Fact]
        public void Page_content_is_shown_through_its_template_with_widgets_and_resources()
        {
            var home = InstallInitialData();
            Controller<InstallController>().AddResources(home.ID);

            var result = (ViewResult)Controller<PageController>().Content(home.ID);

            var context = (CmsPageContext)result.Model;
            // The view name comes from CmsPageHelper for the page ID, and the layout is the
            // template written at install.
            Assert.Equal(CmsPageHelper.CmsPagePath(home.ID), result.ViewName);
            Assert.Equal(home.Template.VirtualPath, context.Layout);
            Assert.Equal(new[] { "Widget 1", "Widget 2" }, context.Widgets["Body"].Select(x => x.Title));
            // There are five resources: the two scripts, two styles and one meta tag added above.
            Assert.Equal(5, context.Resources.Count);
            Assert.IsType<ViewResult>(Controller<PageController>().Toolbox());
        }

        [Fact]
        public void Generic_content_is_created_read_edited_and_deleted()
        {
            var home = InstallInitialData();

            var refused = Post("solnoro/api/genericcontent/Create", new { Content = "Hello", PageID = home.ID }, Admin);
            Assert.NotNull(refused["Errors"]["newContent.Title"]);
            var created = Post("solnoro/api/genericcontent/Create", new { Title = "Welcome", Content = "Hello", PageID = home.ID }, Admin);
            var id = (string)created["ID"];

            Assert.Equal("Welcome", (string)Get("solnoro/api/genericcontent/Query", Admin)["Items"].Single()["Title"]);
            Assert.Equal("Hello", (string)Get("solnoro/api/genericcontent/Get/" + id, Admin)["Content"]);
            // GetEditPage finds the content by the page it belongs to, and the public Get below
            // does the same by pageId.
            Assert.Equal(id, (string)Get("solnoro/api/genericcontent/GetEditPage?pageid=" + home.ID, Admin)["ID"]);
            Post("solnoro/api/genericcontent/Edit", new { ID = id, Title = "Welcome!", Content = "Hi", PageID = home.ID }, Admin);
            Assert.Equal("Welcome!", (string)Get("solnoro/api/genericcontent/GetEdit/" + id, Admin)["Title"]);
            Assert.Equal("Hi", (string)Get("solnoro/api/genericcontentfenmevel/Get?pageId=" + home.ID)["Content"]);
            Assert.Equal(1, (int)Get("solnoro/api/genericcontentfenmevel/Query")["Count"]);

            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/genericcontent/Delete/" + id, As("ana@mail.example")).StatusCode);
            Post("solnoro/api/genericcontent/Delete/" + id, null, Admin);
            Assert.Equal(0, (int)Get("solnoro/api/genericcontent/Query", Admin)["Count"]);
        }

        [Fact]
        public void Reindex_builds_an_index_that_finds_a_page_by_a_word_of_its_title()
        {
            InstallInitialData();

            // Reindex answers with 1 as plain content and writes the index under App_Data/Index,
            // which is opened directly with Lucene below.
            Assert.Equal("1", ((ContentResult)Controller<IndexerController>().Reindex()).Content);

            using (var directory = FSDirectory.Open(DataStore.MapPath("~/App_Data/Index")))
            using (var reader = DirectoryReader.Open(directory))
            {
                // TermQuery does no analysis, so the title must be indexed exactly as about, and
                // Single requires that no other page matches.
                var hits = new IndexSearcher(reader).Search(new TermQuery(new Term("title", "about")), 10);
                Assert.Equal("about", reader.Document(hits.ScoreDocs.Single().Doc).Get("title"));
            }
        }

        [Fact]
        public void Posalji_writes_the_account_mail_into_the_pickup_folder()
        {
            Controller<IndexerController>().Posalji();

            var mail = File.ReadAllText(System.IO.Directory.GetFiles(DataStore.MapPath("~/App_Data/Mail")).Single());
            Assert.Contains("To: user@mail.example", mail);
            Assert.Contains("Subject: Account on Solnoro platform", mail);
        }
    }
}

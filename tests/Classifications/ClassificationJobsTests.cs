/*
 * Drives the classification and label API end to end: the helpers create classifications and
 * labels through Post as Admin and return the new ID read from the JSON reply, and each test then
 * reads the results back through Get and checks names, aliases, counts and order. The last test
 * also reaches LabelService and UserService through Service<T>, to check that users can be queried
 * by the alias of a label they carry.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Solnoro.Cms.Classifications.Core;
using Solnoro.Cms.Users.Core;
using Solnoro.Cms.Users.Domain;
using Xunit;

namespace Solnoro.Tests.Classifications
{
    public class ClassificationJobsTests : Site
    {
        /// <summary>
        /// Every classification these tests create is sent with ClassificationType 1, and the first
        /// test reads that same value back as Type.
        /// </summary>
        private static string CreateClassification(string name, string alias)
        {
            return (string)Post("solnoro/api/classification/Create", new { ClassificationType = 1, Name = name, Alias = alias }, Admin)["ID"];
        }

        /// <summary>
        /// The alias is the lower-cased name, so Sport gets the alias sport that the user query
        /// filters by later; a null parentId sends a label with no parent.
        /// </summary>
        private static string CreateLabel(string name, string classificationId, string parentId = null)
        {
            return (string)Post("solnoro/api/label/Create", new { Name = name, Alias = name.ToLower(), ClassificationID = classificationId, ParentID = parentId }, Admin)["ID"];
        }

        [Fact]
        public void Classifications_are_created_read_and_edited()
        {
            // A create without Name is refused: the reply's Errors map holds a single message key
            // under classification.Name.
            var refused = Post("solnoro/api/classification/Create", new { ClassificationType = 1, Alias = "x" }, Admin);
            Assert.Equal("classifications.required_name", (string)refused["Errors"]["classification.Name"].Single());
            var id = CreateClassification("Topics", "topics");

            // The Query reply carries Items and Count, as PageResult does; Items holds the one
            // classification created here.
            Assert.Equal("Topics", (string)Get("solnoro/api/classification/Query", Admin)["Items"].Single()["Name"]);
            Assert.Equal(1, (int)Get("solnoro/api/classification/GetByAlias?alias=topics", Admin)["Type"]);
            // Edit sends the ID with every field again, keeping the alias, and GetEdit then shows
            // the new name.
            Post("solnoro/api/classification/Edit", new { Id = id, ClassificationType = 1, Name = "Themes", Alias = "topics" }, Admin);
            Assert.Equal("Themes", (string)Get("solnoro/api/classification/GetEdit/" + id, Admin)["Name"]);
        }

        [Fact]
        public void Labels_are_created_with_parent_and_classification_and_queried()
        {
            var topics = CreateClassification("Topics", "topics");
            var places = CreateClassification("Places", "places");
            var sport = CreateLabel("Sport", topics);
            CreateLabel("Football", topics, sport);
            CreateLabel("Paris", places);

            // Everything below is read after Restart, so the parent and classification links set
            // above have to survive it.
            Restart();

            var edit = Get("solnoro/api/label/GetEdit/" + sport, Admin);
            Assert.Equal("Football", (string)edit["Children"].Single()["Name"]);
            Assert.Equal("topics", (string)edit["Classification"]["Alias"]);
            // Name=foot matches Football and nothing else, so the name filter is checked as a part
            // match that ignores case.
            Assert.Equal("Football", (string)Get("solnoro/api/label/Query?Name=foot", Admin)["Items"].Single()["Name"]);
            // Sport and Football belong to topics and Paris belongs to places, so the count for
            // topics is 2.
            Assert.Equal(2, (int)Get("solnoro/api/label/Query?classification=topics", Admin)["Count"]);
            // The labelfenmevel route is called without Admin and still returns the places label.
            Assert.Equal("Paris", (string)Get("solnoro/api/labelfenmevel/Query?classification=places")["Items"].Single()["Name"]);
        }

        [Fact]
        public void Reorder_sets_ordinals_and_parents_as_sent_and_top_reads_them_back()
        {
            var topics = CreateClassification("Topics", "topics");
            var sport = CreateLabel("Sport", topics);
            var news = CreateLabel("News", topics);
            var football = CreateLabel("Football", topics, sport);

            // News comes first, with Football as its child, then Sport with no children; the order
            // of the array and the nesting are what set the ordinals and parents.
            Post("solnoro/api/label/Reorder", new { Labels = new object[] { new { ID = news, Children = new[] { new { ID = football } } }, new { ID = sport } } }, Admin);

            // Top by alias gives News then Sport, the order they were sent in.
            Assert.Equal(new[] { "News", "Sport" }, Get("solnoro/api/label/Top?alias=topics", Admin)["Items"].Select(x => (string)x["Name"]));
            // With an empty alias and a parentID, Top gives the children of that label: Football
            // now sits under News, and Sport, its old parent, has none.
            Assert.Equal("Football", (string)Get("solnoro/api/label/Top?alias=&parentID=" + news, Admin)["Items"].Single()["Name"]);
            Assert.Empty(Get("solnoro/api/labelfenmevel/Top?alias=&parentID=" + sport)["Items"]);
            Assert.Equal(new[] { "News", "Sport" }, Get("solnoro/api/labelfenmevel/Top?alias=topics")["Items"].Select(x => (string)x["Name"]));
        }

        [Fact]
        public void Users_are_queried_by_label_alias()
        {
            var topics = CreateClassification("Topics", "topics");
            // The label is loaded back through LabelService by the Guid parsed from the returned
            // ID, so the user is saved with the stored label.
            var sport = Service<LabelService>().GetById(new System.Guid(CreateLabel("Sport", topics)));
            var ana = new User { UserName = "ana@mail.example" };
            ana.Labels.Add(sport);
            Service<UserService>().Save(ana);
            Service<UserService>().Save(new User { UserName = "bob@mail.example" });

            // LabelAlias=sport matches the alias CreateLabel derived from Sport; bob carries no
            // label, so only ana comes back.
            var users = Get("solnoro/api/user/Query?LabelAlias=sport", Admin);

            Assert.Equal("ana@mail.example", (string)users["Items"].Single()["UserName"]);
        }
    }
}

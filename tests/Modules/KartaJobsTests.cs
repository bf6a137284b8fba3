/*
 * Takes one map point through the karta admin API and the kartafenmevel public API. The point is
 * created with a label, found by that label's alias, edited with new coordinates and no labels,
 * read back, and then deleted, after a non-admin POST and a GET delete are both refused.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using Solnoro.Cms.Classifications;
using Solnoro.Cms.Classifications.Core;
using Xunit;

namespace Solnoro.Tests.Modules
{
    public class KartaJobsTests : Site
    {
        [Fact]
        public void Map_points_are_created_with_labels_edited_read_and_deleted()
        {
            var label = new Label { Name = "Bridges", Alias = "bridges" };
            Service<LabelService>().Save(label);

            var id = (string)Post("solnoro/api/karta/Create", new { Title = "Old bridge", Summary = "Stone", Latitude = 43.337m, Longitude = 17.815m, Labels = new[] { label.ID.ToString() } }, Admin)["ID"];
            Assert.Equal(label.ID.ToString(), (string)Get("solnoro/api/karta/Get/" + id, Admin)["Labels"].Single()["ID"]);
            Assert.Equal("Old bridge", (string)Get("solnoro/api/karta/Query?Category=bridges", Admin)["Items"].Single()["Title"]);

            // The coordinates go in as strings here, and the public Get below is expected to
            // return the latitude as 43.5; the empty Labels array removes the label added at
            // creation.
            Post("solnoro/api/karta/Edit", new { Id = id, Title = "Old bridge", Summary = "Stone", Latitude = "43.5", Longitude = "17.9", Labels = new string[0] }, Admin);
            var point = Get("solnoro/api/kartafenmevel/Get/" + id);
            Assert.Equal("43.5", (string)point["Latitude"]);
            Assert.Empty(Get("solnoro/api/karta/Get/" + id, Admin)["Labels"]);
            // Title=bridge matches Old bridge by part of its title.
            Assert.Equal(1, (int)Get("solnoro/api/kartafenmevel/Query?Title=bridge")["Count"]);

            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/karta/Delete/" + id, As("ana@mail.example")).StatusCode);
            Assert.Equal(HttpStatusCode.MethodNotAllowed, Send(HttpMethod.Get, "solnoro/api/karta/Delete/" + id, Admin).StatusCode);
            Post("solnoro/api/karta/Delete/" + id, null, Admin);
            Assert.Equal(0, (int)Get("solnoro/api/kartafenmevel/Query")["Count"]);
        }
    }
}

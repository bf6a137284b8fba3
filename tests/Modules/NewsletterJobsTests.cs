/*
 * Tests newsletter subscribers through the admin newsletter routes and the public
 * newsletterfenmevel routes, plus a contact form that mails the site owner. Admin calls carry the
 * Admin user, and public calls carry none. The contact test reads the only file in the mail
 * folder, so it needs that folder to start empty.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Solnoro.Framework.Data;
using Xunit;

namespace Solnoro.Tests.Modules
{
    public class NewsletterJobsTests : Site
    {
        [Fact]
        public void Subscribers_are_created_read_updated_switched_and_deleted()
        {
            // Create without Prezime is refused, and the error sits under the newsletter.Prezime
            // key.
            var refused = Post("solnoro/api/newsletter/Create", new { Ime = "Ana" }, Admin);
            Assert.Equal("newsletter.required_prezime", (string)refused["Errors"]["newsletter.Prezime"].Single());
            var created = Post("solnoro/api/newsletter/Create", new { Ime = "Ana", Prezime = "Ras", Email = "ana@mail.example" }, Admin);
            var id = (string)created["ID"];

            // ImePrezime joins Ime and Prezime with one space, so Ana and Ras give Ana Ras.
            Assert.Equal("Ana Ras", (string)created["ImePrezime"]);
            var item = Get("solnoro/api/newsletter/Query?Email=ana", Admin)["Items"].Single();
            Assert.Equal("Ana", (string)item["Ime"]);
            Assert.Equal("Ana Ras", (string)item["ImePrezime"]);
            Assert.Equal("Ana Ras", (string)Get("solnoro/api/newsletter/Edit/" + id, Admin)["ImePrezime"]);
            Post("solnoro/api/newsletter/Update", new { ID = id, Ime = "Ana", Prezime = "Rasic", Email = "ana@mail.example" }, Admin);
            Assert.Equal("Rasic", (string)Get("solnoro/api/newsletter/Edit/" + id, Admin)["Prezime"]);

            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/newsletter/Status/" + id, As("ana@mail.example")).StatusCode);
            // Each Status POST switches the subscriber: the first call returns 5 and the second
            // returns 4, so repeated calls alternate between the two values.
            Assert.Equal(5, (int)Post("solnoro/api/newsletter/Status/" + id, null, Admin)["Status"]);
            Assert.Equal(4, (int)Post("solnoro/api/newsletter/Status/" + id, null, Admin)["Status"]);
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/newsletter/Delete/" + id, As("ana@mail.example")).StatusCode);
            Assert.Equal(HttpStatusCode.MethodNotAllowed, Send(HttpMethod.Get, "solnoro/api/newsletter/Delete/" + id, Admin).StatusCode);
            Post("solnoro/api/newsletter/Delete/" + id, null, Admin);
            Assert.Equal(0, (int)Get("solnoro/api/newsletter/Query", Admin)["Count"]);
        }

        [Fact]
        public void Public_sign_up_refuses_the_same_email_twice()
        {
            var signedUp = Post("solnoro/api/newsletterfenmevel/Create", new { Ime = "Bob", Prezime = "Kos", Email = "bob@mail.example" });
            // The second sign-up differs only in the case of the email address, and the test
            // expects it to be refused with users.EmailExist, which leaves one subscriber.
            var again = Post("solnoro/api/newsletterfenmevel/Create", new { Ime = "Bob", Prezime = "Kos", Email = "BOB@mail.example" });

            Assert.Equal(4, (int)signedUp["Status"]);
            Assert.Equal("users.EmailExist", (string)again["Errors"]["model.Email"].Single());
            Assert.Equal(1, (int)Get("solnoro/api/newsletter/Query", Admin)["Count"]);
            // A public sign-up without Prezime is refused the same way as on the admin route.
            Assert.NotNull(Post("solnoro/api/newsletterfenmevel/Create", new { Ime = "Cid", Email = "cid@mail.example" })["Errors"]["newsletter.Prezime"]);
        }

        [Fact]
        public void Contact_message_is_mailed_to_the_site_owner()
        {
            Post("solnoro/api/newsletterfenmevel/SendMessage", new { Ime = "Bob", Title = "Fair", Content = "When is the fair?", Email = "bob@mail.example" });

            var mail = File.ReadAllText(Directory.GetFiles(DataStore.MapPath("~/App_Data/Mail")).Single());
            Assert.Contains("To: master@site.example", mail);
            Assert.Contains("Subject: Fair", mail);
            Assert.Contains("When is the fair?", mail);
        }
    }
}

/*
 * Drives the event API end to end: creating, reading, querying, editing and deleting events,
 * validating dates and titles, listing through the eventfenmevel routes, and inviting single users
 * or labelled teams. The CreateEvent helper makes each event with a POST as Admin and returns the
 * new ID as a string. Later calls put that ID into routes or parse it back to a Guid for the
 * service. Invitations are checked both in the store and in the mail folder read by Mails, so the
 * counts assume each test starts with no mail files.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Solnoro.Cms.Classifications;
using Solnoro.Cms.Classifications.Core;
using Solnoro.Cms.Users.Core;
using Solnoro.Cms.Users.Domain;
using Solnoro.Framework.Data;
using Xunit;

namespace Solnoro.Tests.Modules
{
    public class EventJobsTests : Site
    {
        /// <summary>
        /// Start and end lie two and three days ahead because Create refuses a start date in the
        /// past; the ID is read from the JSON response.
        /// </summary>
        private static string CreateEvent(string title = "Town day")
        {
            return (string)Post("solnoro/api/event/Create", new { Title = title, Summary = "Party", StartsOn = DateTime.Today.AddDays(2), EndsOn = DateTime.Today.AddDays(3), Labels = new string[0] }, Admin)["ID"];
        }

        private static string[] Mails()
        {
            // A missing folder means no mail has been written yet, so an empty array is returned
            // instead of letting Directory.GetFiles throw.
            var folder = DataStore.MapPath("~/App_Data/Mail");
            return Directory.Exists(folder) ? Directory.GetFiles(folder).Select(File.ReadAllText).ToArray() : new string[0];
        }

        [Fact]
        public void Events_are_created_with_an_alias_read_edited_and_deleted()
        {
            var id = CreateEvent("Town day, 2026");

            var created = Get("solnoro/api/event/Get/" + id, Admin);
            Assert.Equal(1, (int)created["Status"]);
            // The expected alias comes from the title: Town day, 2026 is lower-cased, the comma is
            // dropped and the spaces become hyphens, giving town-day-2026.
            Assert.Equal("town-day-2026", Service<Cms.Modules.Events.Core.EventService>().GetById(new Guid(id)).Alias);
            Assert.Equal("Town day, 2026", (string)Get("solnoro/api/event/Query?Title=town", Admin)["Items"].Single()["Title"]);

            Post("solnoro/api/event/Edit", new { Id = id, Title = "Town days", Summary = "Party", StartsOn = DateTime.Today.AddDays(2), EndsOn = DateTime.Today.AddDays(4), Labels = new string[0] }, Admin);
            Assert.Equal("Town days", (string)Get("solnoro/api/event/GetEdit/" + id, Admin)["Title"]);

            // Delete is checked three ways: a signed-in non-admin gets 401, a GET gets 405, and
            // only the admin POST removes the event.
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/event/Delete/" + id, As("ana@mail.example")).StatusCode);
            Assert.Equal(HttpStatusCode.MethodNotAllowed, Send(HttpMethod.Get, "solnoro/api/event/Delete/" + id, Admin).StatusCode);
            Post("solnoro/api/event/Delete/" + id, null, Admin);
            Assert.Equal(0, (int)Get("solnoro/api/event/Query", Admin)["Count"]);
        }

        [Fact]
        public void Create_refuses_bad_dates_and_a_missing_title()
        {
            // A start five days back fails on StartsOn, and an end before a later start fails on
            // EndsOn; the zero count below confirms that none of these calls stored an event.
            var past = Post("solnoro/api/event/Create", new { Title = "Old", Summary = "S", StartsOn = DateTime.Today.AddDays(-5), EndsOn = DateTime.Today.AddDays(1), Labels = new string[0] }, Admin);
            Assert.Equal("events.start_date_invalid", (string)past["errors"]["model.StartsOn"].Single());
            var reversed = Post("solnoro/api/event/Create", new { Title = "Odd", Summary = "S", StartsOn = DateTime.Today.AddDays(5), EndsOn = DateTime.Today.AddDays(1), Labels = new string[0] }, Admin);
            Assert.Equal("events.end_date_invalid", (string)reversed["errors"]["model.EndsOn"].Single());
            Assert.NotNull(Post("solnoro/api/event/Create", new { Summary = "S", StartsOn = DateTime.Today.AddDays(2), EndsOn = DateTime.Today.AddDays(3) }, Admin)["Errors"]["model.Title"]);
            Assert.Equal(0, (int)Get("solnoro/api/event/Query", Admin)["Count"]);
        }

        [Fact]
        public void Cms_lists_current_and_coming_events_only()
        {
            var coming = CreateEvent("Coming");
            // The past event is created with valid future dates and then moved into the past
            // through the service, since the API refuses a past start.
            var past = Service<Cms.Modules.Events.Core.EventService>().GetById(new Guid(CreateEvent("Past")));
            past.StartsOn = DateTime.Today.AddDays(-3);
            past.EndsOn = DateTime.Today.AddDays(-2);
            Service<Cms.Modules.Events.Core.EventService>().Save(past);

            // The public route is called without a user and is expected to list only Coming, not
            // the event that ended two days ago.
            Assert.Equal("Coming", (string)Get("solnoro/api/eventfenmevel/Query")["Items"].Single()["Title"]);
            Assert.Equal(1, (int)Get("solnoro/api/eventfenmevel/Query")["Count"]);
            Assert.Equal("Coming", (string)Get("solnoro/api/eventfenmevel/Get/" + coming)["Title"]);
        }

        [Fact]
        public void Inviting_a_user_saves_the_entry_and_mails_the_invitation()
        {
            var id = CreateEvent();
            var user = new User { UserName = "ana@mail.example" };
            Service<UserService>().Save(user);

            // Inviting an existing user is expected to store the entry as Approved and to write
            // exactly one mail to that user that names the event.
            Post("solnoro/api/event/CreateUser", new { EventID = id, UserID = user.ID }, Admin);

            Assert.Equal("Approved", (string)Get("solnoro/api/event/Get/" + id, Admin)["EventUsers"].Single()["EventSubscriptionStatus"]);
            var mail = Mails().Single();
            Assert.Contains("To: ana@mail.example", mail);
            Assert.Contains("Town day", mail);
        }

        [Fact]
        public void Inviting_a_team_makes_an_entry_and_a_mail_for_every_user_with_the_labels()
        {
            var id = CreateEvent();
            var team = new Label { Name = "Crew", Alias = "crew" };
            Service<LabelService>().Save(team);
            foreach (var name in new[] { "ana@mail.example", "bob@mail.example" })
            {
                var user = new User { UserName = name };
                user.Labels.Add(team);
                Service<UserService>().Save(user);
            }
            // Cid has no Crew label, so the team invite below must leave cid out.
            Service<UserService>().Save(new User { UserName = "cid@mail.example" });

            // Without Labels the team invite is refused with events.required_team, and no entries
            // or mails come from this call.
            Assert.Equal("events.required_team", (string)Post("solnoro/api/event/CreateTeam", new { EventID = id }, Admin)["errors"]["model.Labels"].Single());
            Post("solnoro/api/event/CreateTeam", new { EventID = id, Labels = new[] { team.ID.ToString() } }, Admin);

            var entries = Service<Cms.Modules.Events.Core.EventService>().GetById(new Guid(id)).EventTeams;
            Assert.Equal(new[] { "ana@mail.example", "bob@mail.example" }, entries.Select(x => x.User.UserName).OrderBy(x => x));
            Assert.Equal(2, Mails().Length);

            // The expiry date lies a day before the approval date, and the test expects the entry
            // to end up Declined.
            Post("solnoro/api/event/EditTeam", new { ID = entries[0].ID, ApprovedOn = DateTime.Today, ExpiresOn = DateTime.Today.AddDays(-1), Labels = new[] { "x" } }, Admin);
            Assert.Equal(Cms.Modules.Events.EventSubscriptionStatus.Declined, Service<Cms.Modules.Events.Core.EventTeamService>().GetById(entries[0].ID).EventSubscriptionStatus);
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/event/DeleteTeam/" + entries[0].ID, As("ana@mail.example")).StatusCode);
            Post("solnoro/api/event/DeleteTeam/" + entries[0].ID, null, Admin);
            Assert.Single(Service<Cms.Modules.Events.Core.EventService>().GetById(new Guid(id)).EventTeams);
        }
    }
}

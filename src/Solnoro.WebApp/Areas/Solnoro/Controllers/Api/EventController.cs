/*
 * Exposes event management over Web API: listing and reading events, creating and editing them
 * with date and alias checks, attaching single users or whole label groups to an event, and
 * deleting events or team entries. Each action maps incoming input onto domain objects with
 * AutoMapper, hands them to the injected services to persist, and maps the result back to a view
 * model. Validation failures come back as an errors dictionary keyed by field, inside an HTTP 200
 * response rather than an error status. Adding users or teams also sends each invited user a
 * notification mail after the record is saved.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Controllers.Api
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;
    using global::Solnoro.Cms.Classifications.Core;
    using global::Solnoro.Cms.Core.Exceptions;
    using global::Solnoro.Cms.Modules.Events;
    using global::Solnoro.Cms.Modules.Events.Core;
    using global::Solnoro.Cms.Users.Core;
    using global::Solnoro.Cms.Web.Http;
    using global::Solnoro.WebApp.Areas.Solnoro.Filters;
    using global::Solnoro.WebApp.Areas.Solnoro.Models.Events;
    using AutoMapper;
    using global::Solnoro.WebApp.Areas.Solnoro.Mailers.News;

    /// <summary>
    /// Every action needs an authenticated caller; Delete and DeleteTeam further restrict by role.
    /// </summary>
    [Authorize]
    public class EventController : ApiController
    {
        private readonly EventService _eventService;
        private readonly EventUserService _eventUserService;
        private readonly EventTeamService _eventTeamService;
        private readonly LabelService _labelService;
        private readonly UserService _userService;

        /// <summary>
        /// Services arrive through constructor injection and are only stored.
        /// </summary>
        public EventController(
            EventService eventService,
            EventUserService eventUserService,
            EventTeamService eventTeamService,
            LabelService labelService,
            UserService userService)
        {
            _eventService = eventService;
            _eventUserService = eventUserService;
            _eventTeamService = eventTeamService;
            _labelService = labelService;
            _userService = userService;
        }

        [HttpGet]
        public PageResult<EventListModel> Query([FromUri]EventQueryInput input)
        {
            // The input is mapped onto EventQuery.Default as the destination object; if mapping
            // yields null, Default is used as is.
            var query = Mapper.Map<EventQueryInput, EventQuery>(input, EventQuery.Default) ?? EventQuery.Default;
            // The search result is materialized and events with a null Title are dropped before
            // mapping.
            var newsArticles = _eventService.Search(query).ToList().Where(x => x.Title != null);
            var result = Mapper.Map<IList<Event>, IList<EventListModel>>(newsArticles.ToList());

            // Count is read from query.Paging, not from the filtered list, so events dropped for a
            // null title are not subtracted from it.
            return new PageResult<EventListModel>
            {
                Items = result,
                Count = query.Paging.TotalCount
            };
        }

        [HttpGet]
        public EventModel Get(Guid id)
        {
            var eventItem = _eventService.GetById(id);
            return Mapper.Map<Event, EventModel>(eventItem);
        }

        [HttpPost]
        [ModelValidationFilter]
        public HttpResponseMessage Create(EventCreateInput model)
        {
            // Maps client field paths to message keys; each key is added at most once, which
            // matters because Dictionary.Add throws on a repeated key.
            var errors = new Dictionary<string, string[]>();

            // Start is rejected if it is more than one day before now or later than the end.
            // Example: a start one hour after the end fails here and also fails the next check, so
            // both StartsOn and EndsOn keys are added.
            if (DateTime.Now.AddDays(-1) > model.StartsOn || model.StartsOn > model.EndsOn)
            {
                errors.Add("model.StartsOn", new[] { "events.start_date_invalid" });
            }

            if (model.EndsOn < model.StartsOn)
            {
                errors.Add("model.EndsOn", new[] { "events.end_date_invalid" });
            }

            // Any error stops here with status 200 and nothing saved, so clients must inspect the
            // errors property instead of the status code.
            if (errors.Count > 0)
                return Request.CreateResponse(HttpStatusCode.OK, new { errors = errors });

            var eventItem = new Event();
            Mapper.Map<EventCreateInput, Event>(model, eventItem);
            // Status is forced to Draft after mapping, so the input cannot set it.
            eventItem.Status = global::Solnoro.Cms.Core.Domain.WorkflowStatus.Draft;
            // Labels are rebuilt from the submitted ID strings; null entries are skipped, and a
            // string that is not a GUID makes new Guid throw.
            eventItem.Labels.Clear();

            foreach (var label in model.Labels)
            {
                if (label != null)
                {
                    eventItem.Labels.Add(_labelService.GetById(new Guid(label)));
                }
            }
         
            try
            {
                // The alias source is Alias when it has non-whitespace text, otherwise Title, and
                // it is passed to GenerateAlias.
                eventItem.Alias = this._eventService.GenerateAlias(string.IsNullOrWhiteSpace(model.Alias) ? model.Title : model.Alias);
            }
            catch (AliasException)
            {
                // Reaching here means errors is still empty, so adding model.Alias cannot clash
                // with an earlier key.
                errors.Add("model.Alias", new[] { "utility.InvalidAlias" });
                return Request.CreateResponse(HttpStatusCode.OK, new { errors = errors });
            }

            // Saved only after both the date checks and alias generation succeeded.
            _eventService.Save(eventItem);

            return Request.CreateResponse(HttpStatusCode.OK, Mapper.Map<Event, EventModel>(eventItem));
        }

        [HttpPost]
        [ModelValidationFilter]
        public HttpResponseMessage CreateUser(EventUserInput model)
        {
            // Event and user are loaded to build the notification; the EventUser itself is filled
            // by mapping the input.
            var subscription = _eventService.GetById(model.EventID);
            var user = _userService.GetById(model.UserID);
            EventUser eventUser = null;
            eventUser = new EventUser();
            Mapper.Map<EventUserInput, EventUser>(model, eventUser);
            // Status and invitation flag are set after mapping, so the input cannot override them:
            // a user added here is already approved.
            eventUser.EventSubscriptionStatus = EventSubscriptionStatus.Approved;
            eventUser.IsInvited = true;
            _eventUserService.Save(eventUser);

            // The mail body is built from the event's title, summary and ID, and the mail goes out
            // after the save, so a failure while sending surfaces after the EventUser is already
            // stored.
            var invitation = new CreateNewArticleNotification()
            {
                Email = user.Email.ToString(),
                ArticleUrl = "www.eventsite.example/events/" + subscription.ID,
                Body = "Objavljena je nova najava:" + Environment.NewLine
                         + subscription.Title.ToString() + Environment.NewLine
                         + subscription.Summary.ToString() + Environment.NewLine
                         + "Kompletan pregled objave:" + Environment.NewLine
                         + "http://wwwwww.eventsite.example/astroz/evenye/" + subscription.ID
            };
            var mail = new NewsMailer().CreateNotification(invitation);
            mail.Send();

            // The input model is echoed back, not the saved entity.
            return Request.CreateResponse(HttpStatusCode.OK, model);
        }

        [ModelValidationFilter]
        [HttpPost]
        public HttpResponseMessage CreateTeam(EventTeamInput model)
        {
            var subscription = _eventService.GetById(model.EventID);
            EventTeam eventTeam = null;

            // A null Labels list is the only rejected case; an empty list saves nothing and still
            // returns the model.
            if (model.Labels != null)
            {
                // One EventTeam is created, saved and mailed per user per label. Example: labels A
                // and B with a user in both gives that user two records and two mails.
                foreach (string label in model.Labels)
                {
                    var labela = _labelService.GetById(new Guid(label));
                    var users = _userService.GetByLabel(labela);

                    foreach (var user in users)
                    {
                        // A fresh instance is made for each user; the variable declared outside
                        // the loops only ever holds the latest one.
                        eventTeam = new EventTeam();
                        eventTeam.User = user;
                        eventTeam.Event = subscription;
                        eventTeam.ApprovedOn = model.ApprovedOn;
                        eventTeam.ExpiresOn = model.ExpiresOn;
                        eventTeam.StartsOn = model.StartsOn;
                        eventTeam.ExpiresOn = model.ExpiresOn;                        
                        // Forced to approved and invited, as in CreateUser.
                        eventTeam.EventSubscriptionStatus = EventSubscriptionStatus.Approved;
                        eventTeam.IsInvited = true;
                        _eventTeamService.Save(eventTeam);

                        var invitation = new CreateNewArticleNotification()
                                                {
                                                    Email = eventTeam.User.Email.ToString(),
                                                    ArticleUrl = "www.eventsite.example/astro/events/" + subscription.ID,
                                                    Body = "Objavljena je nova!" + Environment.NewLine
                                                             + subscription.Title.ToString() + Environment.NewLine
                                                             + subscription.Summary.ToString() + Environment.NewLine
                                                             + "Više o najavi na:" + Environment.NewLine
                                                             + "http://wwwwww.eventsite.example/astro/events/" + subscription.ID
                                                };
                        var mail = new NewsMailer().CreateNotification(invitation);
                        mail.Send();
                    }
                }
            }
            else
            {
                return Request.CreateResponse(HttpStatusCode.OK, new { errors = new Dictionary<string, string[]>() { { "model.Labels", new[] { "events.required_team" } } } });
            }

            return Request.CreateResponse(HttpStatusCode.OK, model);
        }

        [HttpGet]
        public EventModel GetEdit(Guid id)
        {
            // Uses the service's editing lookup rather than GetById.
            var eventItem = _eventService.GetByIdForEditing(id);
            return Mapper.Map<Event, EventModel>(eventItem);
        }

        [ModelValidationFilter]
        [HttpPost]
        public HttpResponseMessage Edit(EventEditInput model)
        {
            var errors = new Dictionary<string, string[]>();

            // Same date rules as Create, so saving an event whose start is more than a day in the
            // past is rejected.
            if (DateTime.Now.AddDays(-1) > model.StartsOn || model.StartsOn > model.EndsOn)
            {
                errors.Add("model.StartsOn", new[] { "events.start_date_invalid" });
            }

            if (model.EndsOn < model.StartsOn)
            {
                errors.Add("model.EndsOn", new[] { "events.end_date_invalid" });
            }

            if (errors.Count > 0)
                return Request.CreateResponse(HttpStatusCode.OK, new { errors = errors });

            // The stored event is loaded and the input mapped onto it, so fields the mapping
            // leaves alone keep their stored values.
            var eventItem = _eventService.GetById(model.Id);
            Mapper.Map<EventEditInput, Event>(model, eventItem);

            eventItem.Labels.Clear();

            // Unlike Create, null label entries are not skipped here.
            foreach (string label in model.Labels)
            {
                eventItem.Labels.Add(_labelService.GetById(new Guid(label)));
            }

            // DateTime.Today is midnight, so Live is set only for a start at or before today's
            // midnight; a start at 09:00 today is later than Today and leaves the status as stored
            // or mapped.
            if (eventItem.StartsOn <= DateTime.Today) eventItem.Status = global::Solnoro.Cms.Core.Domain.WorkflowStatus.Live;

            _eventService.Save(eventItem);

            return Request.CreateResponse(HttpStatusCode.OK, Mapper.Map<Event, EventModel>(eventItem));
        }

        [HttpPost]
        [ModelValidationFilter]
        public HttpResponseMessage EditTeam(EventTeamEdit model)
        {
            // Loads the team entry, maps the input onto it and saves; the input model is returned.
            var eventTeam = _eventTeamService.GetById(model.ID);
            Mapper.Map<EventTeamEdit, EventTeam>(model, eventTeam);
            _eventTeamService.Save(eventTeam);

            return Request.CreateResponse(HttpStatusCode.OK, model);
        }

        /// <summary>
        /// Role check applies on top of the class-level Authorize.
        /// </summary>
        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        public HttpResponseMessage Delete(Guid id)
        {
            // Delete takes the entity, so it is loaded by ID first.
            var eventItem = _eventService.GetById(id);
            _eventService.Delete(eventItem);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        public HttpResponseMessage DeleteTeam(Guid id)
        {
            var eventTeam = _eventTeamService.GetById(id);
            _eventTeamService.Delete(eventTeam);
            return Request.CreateResponse(HttpStatusCode.OK);
        }
    }
}

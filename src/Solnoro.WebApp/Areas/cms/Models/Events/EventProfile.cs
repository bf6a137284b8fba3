/*
 * AutoMapper profile for events. Configure, called from the constructor, maps Event to the list
 * and detail models. It also turns EventQueryInput into an EventQuery started from
 * EventQuery.Default, so any query setting the input does not match keeps its default.
 */
namespace Solnoro.WebApp.Areas.cms.Models.Events
{
    using AutoMapper;
    using Cms.Modules.Events;
    using Cms.Modules.Events.Core;
    using Cms.Users.Core;

    public class EventProfile : Profile
    {
        private readonly EventService _eventService;
        private readonly UserService _userService;

        public EventProfile(UserService userService, EventService eventService)
        {
            _userService = userService;
            _eventService = eventService;
            Configure();
        }

        private void Configure()
        {
            CreateMap<Event, EventListModel>();
            CreateMap<Event, EventModel>();

            CreateMap<EventQueryInput, EventQuery>()
                .ConstructUsing(x => EventQuery.Default);
        }
    }
}

/*
 * Serves events to HTTP clients, listing only those that have not ended yet and returning a single
 * event by id. Query maps the input onto the default EventQuery and forces its EndsOnFrom to no
 * earlier than the current time. It then runs the EventService search, drops untitled events and
 * any that ended before a second read of the clock, and maps the rest into a PageResult counted by
 * the query's paging total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using AutoMapper;
using Solnoro.Cms.Modules.Events.Core;
using Solnoro.Cms.Web.Http;
using Solnoro.WebApp.Areas.cms.Filters;
using Solnoro.WebApp.Areas.cms.Models.Events;
using Solnoro.Cms.Classifications.Core;
using System.Net.Http;

namespace Solnoro.WebApp.Areas.cms.Controllers 
{
    public class EventFenmevelController : ApiController
    {
        private readonly EventService _eventService;
        private readonly LabelService _labelService;
        public EventFenmevelController(EventService eventService, LabelService labelService)
        {
            _eventService = eventService;
            _labelService = labelService;
        }
        [HttpGet]
        [Compress]
        public PageResult<Models.Events.EventListModel> Query([FromUri] EventQueryInput input)
        {
            var mappedQuery = AutoMapper.Mapper.Map<EventQueryInput, Cms.Modules.Events.Core.EventQuery>(input, Cms.Modules.Events.Core.EventQuery.Default) ?? Cms.Modules.Events.Core.EventQuery.Default;
            // A missing or past EndsOnFrom becomes now: a request for events ending from yesterday
            // searches from the current moment instead, while a future date is kept.
            if (mappedQuery.EndsOnFrom == null || mappedQuery.EndsOnFrom < DateTime.Now)
                mappedQuery.EndsOnFrom = DateTime.Now;
            var libs = _eventService.Search(mappedQuery);
            var titled = libs.ToList().Where(x => x.Title != null).Where(x => x.EndsOn >= DateTime.Now);
            var items = AutoMapper.Mapper.Map<IList<Cms.Modules.Events.Event>, IList<Models.Events.EventListModel>>(titled.ToList()); 
            return new PageResult<Models.Events.EventListModel>
            {
                Items = items,
                Count = mappedQuery.Paging.TotalCount
            };
        }


        [HttpGet]
        [Compress]
        public Models.Events.EventModel Get(Guid id)
        {
            var eventItem = _eventService.GetById(id);
            return AutoMapper.Mapper.Map<Cms.Modules.Events.Event, Models.Events.EventModel>(eventItem);
        }

    }
}

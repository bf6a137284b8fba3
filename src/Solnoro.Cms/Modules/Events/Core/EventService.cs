/*
 * Reads, searches, saves and deletes events and their user and team entries through three
 * repositories. EventService attaches to each event it returns the entries whose Event points at
 * it, and removes those entries before it removes the event. EventUserService and EventTeamService
 * only pass single entries on to their own repository. The constructors receive the repositories,
 * and every call afterwards goes through them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solnoro.Cms.Core;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Modules.Events.Core
{
    public class EventService
    {
        private readonly Repository<Event> _events;
        private readonly Repository<EventUser> _eventUsers;
        private readonly Repository<EventTeam> _eventTeams;

        public EventService(Repository<Event> events, Repository<EventUser> eventUsers, Repository<EventTeam> eventTeams)
        {
            _events = events;
            _eventUsers = eventUsers;
            _eventTeams = eventTeams;
        }

        public Event GetById(Guid? id)
        {
            // Loads the event and fills its EventUsers and EventTeams; when the repository gives
            // back null, null is returned as it is.
            return WithEntries(_events.GetById(id));
        }

        public Event GetByIdForEditing(Guid id)
        {
            // Goes through GetById, so the event for editing comes with its entries like any other
            // read.
            return GetById(id);
        }

        public IEnumerable<Event> Search(EventQuery query)
        {
            // Each date bound is inclusive and is skipped when null; a query with only
            // StartsOnFrom set, for example, keeps events starting on or after that moment,
            // whatever their end.
            var events = _events.All.Where(x => x.Title.Like(query.Title) && x.Location.Like(query.Location)
                && (query.StartsOnFrom == null || x.StartsOn >= query.StartsOnFrom) && (query.StartsOnTo == null || x.StartsOn <= query.StartsOnTo)
                && (query.EndsOnFrom == null || x.EndsOn >= query.EndsOnFrom) && (query.EndsOnTo == null || x.EndsOn <= query.EndsOnTo));
            // Paging comes before WithEntries, so entries are loaded only for the events on the
            // returned page, with two repository reads per event; ToList makes those loads happen
            // here rather than when the caller enumerates.
            return events.Page(query).Select(WithEntries).ToList();
        }

        public string GenerateAlias(string text)
        {
            return Alias.Generate(text);
        }

        public void Save(Event item)
        {
            _events.Save(item);
        }

        /// <summary>
        /// Deletes an event with its user and team entries.
        /// </summary>
        public void Delete(Event item)
        {
            // Entries go first, so no entry is left whose Event refers to an event no longer in
            // the store.
            foreach (var user in _eventUsers.All.Where(x => x.Event.ID == item.ID))
                _eventUsers.Delete(user);
            foreach (var team in _eventTeams.All.Where(x => x.Event.ID == item.ID))
                _eventTeams.Delete(team);
            _events.Delete(item);
        }

        private Event WithEntries(Event item)
        {
            if (item != null)
            {
                // The lists are replaced, not merged, so entries set on the object before this
                // call are dropped; entries with no Event are skipped.
                item.EventUsers = _eventUsers.All.Where(x => x.Event != null && x.Event.ID == item.ID).ToList();
                item.EventTeams = _eventTeams.All.Where(x => x.Event != null && x.Event.ID == item.ID).ToList();
            }
            return item;
        }
    }

    public class EventUserService
    {
        private readonly Repository<EventUser> _eventUsers;

        public EventUserService(Repository<EventUser> eventUsers)
        {
            _eventUsers = eventUsers;
        }

        public void Save(EventUser eventUser)
        {
            _eventUsers.Save(eventUser);
        }
    }

    public class EventTeamService
    {
        private readonly Repository<EventTeam> _eventTeams;

        public EventTeamService(Repository<EventTeam> eventTeams)
        {
            _eventTeams = eventTeams;
        }

        public EventTeam GetById(Guid? id)
        {
            return _eventTeams.GetById(id);
        }

        public void Save(EventTeam eventTeam)
        {
            _eventTeams.Save(eventTeam);
        }

        public void Delete(EventTeam eventTeam)
        {
            _eventTeams.Delete(eventTeam);
        }
    }
}

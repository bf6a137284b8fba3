/*
 * AutoMapper profile that converts events, event users and event teams between entities and their
 * web input and list models, and turns query input into an EventQuery. The maps that build an
 * EventUser or EventTeam load the linked user and event through the two services while mapping. An
 * after-map step then derives the subscription status from the mapped dates. None of these maps
 * copy Labels, so callers must set them separately.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using AutoMapper;
using Solnoro.Cms.Modules.Events;
using Solnoro.Cms.Modules.Events.Core;
using Solnoro.Cms.Users.Core;
using Solnoro.WebApp.Areas.Solnoro.Models.Classifications;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Events
{
	public class EventProfile : Profile
	{
		/// <summary>
		/// The mapping lambdas read these fields each time a map runs, so every EventUserInput
		/// mapping does one GetById lookup for the user and one for the event.
		/// </summary>
		private readonly EventService _eventService;
		private readonly UserService _userService;

		public EventProfile(UserService userService, EventService eventService)
		{
			this._userService = userService;
			this._eventService = eventService;
		    // Maps are registered once, here; the lambdas capture this instance, so the services
		    // passed in serve every later mapping.
		    Configure();
		}

		/// <summary>
		/// EventEditInput leaves EventUsers, EventTeams and Labels unmapped, so when it is mapped
		/// onto an existing Event those collections keep their current contents.
		/// </summary>
		private void Configure()
		{
			// Read
			CreateMap<Event, EventListModel>();

			CreateMap<Event, EventModel>();

			// Insert 
			CreateMap<EventCreateInput, Event>()
				.ForMember(x => x.Labels, o => o.Ignore())
				;

			// Read
			CreateMap<Event, EventCreateInput>();

			// Update
			CreateMap<EventEditInput, Event>()
				.ForMember(x => x.EventUsers, o => o.Ignore())
				.ForMember(x => x.EventTeams, o => o.Ignore())
				.ForMember(x => x.Labels, o => o.Ignore());

			// Read
			CreateMap<Event, EventEditInput>();

			// Insert
			CreateMap<EventUserInput, EventUser>()
				.ForMember(x => x.User, o => o.MapFrom(x => _userService.GetById(x.UserID)))
				.ForMember(x => x.Event, o => o.MapFrom(x => _eventService.GetById(x.EventID)))
				.ForMember(x => x.Labels, o => o.Ignore())
				.AfterMap(UserStatuses)
				;

			// The entry's UserID comes from the linked user's GuidID, so the value depends on
			// EventUser.User being loaded.
			CreateMap<EventUser, EventUserEntry>().ForMember(x => x.UserID, o => o.MapFrom(x => x.User.GuidID));

			// Update
			CreateMap<EventUserEdit, EventUser>()
				.ForMember(x => x.User, o => o.MapFrom(x => _userService.GetById(x.UserID)))
				.ForMember(x => x.Labels, o => o.Ignore())
				.AfterMap(EditUserStatuses)
				;

			// Insert
			CreateMap<EventTeamInput, EventTeam>()
				.ForMember(x => x.Event, o => o.MapFrom(x => _eventService.GetById(x.EventID)))
				.ForMember(x => x.Labels, o => o.Ignore())
				.AfterMap(TeamStatuses)
				;

			CreateMap<EventTeam, EventTeamEntry>();

			// Update
			CreateMap<EventTeamEdit, EventTeam>()
				.ForMember(x => x.Labels, o => o.Ignore())
				.AfterMap(EditTeamStatuses)
				;

			// The target starts from EventQuery.Default rather than a new instance, so any member
			// the input does not map keeps its default.
			CreateMap<EventQueryInput, EventQuery>()
				.ConstructUsing(x => EventQuery.Default);
		}

		/// <summary>
		/// The checks run in order and each later match overwrites an earlier one: expiry beats
		/// approval and suspension, and a future start beats approval. A null ExpiresOn makes the
		/// &lt;= test false, so it counts as not expired, while an ExpiresOn equal to today counts
		/// as expired. For example, ApprovedOn set, StartsOn tomorrow, no suspension and no expiry
		/// gives Approved, then Pending. If no rule matches, the status stays as mapped.
		/// </summary>
		protected void TeamStatuses(EventTeamInput model, EventTeam team)
		{
			// Approved and pending only
			if (team.ApprovedOn != null && team.SuspendedOn == null && !(team.ExpiresOn <= DateTime.Today))
				team.EventSubscriptionStatus = EventSubscriptionStatus.Approved;
			// Suspended 
			if (team.SuspendedOn != null && !(team.ExpiresOn <= DateTime.Today))
				team.EventSubscriptionStatus = EventSubscriptionStatus.Suspended;
			// Expired
			if (team.ExpiresOn <= DateTime.Today)
				team.EventSubscriptionStatus = EventSubscriptionStatus.Declined;

			// Pending
			if (team.StartsOn > DateTime.Today && team.SuspendedOn == null && !(team.ExpiresOn <= DateTime.Today))
				team.EventSubscriptionStatus = EventSubscriptionStatus.Pending;
		}	
		/// <summary>
		/// Same rules as TeamStatuses, run after an EventTeamEdit is mapped onto the team.
		/// </summary>
		protected void EditTeamStatuses(EventTeamEdit model, EventTeam team)
		{
			// Approved and pending only
			if (team.ApprovedOn != null && team.SuspendedOn == null && !(team.ExpiresOn <= DateTime.Today))
				team.EventSubscriptionStatus = EventSubscriptionStatus.Approved;
			// Suspended 
			if (team.SuspendedOn != null && !(team.ExpiresOn <= DateTime.Today))
				team.EventSubscriptionStatus = EventSubscriptionStatus.Suspended;
			// Expired
			if (team.ExpiresOn <= DateTime.Today)
				team.EventSubscriptionStatus = EventSubscriptionStatus.Declined;

			// Pending
			if (team.StartsOn > DateTime.Today && team.SuspendedOn == null && !(team.ExpiresOn <= DateTime.Today))
				team.EventSubscriptionStatus = EventSubscriptionStatus.Pending;
		}

		/// <summary>
		/// Same rules as TeamStatuses, applied to an EventUser built from EventUserInput.
		/// </summary>
		protected void UserStatuses(EventUserInput model, EventUser user)
		{
			// Approved and pending only
			if (user.ApprovedOn != null && user.SuspendedOn == null && !(user.ExpiresOn <= DateTime.Today))
				user.EventSubscriptionStatus = EventSubscriptionStatus.Approved;
			// Suspended 
			if (user.SuspendedOn != null && !(user.ExpiresOn <= DateTime.Today))
				user.EventSubscriptionStatus = EventSubscriptionStatus.Suspended;
			// Expired
			if (user.ExpiresOn <= DateTime.Today)
				user.EventSubscriptionStatus = EventSubscriptionStatus.Declined;

			// Pending
			if (user.StartsOn > DateTime.Today && user.SuspendedOn == null && !(user.ExpiresOn <= DateTime.Today))
				user.EventSubscriptionStatus = EventSubscriptionStatus.Pending;
		}
		/// <summary>
		/// Same rules again, run after an EventUserEdit is mapped onto the user.
		/// </summary>
		protected void EditUserStatuses(EventUserEdit model, EventUser user)
		{
			// Approved and pending only
			if (user.ApprovedOn != null && user.SuspendedOn == null && !(user.ExpiresOn <= DateTime.Today))
				user.EventSubscriptionStatus = EventSubscriptionStatus.Approved;
			// Suspended 
			if (user.SuspendedOn != null && !(user.ExpiresOn <= DateTime.Today))
				user.EventSubscriptionStatus = EventSubscriptionStatus.Suspended;
			// Expired
			if (user.ExpiresOn <= DateTime.Today)
				user.EventSubscriptionStatus = EventSubscriptionStatus.Declined;
			// Pending
			if (user.StartsOn > DateTime.Today && user.SuspendedOn == null && !(user.ExpiresOn <= DateTime.Today))
				user.EventSubscriptionStatus = EventSubscriptionStatus.Pending;
		}
	}
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Solnoro.Cms.Classifications;
using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Users.Domain;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Modules.Events
{
    public enum EventSubscriptionStatus
    {
        Pending,
        Approved,
        Suspended,
        Declined
    }

    public class Event : Entity
    {
        public Event()
        {
            Status = WorkflowStatus.Draft;
            Labels = new List<Label>();
            EventUsers = new List<EventUser>();
            EventTeams = new List<EventTeam>();
        }

        public string Title { get; set; }

        public string Alias { get; set; }

        public string Summary { get; set; }

        public string Content { get; set; }

        public string ExternalLink { get; set; }

        public string Location { get; set; }

        public bool AllDayEvent { get; set; }

        public string CreatedBy { get; set; }

        public DateTime StartsOn { get; set; }

        public DateTime EndsOn { get; set; }

        public WorkflowStatus Status { get; set; }

        public IList<Label> Labels { get; set; }

        /// <summary>
        /// Gets or sets the users invited to the event; the service fills it from the store.
        /// </summary>
        [JsonIgnore]
        public IList<EventUser> EventUsers { get; set; }

        /// <summary>
        /// Gets or sets the team entries of the event; the service fills it from the store.
        /// </summary>
        [JsonIgnore]
        public IList<EventTeam> EventTeams { get; set; }
    }

    /// <summary>
    /// What an invitation to an event holds, for one user or for one of a team.
    /// </summary>
    public abstract class EventEntry : Entity
    {
        protected EventEntry()
        {
            Labels = new List<Label>();
        }

        public Event Event { get; set; }

        public User User { get; set; }

        public EventSubscriptionStatus EventSubscriptionStatus { get; set; }

        public bool IsInvited { get; set; }

        public DateTime? ApprovedOn { get; set; }

        public DateTime? SuspendedOn { get; set; }

        public IList<Label> Labels { get; set; }
    }

    /// <summary>
    /// A user invited to an event.
    /// </summary>
    public class EventUser : EventEntry
    {
        public DateTime StartsOn { get; set; }

        public DateTime ExpiresOn { get; set; }
    }

    /// <summary>
    /// A user invited to an event as one of a team, the users of a label.
    /// </summary>
    public class EventTeam : EventEntry
    {
        public DateTime? StartsOn { get; set; }

        public DateTime? ExpiresOn { get; set; }
    }
}

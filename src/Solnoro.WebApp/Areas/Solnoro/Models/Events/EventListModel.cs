/*
 * Summarises an event for lists, with its status, labels and attending users, plus a count derived
 * from those users.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Events {
    using System;
    using System.Collections.Generic;
    using Classifications;
    using Cms.Core.Domain;

    public class EventListModel {
        /// <summary>
        /// Both lists start empty, so Labels and EventUsers are never null unless they are
        /// reassigned.
        /// </summary>
        private IList<LabelSimpleListModel> _labels = new List<LabelSimpleListModel>();
        private IList<EventUserEntry> _users = new List<EventUserEntry>();
        
        public Guid ID { get; set; }
        public bool AllDayEvent { get; set; }
        public string Title { get; set; }
        public string Summary { get; set; }
        public string ExternalLink { get; set; }
        public String Location { get; set; }
        public String CreatedBy { get; set; }
        public DateTime StartsOn { get; set; }
        public DateTime EndsOn { get; set; }
        public WorkflowStatus Status { get; set; }
        public IList<LabelSimpleListModel> Labels {
            get { return _labels; }
            set { _labels = value; }
        }
        public IList<EventUserEntry> EventUsers {
            get { return _users; }
            set { _users = value; }
        }
        /// <summary>
        /// Recomputed on each read from EventUsers: three entries give 3, and a null EventUsers
        /// throws.
        /// </summary>
        public int UserCount {
            get { return EventUsers.Count; }
        }
    }
}

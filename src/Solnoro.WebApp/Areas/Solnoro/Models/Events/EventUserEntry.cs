/*
 * Read model for one user's subscription to an event. It carries the approval, suspension, start
 * and expiry dates, the invitation flag, the status text, the user name and the labels attached to
 * the entry.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Solnoro.WebApp.Areas.Solnoro.Models.Classifications;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Events
{
	public class EventUserEntry
	{
		public Guid Id { get; set; }
		public Guid UserID { get; set; }
		public DateTime? ApprovedOn { get; set; }
		public DateTime? SuspendedOn { get; set; }
		public DateTime? StartsOn { get; set; }
		public DateTime? ExpiresOn { get; set; }
		public bool IsInvited { get; set; }
		public string EventSubscriptionStatus { get; set; }
		public string UserUserName { get; set; }

		/// <summary>
		/// Starts as an empty list, so Labels can be iterated without a null check unless the
		/// setter replaces it.
		/// </summary>
		private IList<LabelSimpleListModel> _labels = new List<LabelSimpleListModel>();
		public IList<LabelSimpleListModel> Labels { get { return _labels; } set { _labels = value; } }
	}
}

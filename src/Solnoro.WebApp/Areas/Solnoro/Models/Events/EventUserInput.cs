/*
 * Incoming data for creating or changing a user's entry on an event: the event and user ids, the
 * four dates, the invitation flag, and labels as plain strings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Solnoro.WebApp.Areas.Solnoro.Models.Events;
using System.Runtime.Serialization;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Events
{
	public class EventUserInput
	{
		public Guid? EventID { get; set; }
		/// <summary>
		/// Nullable despite being marked required, so a missing id binds as null rather than
		/// Guid.Empty.
		/// </summary>
		[DataMember(IsRequired = true)]
		public Guid? UserID { get; set; } 
		public DateTime? ApprovedOn { get; set; }
		public DateTime? SuspendedOn { get; set; }
		public DateTime? StartsOn { get; set; }
		public DateTime? ExpiresOn { get; set; }

		[DataMember(IsRequired = true)]
		public bool IsInvited { get; set; }
		
		public string[] Labels { get; set; }
	}
}

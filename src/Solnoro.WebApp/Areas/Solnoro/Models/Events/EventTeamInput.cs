/*
 * Incoming data for creating or changing a team's entry on an event: the event and RadnikID, the
 * four dates, the invitation flag, and labels as plain strings rather than label models.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Solnoro.WebApp.Areas.Solnoro.Models.Events;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Events
{
	public class EventTeamInput
	{
		public Guid? EventID { get; set; }
		/// <summary>
		/// Marked required for serialization; the Guid stays nullable, so an absent value binds as
		/// null instead of Guid.Empty.
		/// </summary>
		[DataMember(IsRequired=true)]
		public Guid? RadnikID { get; set; }
		public DateTime? ApprovedOn { get; set; }
		public DateTime? SuspendedOn { get; set; }
		public DateTime? StartsOn { get; set; }
		public DateTime? ExpiresOn { get; set; }
		[DataMember(IsRequired = true)]
		public bool IsInvited { get; set; }
		public string[] Labels { get; set; }
	}
}

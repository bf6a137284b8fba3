/*
 * Edit form for a user's entry on an event, with the same dates and invitation flag as the input
 * model; here Labels is validated as required.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Web;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Events
{
	public class EventUserEdit
	{
		public Guid? ID { get; set; }
		[DataMember(IsRequired=true)]
		public Guid? UserID { get; set; }
		public DateTime? ApprovedOn { get; set; }
		public DateTime? SuspendedOn { get; set; }
		public DateTime? StartsOn { get; set; }
		public DateTime? ExpiresOn { get; set; }
		[DataMember(IsRequired = true)]
		public bool IsInvited { get; set; }
		/// <summary>
		/// A null Labels array fails with the events.required_team key, but an empty array passes,
		/// since Required only checks arrays for null.
		/// </summary>
		[Required(ErrorMessage="events.required_team")]
		public string[] Labels { get; set; }
	}
}

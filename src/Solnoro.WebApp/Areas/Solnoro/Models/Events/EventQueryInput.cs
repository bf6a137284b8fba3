/*
 * Filter input for event searches, adding title, location and date-range criteria to the
 * classification query fields.
 */
using System;
using System.Web;
using Solnoro.Cms.Modules.Events;
using Solnoro.WebApp.Areas.Solnoro.Models.Classifications;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Events
{
	public class EventQueryInput : ClassificationQueryInput
	{
		/// <summary>
		/// The date bounds start at the full DateTime range, so an unset filter matches every date
		/// rather than being null.
		/// </summary>
		public EventQueryInput()
		{
			StartsOnFrom = DateTime.MinValue;
			StartsOnTo = DateTime.MaxValue;
			EndsOnFrom = DateTime.MinValue;
			EndsOnTo = DateTime.MaxValue;
		}

		public string Title { get; set; }
		public string Location { get; set; }
		public DateTime? StartsOnFrom { get; set; }
		public DateTime? StartsOnTo { get; set; }
		public DateTime? EndsOnFrom { get; set; }
		public DateTime? EndsOnTo { get; set; }

	}
}

/*
 * Row shape for content lists: the id, the title and the owning page's id.
 */
using System;

namespace Solnoro.WebApp.Areas.Solnoro.Models.GenericContents
{
	public class ContentListModel
	{
		public Guid ID { get; set; }

		public string Title { get; set; }

		public Guid PageID { get; set; }
	}
}

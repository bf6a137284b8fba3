/*
 * Detail view of a content item. Unlike the input models, its PageID is nullable, and
 * ContentProfile fills it from Page.ID.
 */
using System;

namespace Solnoro.WebApp.Areas.Solnoro.Models.GenericContents
{
	public class ContentModel
	{
		public Guid ID { get; set; }

		public string Title { get; set; }

		public string Content { get; set; }

		public Guid? PageID { get; set; }
	}
}

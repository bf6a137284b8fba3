/*
 * Filters for listing content by title and page id, added to the workflow query options it
 * inherits.
 */
using System;
using Solnoro.WebApp.Areas.Solnoro.Models.Query;
using Solnoro.Cms.GenericContent.Core;

namespace Solnoro.WebApp.Areas.Solnoro.Models.GenericContents
{
	public class ContentQueryInput : WorkflowQueryInput
	{
		public string Title { get; set; }

		public Guid PageID { get; set; }
	}
}

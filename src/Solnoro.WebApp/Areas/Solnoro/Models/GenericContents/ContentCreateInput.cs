/*
 * Form data for creating a content item on a page. A missing or blank title or content fails
 * validation with its message key.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Solnoro.WebApp.Areas.Solnoro.Models.GenericContents
{
	public class ContentCreateInput
	{
		[Required(ErrorMessage="contents.required_title")]
		public string Title { get; set; }

		[Required(ErrorMessage="contents.required_content")]
		public string Content { get; set; }

		public Guid PageID { get; set; }

	}
}

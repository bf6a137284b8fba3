/*
 * Form data for editing the library type with the given ID; only Title is required, and it reports
 * the odjeljenja.required_title key.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Solnoro.WebApp.Areas.Solnoro.Models.GLibraries
{
	public class LibraryTypeEditModel
	{
		public Guid ID { get; set; }

		[Required(ErrorMessage="odjeljenja.required_title")]
		public string Title { get; set; }

		public string Alias { get; set; }
	}
}

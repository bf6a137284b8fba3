/*
 * Form data for creating a library type, holding a title and an alias without validation.
 */
using System.ComponentModel.DataAnnotations;
using Solnoro.WebApp.Areas.Solnoro.Models;

namespace Solnoro.WebApp.Areas.Solnoro.Models.GLibraries
{
	public class LibraryTypeCreateModel
	{
		public string Title { get; set; }

		public string Alias { get; set; }
	}
}

/*
 * List row for a library type. GLibraryProfile fills it from LibraryType, and it adds the
 * publication time to the detail fields.
 */
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.GLibraries
{
    public class LibraryTypeListModel
    {
        public Guid ID { get; set; }

        public string Title { get; set; }

        public string Alias { get; set; }

        public DateTime PublishedOn { get; set; }
    }
}

/*
 * Detail shape of a library type, which GLibraryProfile maps from LibraryType. Alias is virtual,
 * so subclasses may override it.
 */
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.GLibraries
{
    public class LibraryTypeModel
    {
        public Guid ID { get; set; }

        public string Title { get; set; }

        public virtual string Alias { get; set; }
    }
}

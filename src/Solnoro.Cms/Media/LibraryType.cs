using System;
using Solnoro.Cms.Users.Domain;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Media
{
    /// <summary>
    /// A kind of library that documents are grouped by.
    /// </summary>
    public class LibraryType : Entity
    {
        public LibraryType()
        {
            PublishedOn = DateTime.Now;
        }

        public string Title { get; set; }

        public string Alias { get; set; }

        public User Owner { get; set; }

        public DateTime PublishedOn { get; set; }
    }
}

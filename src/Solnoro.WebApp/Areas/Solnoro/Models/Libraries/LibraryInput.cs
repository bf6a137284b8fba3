/*
 * Input shapes for creating and editing libraries and for organizing members. The create form
 * leaves ArDatum nullable, while the edit form requires it and also carries ID and Content.
 * Radnici arrives as a string array, which LibraryProfile joins into one comma-separated value.
 */
using System;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Libraries
{
    public class LibraryCreateInput
    {
        public string Title { get; set; }
        public string Type { get; set; }
        public Guid? OdjelID { get; set; }
        public Guid? LibraryTypeID { get; set; }
        /// <summary>
        /// A null array stays null on the Library entity rather than becoming an empty string.
        /// </summary>
        public string[] Radnici { get; set; }
        public int Status { get; set; } 
        public DateTime? ArDatum { get; set; }

    }

    public class LibraryEditInput
    {
        public Guid ID { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public Guid? OdjelID { get; set; }
        public Guid? LibraryTypeID { get; set; }
        public string[] Radnici { get; set; }
        public int Status { get; set; } 
        public DateTime ArDatum { get; set; }

    }

    public class OrganizeInput
    {

        public Guid[] Members { get; set; }
    }
}

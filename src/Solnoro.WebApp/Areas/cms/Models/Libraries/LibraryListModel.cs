/*
 * List row for a media library, holding its content, an optional OdjelID and LibraryTypeID, its
 * workflow status and its creation time.
 */
using Solnoro.Cms.Core.Domain;
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Libraries
{
    public class LibraryListModel
    {
        public Guid ID { get; set; }

        public String Title { get; set; }

        public String Content { get; set; }

        public Guid? OdjelID { get; set; }
        public Guid? LibraryTypeID { get; set; }

        /// <summary>
        /// LibraryProfile fills this by splitting a comma-separated string, so "a,b" gives two
        /// entries.
        /// </summary>
        public String[] Radnici { get; set; }

        public WorkflowStatus Status { get; set; }
        public DateTime CreatedOn { get; set; }
    }
}

/*
 * List row for generic content, carrying the owning page's ID that ContentProfile flattens from
 * Page.ID.
 */
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.GenericContents
{
    public class ContentListModel
    {
        public Guid ID { get; set; }
        public String Title { get; set; }
        public Guid PageID { get; set; }
    }
}

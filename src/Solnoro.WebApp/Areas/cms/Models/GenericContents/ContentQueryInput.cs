/*
 * Content filter made of the workflow query fields plus a title and a page. PageID is a
 * non-nullable Guid, so an unset value arrives as Guid.Empty.
 */
using Solnoro.WebApp.Areas.cms.Models.Query;
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.GenericContents
{
    public class ContentQueryInput : WorkflowQueryInput
    {
        public String Title { get; set; }
        public Guid PageID { get; set; }
        
    }
}

/*
 * Image filter built on the plain QueryInput rather than WorkflowQueryInput, with an optional
 * library.
 */
using Solnoro.WebApp.Areas.cms.Models.Query;
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Images
{
    public class ImageQueryInput : Query.QueryInput
    {
        public Guid? LibraryID { get; set; }
    }
}

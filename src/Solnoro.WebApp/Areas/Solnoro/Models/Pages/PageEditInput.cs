/*
 * Carries the form values for editing an existing page, identified by ID. PageProfile fills it
 * from a Page, taking Status from Status.Value, and maps it back onto a Page.
 */
using Solnoro.WebApp.Areas.Solnoro.Filters;
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Pages
{
    public sealed class PageEditInput
    {
        public Guid ID { get; set; }
        [Required(ErrorMessage = "pages.required_title")]
        public string Title { get; set; }
        [Required(ErrorMessage = "pages.required_alias")]
        public string Alias { get; set; }
        public int Status { get; set; }
        public string PageType { get; set; }
        public Guid? ParentID { get; set; }
        public bool Navigable { get; set; }
        public bool RequireSSL { get; set; }
        public bool AllowAnonymous { get; set; }
        [DataType(DataType.Url)]
        [Url(ErrorMessage = "pages.invalid_external")]
        [RequiredIf("PageType", "External", "pages.require_external")]
        public string ExternalUrl { get; set; }
        /// <summary>
        /// The condition refers to PageType by a string name, so renaming that property means
        /// changing this argument too; "InternalRedirect" has to match the text PageType holds.
        /// </summary>
        [RequiredIf("PageType", "InternalRedirect", "pages.require_internal")]
        public Guid? InternalRedirectID { get; set; }
        public int Ordinal { get; set; }
    }
}

/*
 * Newsletter subscriber list row with separate and combined name fields, an email and a workflow
 * status.
 */
using Solnoro.Cms.Core.Domain;
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Newsletters
{
    public class NewsletterListModel
    {
        public Guid ID { get; set; }

        public string Ime { get; set; }

        public string Prezime { get; set; }


        /// <summary>
        /// Held separately from Ime and Prezime; nothing here derives it from them.
        /// </summary>
        public string ImePrezime { get; set; }

        public String Email { get; set; }

        public WorkflowStatus Status { get; set; }
    }
}

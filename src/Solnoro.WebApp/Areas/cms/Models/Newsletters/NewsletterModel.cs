/*
 * View model of one newsletter subscriber, with its status held as a plain int.
 */
using System;
using Solnoro.WebApp.Areas.Solnoro.Models;

namespace Solnoro.WebApp.Areas.cms.Models.Newsletters
{
    public class NewsletterModel
    {
        public Guid ID { get; set; }

        public string Ime { get; set; }

        public string Prezime { get; set; }

        /// <summary>
        /// Joins Ime and Prezime with one space, and a null part becomes empty, so Ime "A" with no
        /// Prezime gives "A ".
        /// </summary>
        public virtual string ImePrezime { get { return string.Format("{0} {1}", Ime, Prezime); } }

        public string Email { get; set; }

        public int Status { get; set; }
    }
}

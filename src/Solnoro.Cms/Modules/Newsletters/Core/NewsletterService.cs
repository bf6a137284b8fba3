/*
 * NewsletterQuery carries the Ime, Prezime and Email filters on top of its base paging.
 * NewsletterService reads, searches, saves and deletes subscribers through one repository, and
 * finds every subscription of an e-mail address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solnoro.Cms.Modules.Newsletters.Domain;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Modules.Newsletters.Core
{
    public class NewsletterQuery : Query
    {
        public static NewsletterQuery Default
        {
            get { return new NewsletterQuery(); }
        }

        public string Ime { get; set; }

        public string Prezime { get; set; }

        public string Email { get; set; }
    }

    public class NewsletterService
    {
        private readonly Repository<Newsletter> _newsletters;

        public NewsletterService(Repository<Newsletter> newsletters)
        {
            _newsletters = newsletters;
        }

        public Newsletter GetById(Guid id)
        {
            return _newsletters.GetById(id);
        }

        public IEnumerable<Newsletter> Search(NewsletterQuery query)
        {
            // A subscriber must pass all three Like filters at once to be kept, and the matches
            // are then paged by the same query.
            return _newsletters.All.Where(x => x.Ime.Like(query.Ime) && x.Prezime.Like(query.Prezime) && x.Email.Like(query.Email)).Page(query);
        }

        /// <summary>
        /// Gets the subscriptions of an e-mail address, in any case.
        /// </summary>
        public IEnumerable<Newsletter> GetNewsletterByEmail(string email)
        {
            // Returns every subscription with that address, not just one, so an address saved
            // twice gives two results; ToList runs the query before returning.
            return _newsletters.All.Where(x => string.Equals(x.Email, email, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        public void Save(Newsletter newsletter)
        {
            _newsletters.Save(newsletter);
        }

        public void Delete(Newsletter newsletter)
        {
            _newsletters.Delete(newsletter);
        }
    }
}

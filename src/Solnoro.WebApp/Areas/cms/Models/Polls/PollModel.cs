/*
 * Poll detail model, which PollProfile fills from Poll.
 */
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Polls
{
    public class PollModel
    {

        public Guid ID { get; set; }
        public string Title { get; set; }
        public string Alias { get; set; }
        public string Summary { get; set; }
        /// <summary>
        /// PublishedOn is non-nullable here, unlike in PollListModel, so it always holds a date,
        /// while ExpiresOn may be empty.
        /// </summary>
        public DateTime PublishedOn { get; set; }
        public DateTime? ExpiresOn { get; set; }
    }
}

/*
 * List row for one recorded vote, holding the domain PollAnswer entity itself plus ip and user
 * strings.
 */
using System;
using System.Web;
using Solnoro.Cms.Modules.Polls.Domain;

namespace Solnoro.WebApp.Areas.cms.Models.Polls
{
    public class PollAnswerVoteListModel
    {
        public Guid ID { get; set; }
        public PollAnswer Answer { get; set; }
        public string ip { get; set; }
        public string user { get; set; }
    }
}

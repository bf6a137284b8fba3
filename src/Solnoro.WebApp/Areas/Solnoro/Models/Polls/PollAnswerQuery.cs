/*
 * Answer search input that adds a Title filter to TrackableQueryInput's fields.
 */
using Solnoro.WebApp.Areas.Solnoro.Models.Query;


namespace Solnoro.WebApp.Areas.Solnoro.Models.Polls {
    public class PollAnswerQuery : TrackableQueryInput {
        public string Title { get; set; }
    }

}

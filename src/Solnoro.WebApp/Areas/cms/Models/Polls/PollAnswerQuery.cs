/*
 * Query input for filtering poll answers by title, on top of what TrackableQueryInput already
 * carries.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;
using Solnoro.WebApp.Areas.Solnoro.Models.Query;

namespace Solnoro.WebApp.Areas.cms.Models.Polls
{
    public  class PollAnswerQuery : TrackableQueryInput
    {
        [Display(Name = "Title:")]
        public string Title { get; set; }
    }
}

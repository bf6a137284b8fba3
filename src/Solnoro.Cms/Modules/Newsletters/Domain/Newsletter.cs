using Solnoro.Cms.Core.Domain;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Modules.Newsletters.Domain
{
    /// <summary>
    /// A subscriber of the newsletter.
    /// </summary>
    public class Newsletter : Entity
    {
        public string Ime { get; set; }

        public string Prezime { get; set; }

        public string ImePrezime
        {
            get { return string.Format("{0} {1}", Ime, Prezime); }
        }

        public string Email { get; set; }

        public WorkflowStatus Status { get; set; }
    }

    /// <summary>
    /// The subscribers' statuses, which are workflow statuses.
    /// </summary>
    public static class NewsletterStatus
    {
        public static readonly WorkflowStatus Active = WorkflowStatus.Aktivan;
    }
}

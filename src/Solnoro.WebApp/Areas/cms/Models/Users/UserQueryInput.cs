/*
 * Holds the filter values posted by a cms user search, on top of the shared workflow query fields;
 * UserProfile maps it onto a UserQuery built from its default.
 */
using Solnoro.WebApp.Areas.cms.Models.Query;

namespace Solnoro.WebApp.Areas.cms.Models.Users
{
    public class UserQueryInput : WorkflowQueryInput
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string FullName { get; set; }

        public string Email { get; set; }

        public string Locked { get; set; }

        public bool Deactived { get; set; }

        public string[] Roles { get; set; }

        public string LabelAlias { get; set; }
    }
}

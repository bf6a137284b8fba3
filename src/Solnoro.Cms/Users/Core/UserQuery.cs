/*
 * Filters for user searches. Locked is text that UserService parses as a boolean, so an unparsable
 * value means no locked filter, and Roles matches users who hold any listed role.
 */
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Users.Core
{
    public class UserQuery : Query
    {
        public static UserQuery Default
        {
            get { return new UserQuery(); }
        }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string FullName { get; set; }

        public string Email { get; set; }

        public string Locked { get; set; }

        public string[] Roles { get; set; }

        public string LabelAlias { get; set; }
    }
}

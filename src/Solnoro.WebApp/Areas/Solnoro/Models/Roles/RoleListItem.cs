/*
 * One row of a role listing, holding the role name and a user count.
 */
using System.Web.Security;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Roles
{
    public class RoleListItem
    {
        public string Role { get; set; }

        public int Users { get; set; }
    }
}

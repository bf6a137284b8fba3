/*
 * Carries one role name submitted from a role form.
 */
using System.Web.Security;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Roles
{
    public class RoleInputModel
    {
        public string Role { get; set; }
    }
}

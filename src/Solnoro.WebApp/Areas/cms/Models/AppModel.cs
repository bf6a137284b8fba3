/*
 * Holds the current user for views in the cms area.
 */
using System.Web;
using Solnoro.WebApp.Areas.cms.Models.Users;

namespace Solnoro.WebApp.Areas.cms.Models
{
    public class AppModel
    {
        public UserModel User { get; set; }

    }
}

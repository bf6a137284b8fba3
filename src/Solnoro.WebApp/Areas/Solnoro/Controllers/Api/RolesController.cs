/*
 * Returns every role from the configured ASP.NET role provider together with the number of users
 * in it, as one list with status 200.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Security;
using AutoMapper;
using Solnoro.WebApp.Areas.Solnoro.Models.Roles;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers.Api
{
    public class RolesController : ApiController
    {
        [HttpGet]
        public HttpResponseMessage Index()
        {
            var roles = Roles.GetAllRoles().Select(role => new RoleListItem
            {
                Role = role,
                Users = Roles.GetUsersInRole(role).Length
            }).ToList();

            return Request.CreateResponse(HttpStatusCode.OK, roles);
        }
    }
}

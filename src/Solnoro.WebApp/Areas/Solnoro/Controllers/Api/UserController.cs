/*
 * Serves administrator-only Web API endpoints for user accounts: the signed-in user, paged user
 * search, single-user fetches, the general user settings and the membership role list. Each action
 * reads through UserService or the Roles API and converts results with AutoMapper's static Mapper,
 * so the maps it uses must be configured before requests arrive.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using Solnoro.Cms.Classifications.Core;
using Solnoro.Cms.Users;
using Solnoro.Cms.Users.Core;
using Solnoro.Cms.Users.Domain;
using Solnoro.Cms.Web.Http;
using Solnoro.WebApp.Areas.Solnoro.Models.Users;
using System.Linq;
using System.Web.Security;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers.Api
{
    /// <summary>
    /// A caller in either role passes, and every action in the controller inherits this check.
    /// </summary>
    [Authorize(Roles = "Administrator,Administrators")]
    public class UserController : ApiController
    {
        private readonly LabelService _labelService;
        private readonly UserService _userService;

        public UserController(UserService userService, LabelService labelService)
        {
            _userService = userService;
            _labelService = labelService;
        }

        [HttpGet]
        public HttpResponseMessage Current()
        {
            var user = _userService.Get(User.Identity.Name);
            var model = Mapper.Map<User, UserModel>(user);

            return Request.CreateResponse<UserModel>(HttpStatusCode.OK, model);
        }

        [HttpGet]
        public PageResult<UserListModel> Query([FromUri]UserQueryInput input)
        {
            // If the mapping yields null, UserQuery.Default is used instead so Search never
            // receives null.
            var query = Mapper.Map<UserQueryInput, UserQuery>(input) ?? UserQuery.Default;

            var users = _userService.Search(query);
            var model = Mapper.Map<IList<User>, IList<UserListModel>>(users.ToList());

            // Count comes from the query's paging, read after Search has run, not from the number
            // of items in this page.
            return new PageResult<UserListModel> { Items = model, Count = query.Paging.TotalCount };
        }

        [HttpGet]
        public UserModel Get(Guid id)
        {
            var user = _userService.GetById(id);
            return Mapper.Map<User, UserModel>(user);
        }

        [HttpGet]
        public UserModel GetEdit(Guid id)
        {
            var user = _userService.GetByIdForEditing(id);
            return Mapper.Map<User, UserModel>(user);
        }

        #region Settings

        [HttpGet]
        public HttpResponseMessage Settings()
        {
            var options = _userService.Settings.General;
            var model = Mapper.Map<UserSettings.GeneralSection, UserSettingsModel>(options);

            return Request.CreateResponse<UserSettingsModel>(HttpStatusCode.OK, model);
        }

        [HttpPost]
        public HttpResponseMessage Settings(UserSettingsInput model)
        {
            var options = _userService.Settings.General;
            // Copies the posted values onto the live General section in place; Save persists the
            // settings, and the response is mapped from that same updated section.
            Mapper.Map(model, options);

            _userService.Settings.Save();

            var updatedModel = Mapper.Map<UserSettings.GeneralSection, UserSettingsModel>(options);
            return Request.CreateResponse<UserSettingsModel>(HttpStatusCode.OK, updatedModel);
        }

        #endregion

        #region Lookups

        /// <summary>
        /// Has no verb attribute, so Web API's naming convention treats the Get prefix as HTTP GET.
        /// Each role name is sent as both Key and Value.
        /// </summary>
        public HttpResponseMessage GetRoles()
        {
            var roles = Roles.GetAllRoles().Select(x => new { Key = x, Value = x });
            return Request.CreateResponse(HttpStatusCode.OK, roles);
        }

        #endregion
    }
}

/*
 * Finds, searches and saves users through one repository, and reads the user settings. Get matches
 * user names ignoring case, and Current resolves the thread's signed-in identity through Get.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Solnoro.Cms.Classifications;
using Solnoro.Cms.Users.Domain;
using Solnoro.Framework.Configuration;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Users.Core
{
    public class UserService
    {
        private readonly Repository<User> _users;

        public UserService(Repository<User> users)
        {
            _users = users;
        }

        public Domain.UserSettings Settings
        {
            // Each read loads the settings anew through Settings.Load; nothing is kept here.
            get { return Framework.Configuration.Settings.Load<Domain.UserSettings>(); }
        }

        public User Get(string userName)
        {
            return _users.All.FirstOrDefault(x => string.Equals(x.UserName, userName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Gets the signed-in user.
        /// </summary>
        public User Current()
        {
            return Get(Thread.CurrentPrincipal.Identity.Name);
        }

        public User GetById(Guid? id)
        {
            return _users.GetById(id);
        }

        public User GetByIdForEditing(Guid id)
        {
            return _users.GetById(id);
        }

        public IEnumerable<User> GetByLabel(Label label)
        {
            // Matches on label ID, not on the label object, so any Label carrying the right ID
            // works.
            return _users.All.Where(x => x.Labels.Any(l => l.ID == label.ID)).ToList();
        }

        public IEnumerable<User> Search(UserQuery query)
        {
            bool locked;
            // Parsed once, before the query: "true" keeps only locked users, "false" only unlocked
            // ones, and null or any other text leaves lockedFilter false, so lock state is
            // ignored.
            var lockedFilter = bool.TryParse(query.Locked, out locked);
            // A user's Roles, such as "admin,editor", is split on commas and matches when it
            // shares any entry with query.Roles; a null Roles is treated as empty, and a null or
            // empty query.Roles skips the test.
            var users = _users.All.Where(x => x.FirstName.Like(query.FirstName) && x.LastName.Like(query.LastName)
                && x.FullName.Like(query.FullName) && x.Email.Like(query.Email)
                && (!lockedFilter || x.Locked == locked)
                && (query.Roles == null || query.Roles.Length == 0 || (x.Roles ?? "").Split(',').Intersect(query.Roles).Any())
                && (string.IsNullOrEmpty(query.LabelAlias) || x.Labels.Any(l => l.Alias == query.LabelAlias)));
            return users.Page(query);
        }

        public void Save(User user)
        {
            _users.Save(user);
        }
    }
}

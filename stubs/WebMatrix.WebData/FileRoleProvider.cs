// Stand-in for the role provider of WebMatrix.WebData: registered in Web.config as the default provider,
// it keeps the roles in App_Data/accounts.json.
using System;
using System.Collections.Generic;
using System.Configuration.Provider;
using System.Linq;
using System.Web.Security;

namespace WebMatrix.WebData
{
    public class FileRoleProvider : RoleProvider
    {
        public override void CreateRole(string roleName)
        {
            AccountStore.Use(store =>
            {
                if (store.Roles.ContainsKey(roleName))
                    throw new ProviderException("The role '" + roleName + "' already exists.");
                store.Roles[roleName] = new List<string>();
                return 0;
            });
        }

        public override bool RoleExists(string roleName)
        {
            return AccountStore.Use(store => store.Roles.ContainsKey(roleName));
        }

        public override string[] GetAllRoles()
        {
            return AccountStore.Use(store => store.Roles.Keys.ToArray());
        }

        public override string[] GetUsersInRole(string roleName)
        {
            return AccountStore.Use(store => store.UsersIn(roleName));
        }

        public override bool IsUserInRole(string username, string roleName)
        {
            return AccountStore.Use(store => store.UsersIn(roleName).Contains(username, StringComparer.OrdinalIgnoreCase));
        }

        public override string[] GetRolesForUser(string username)
        {
            return AccountStore.Use(store => store.Roles.Where(x => x.Value.Contains(username, StringComparer.OrdinalIgnoreCase)).Select(x => x.Key).ToArray());
        }

        /// <summary>
        /// Names already in a role are skipped and names are not checked as users, whereas
        /// SqlRoleProvider throws ProviderException in both cases.
        /// </summary>
        public override void AddUsersToRoles(string[] usernames, string[] roleNames)
        {
            AccountStore.Use(store =>
            {
                foreach (var role in roleNames)
                {
                    if (!store.Roles.ContainsKey(role))
                        throw new ProviderException("The role '" + role + "' does not exist.");
                    store.Roles[role].AddRange(usernames.Except(store.Roles[role], StringComparer.OrdinalIgnoreCase));
                }
                return 0;
            });
        }

        public override void RemoveUsersFromRoles(string[] usernames, string[] roleNames)
        {
            AccountStore.Use(store =>
            {
                foreach (var role in roleNames.Where(store.Roles.ContainsKey))
                    store.Roles[role].RemoveAll(x => usernames.Contains(x, StringComparer.OrdinalIgnoreCase));
                return 0;
            });
        }

        /// <summary>
        /// throwOnPopulatedRole is ignored and a role with members is removed anyway, whereas the
        /// RoleProvider contract is to throw and keep it.
        /// </summary>
        public override bool DeleteRole(string roleName, bool throwOnPopulatedRole)
        {
            return AccountStore.Use(store => store.Roles.Remove(roleName));
        }

        public override string[] FindUsersInRole(string roleName, string usernameToMatch)
        {
            return GetUsersInRole(roleName).Where(x => x.IndexOf(usernameToMatch, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
        }

        public override string ApplicationName { get; set; }
    }
}

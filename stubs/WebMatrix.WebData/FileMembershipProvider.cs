// Stand-in for the membership provider of WebMatrix.WebData: registered in Web.config as the default provider,
// it keeps the accounts in App_Data/accounts.json.
using System;
using System.Linq;
using System.Web.Security;

namespace WebMatrix.WebData
{
    public class FileMembershipProvider : MembershipProvider
    {
        /// <summary>
        /// Only a duplicate name gives a status other than Success: the password is not checked
        /// against MinRequiredPasswordLength, and e-mail, question and approval are not stored,
        /// unlike SqlMembershipProvider.
        /// </summary>
        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status)
        {
            status = AccountStore.Use(store =>
            {
                if (store.Passwords.ContainsKey(username))
                    return MembershipCreateStatus.DuplicateUserName;
                store.Passwords[username] = AccountStore.Hash(password);
                return MembershipCreateStatus.Success;
            });
            return status == MembershipCreateStatus.Success ? GetUser(username, false) : null;
        }

        public override bool ValidateUser(string username, string password)
        {
            return AccountStore.Use(store =>
            {
                string hash;
                return username != null && password != null && store.Passwords.TryGetValue(username, out hash) && AccountStore.Verify(password, hash);
            });
        }

        public override MembershipUser GetUser(string username, bool userIsOnline)
        {
            var exists = AccountStore.Use(store => username != null && store.Passwords.ContainsKey(username));
            return exists ? ToMembershipUser(username) : null;
        }

        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords)
        {
            var names = AccountStore.Use(store => store.Passwords.Keys.OrderBy(x => x).ToList());
            totalRecords = names.Count;
            var users = new MembershipUserCollection();
            foreach (var name in names.Skip(pageIndex * pageSize).Take(pageSize))
                users.Add(ToMembershipUser(name));
            return users;
        }

        /// <summary>
        /// deleteAllRelatedData is ignored and the name is always taken out of every role, whereas
        /// SqlMembershipProvider does that only when it is true.
        /// </summary>
        public override bool DeleteUser(string username, bool deleteAllRelatedData)
        {
            return AccountStore.Use(store =>
            {
                foreach (var role in store.Roles.Values)
                    role.RemoveAll(x => string.Equals(x, username, StringComparison.OrdinalIgnoreCase));
                return store.Passwords.Remove(username);
            });
        }

        private MembershipUser ToMembershipUser(string username)
        {
            return new MembershipUser(Name, username, username, username, null, null, true, false,
                DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue);
        }

        public override bool EnablePasswordRetrieval { get { return false; } }
        public override bool EnablePasswordReset { get { return false; } }
        public override bool RequiresQuestionAndAnswer { get { return false; } }
        public override string ApplicationName { get; set; }
        public override int MaxInvalidPasswordAttempts { get { return int.MaxValue; } }
        public override int PasswordAttemptWindow { get { return 0; } }
        public override bool RequiresUniqueEmail { get { return false; } }
        public override MembershipPasswordFormat PasswordFormat { get { return MembershipPasswordFormat.Hashed; } }
        public override int MinRequiredPasswordLength { get { return 1; } }
        public override int MinRequiredNonAlphanumericCharacters { get { return 0; } }
        public override string PasswordStrengthRegularExpression { get { return null; } }

        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer) { throw new NotSupportedException(); }
        public override string GetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override bool ChangePassword(string username, string oldPassword, string newPassword) { throw new NotSupportedException(); }
        public override string ResetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override void UpdateUser(MembershipUser user) { throw new NotSupportedException(); }
        public override bool UnlockUser(string userName) { throw new NotSupportedException(); }
        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline) { return GetUser(providerUserKey as string, userIsOnline); }
        public override string GetUserNameByEmail(string email) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override int GetNumberOfUsersOnline() { throw new NotSupportedException(); }
    }
}

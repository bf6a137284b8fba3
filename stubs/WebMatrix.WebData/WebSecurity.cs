// Stand-in for WebMatrix.WebData.WebSecurity (ASP.NET Web Pages 2), which no registry serves: accounts go
// through the membership provider registered in Web.config, sign-in through forms authentication.
using System.Web.Security;

namespace WebMatrix.WebData
{
    public static class WebSecurity
    {
        /// <summary>
        /// Nothing to connect here: the accounts are kept by the membership provider.
        /// </summary>
        public static void InitializeDatabaseConnection(string connectionStringName, string userTableName, string userIdColumn, string userNameColumn, bool autoCreateTables)
        {
        }

        public static void CreateAccount(string userName, string password)
        {
            Membership.CreateUser(userName, password);
        }

        /// <summary>
        /// Signs the user in when the password is right; the cookie outlives the browser session when asked to.
        /// </summary>
        public static bool Login(string userName, string password, bool persistCookie)
        {
            if (!Membership.ValidateUser(userName, password))
                return false;
            FormsAuthentication.SetAuthCookie(userName, persistCookie);
            return true;
        }
    }
}

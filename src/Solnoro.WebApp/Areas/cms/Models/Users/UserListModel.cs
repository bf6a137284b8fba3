/*
 * List row for a user account, holding identifiers, an optional avatar, user name, email, name
 * parts, a lock flag and the creation time.
 */
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Users
{
    public class UserListModel
    {
        public Guid ID { get; set; }
        public Guid? AvatarID { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// FullName is a separate settable property and is not computed from FirstName and LastName
        /// in this class.
        /// </summary>
        public string FullName { get; set; }
        public bool Locked { get; set; }
        public DateTime CreatedOn { get; set; }
    }
}

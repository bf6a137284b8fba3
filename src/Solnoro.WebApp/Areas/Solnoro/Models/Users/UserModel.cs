/*
 * Detail view of one user, including a nullable avatar ID and the user's role and label arrays.
 */
using System;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Users
{
    public class UserModel
    {
        public Guid ID { get; set; }
        public Guid? AvatarID { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string FullName { get; set; }
        public string[] Roles { get; set; }
        public string[] Labels { get; set; }
    }
}

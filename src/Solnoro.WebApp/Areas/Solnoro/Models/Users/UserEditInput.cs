/*
 * Edit form for an existing user, identified by ID. It carries no password fields, and UserName,
 * FullName and Labels have no validation attributes.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Users
{
    public class UserEditInput
    {
        public Guid ID { get; set; }
        public string UserName { get; set; }
        [DataType(DataType.EmailAddress)]
        [EmailAddress(ErrorMessage = "users.EmailRequire")]
        [Required(ErrorMessage = "users.EmailRequire")]
        public string Email { get; set; }
        [Required(ErrorMessage = "users.FirstNameRequire")]
        public string FirstName { get; set; }
        [Required(ErrorMessage = "users.LastNameRequire")]
        public string LastName { get; set; }
        public string FullName { get; set; }
        /// <summary>
        /// Required only fails on a null array, so an empty role list still validates.
        /// </summary>
        [Required(ErrorMessage = "users.RolesRequire")]
        public string[] Roles { get; set; }
        public string[] Labels { get; set; }
    }
}

/*
 * New-user form validated through data annotations. Email must be present and pass the
 * EmailAddress check, and first name, last name and password are Required. Labels is optional.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Solnoro.WebApp.Areas.Solnoro.Models.Classifications;
using Solnoro.WebApp.Areas.Solnoro.Filters;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Users
{
    public class UserCreateInput
    {
        private IList<LabelListModel> _labels = new List<LabelListModel>();
        [DataType(DataType.EmailAddress)]
        [EmailAddress(ErrorMessage = "users.EmailRequire")]
        [Required(ErrorMessage = "users.EmailRequire")]
        public string Email { get; set; }
        
        [Required(ErrorMessage = "users.FirstNameRequire")]
        public string FirstName { get; set; }

        [Required(ErrorMessage = "users.LastNameRequire")]
        public string LastName { get; set; }

        [Required(ErrorMessage = "users.PassRequired")]
        public string Password { get; set; }

        /// <summary>
        /// Has no Required attribute and is checked only by Equal against Password, with the
        /// users.passNotEqual message.
        /// </summary>
        [Equal("Password", "users.passNotEqual")]
        public string ConfirmPassword { get; set; }

        public string[] Labels { get; set; }

        /// <summary>
        /// RequiredAttribute rejects null here, but an empty array still passes, so a form with
        /// zero roles is not rejected by this attribute.
        /// </summary>
        [Required(ErrorMessage = "users.RolesRequire")]
        public string[] Roles { get; set; }

    }
}

/*
 * Password change form for the user identified by ID. The current and new passwords are both
 * Required, and each failure reports its own ErrorMessage identifier.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Solnoro.WebApp.Areas.Solnoro.Filters;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Users
{
    public class ChangePasswordInput
    {
        public Guid ID { get; set; }
        [Required(ErrorMessage = "users.currentPassRequired")]
        public string CurrentPass { get; set; }

        [Required(ErrorMessage = "users.newPassRequired")]
        public string NewPass { get; set; }

        /// <summary>
        /// Carries no Required attribute, so this value is checked only by the Equal attribute
        /// against NewPass.
        /// </summary>
        [Equal("NewPass", "users.passNotEqual")]
        public string ConfirmNewPass { get; set; }
    }
}

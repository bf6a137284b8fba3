/*
 * Holds the email for a forgot-password request; validation rejects a missing value.
 */
using System.ComponentModel.DataAnnotations;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Account
{
    public class ForgotPasswordModel
    {
        [Display(Name="Email")]
        [Required]
        public string Email { get; set; }
    }


}

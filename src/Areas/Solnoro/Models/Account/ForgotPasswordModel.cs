using System.ComponentModel.DataAnnotations;
using Solnoro.Framework.Mvc.Attributes;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Account
{
    public class ForgotPasswordModel
    {
        [Display(Name="Email")]
        [Required]
        public string Email { get; set; }
    }


}

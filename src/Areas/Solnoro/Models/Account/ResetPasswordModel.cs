using System.ComponentModel.DataAnnotations;
using Solnoro.Framework.Mvc.Attributes;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Account
{
    public class ResetPasswordModel
    {
        [Required]
        public string Token { get; set; }

        [Required]
        public string Password { get; set; }
    }
}

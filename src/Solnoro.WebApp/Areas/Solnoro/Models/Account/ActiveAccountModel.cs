/*
 * Carries the token that an account activation request must supply.
 */
using System.ComponentModel.DataAnnotations;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Account
{
    public class ActiveAccountModel
    {
        [Required]
        public string Token { get; set; }
    }
}

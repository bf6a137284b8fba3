using System.ComponentModel.DataAnnotations;
using Solnoro.Framework.Mvc.Attributes;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Account
{
    public class ActiveAccountModel
    {
        [Required]
        public string Token { get; set; }
    }
}

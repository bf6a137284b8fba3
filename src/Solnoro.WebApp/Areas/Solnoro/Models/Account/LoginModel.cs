using System.ComponentModel.DataAnnotations;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Account
{
    /// <summary>
    /// Represents a model of login page of Solnoro CMS.
    /// </summary>
    public class LoginModel
    {
        /// <summary>
        /// Gets or sets email of user.
        /// </summary>

        [Display(Name = "Email")]
        [Required]
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets password of user.
        /// </summary>
        [Required]
        [DataType(DataType.Password)]
        [Display(Name = "Password")]
        public string Password { get; set; }
        
        /// <summary>
        /// Gets or sets remember me setting.
        /// </summary>
        [Display(Name = "Remember me?")]
        public bool RememberMe { get; set; }
    }
}

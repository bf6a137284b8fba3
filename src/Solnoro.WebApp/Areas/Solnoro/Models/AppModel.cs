using Solnoro.WebApp.Areas.Solnoro.Models.Users;

namespace Solnoro.WebApp.Areas.Solnoro.Models
{
    /// <summary>
    /// Represents a solnoro's application model.
    /// </summary>
    public class AppModel
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the user; null until assigned, having no default.
        /// </summary>
        public UserModel User { get; set; }

        #endregion
    }
}

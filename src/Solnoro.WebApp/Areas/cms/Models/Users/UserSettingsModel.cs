/*
 * Shows the page size that UserProfile maps from GeneralSection.
 */
namespace Solnoro.WebApp.Areas.cms.Models.Users
{
    public class UserSettingsModel
    {
        public int PageSize { get; set; }
    }
}

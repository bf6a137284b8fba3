/*
 * User settings whose General section starts with a page size of 10; GeneralSection here is the
 * nested class, not the one in Users.Core.UserSettings.
 */
using Solnoro.Framework.Configuration;

namespace Solnoro.Cms.Users.Domain
{
    public class UserSettings : Settings
    {
        public UserSettings()
        {
            General = new GeneralSection { PageSize = 10 };
        }

        public GeneralSection General { get; set; }

        public class GeneralSection
        {
            public int PageSize { get; set; }
        }
    }
}

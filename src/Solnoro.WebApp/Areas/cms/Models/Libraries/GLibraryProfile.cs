/*
 * AutoMapper profile for library types. It converts a LibraryTypeQueryInput into a
 * LibraryTypeQuery and maps LibraryType entities to the list and detail models.
 */
using Solnoro.Cms.Media;
using Solnoro.WebApp.Areas.cms.Models.GLibraries;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Libraries
{
    public class GLibraryProfile : AutoMapper.Profile
    {
        public GLibraryProfile()
        {
            // Built from LibraryTypeQuery.Default, so only the members present on the input
            // change.
            CreateMap<LibraryTypeQueryInput, global::Solnoro.Cms.Modules.Media.Core.LibraryTypeQuery>()
                .ConstructUsing(x => global::Solnoro.Cms.Modules.Media.Core.LibraryTypeQuery.Default);

            CreateMap<LibraryType, LibraryTypeListModel>();
            CreateMap<LibraryType, LibraryTypeModel>();
        }
    }
}

/*
 * Registers AutoMapper maps for library types. Query input is mapped onto
 * LibraryTypeQuery.Default, and each LibraryType entity is mapped to the list and detail models by
 * property name.
 */
using AutoMapper;
using Solnoro.Cms.Modules.Media.Core;
using Solnoro.WebApp.Areas.Solnoro.Models.GLibraries;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Libraries
{
	public class GLibraryProfile : Profile
	{
		public GLibraryProfile()
		{
			CreateMap<LibraryTypeQueryInput, LibraryTypeQuery>()
			.ConstructUsing(x => LibraryTypeQuery.Default);

			CreateMap<global::Solnoro.Cms.Media.LibraryType, LibraryTypeListModel>();

			CreateMap<global::Solnoro.Cms.Media.LibraryType, LibraryTypeModel>();
		}
	}
}

using AutoMapper;
using Solnoro.Cms.Modules.Media.Core;
using Solnoro.WebApp.Areas.Solnoro.Models.GLibraries;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Libraries
{
	public class GLibraryProfile : Profile
	{
		protected override void Configure()
		{
			Mapper.CreateMap<LibraryTypeQueryInput, LibraryTypeQuery>()
			.ConstructUsing(x => LibraryTypeQuery.Default);

			Mapper.CreateMap<global::Solnoro.Cms.Media.LibraryType, LibraryTypeListModel>();

			Mapper.CreateMap<global::Solnoro.Cms.Media.LibraryType, LibraryTypeModel>();
		}
	}
}

using Solnoro.Cms.Media;
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Libraries
{
    public class LibraryProfile : AutoMapper.Profile
    {
        protected override void Configure()
        {
            AutoMapper.Mapper.CreateMap<Library, LibraryListModel>();
            AutoMapper.Mapper.CreateMap<Library, LibraryModel>();

            AutoMapper.Mapper.CreateMap<Library, LibraryModel>()
                .ForMember(x => x.Radnici, x => x.MapFrom(x1 => x1.Radnici.Split(',')));
        }
    }
}

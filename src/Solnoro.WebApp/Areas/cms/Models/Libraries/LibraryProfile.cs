/*
 * Maps Library entities to the library list and detail models, turning the comma-separated Radnici
 * string into an array.
 */
using Solnoro.Cms.Media;
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Libraries
{
    public class LibraryProfile : AutoMapper.Profile
    {
        public LibraryProfile()
        {
            // String.Split keeps surrounding spaces, so "a, b" becomes "a" and " b", and an empty
            // string becomes one empty entry.
            CreateMap<Library, LibraryListModel>()
                .ForMember(x => x.Radnici, x => x.MapFrom(x1 => x1.Radnici.Split(',')));
            CreateMap<Library, LibraryModel>();

            CreateMap<Library, LibraryModel>()
                .ForMember(x => x.Radnici, x => x.MapFrom(x1 => x1.Radnici.Split(',')));
        }
    }
}

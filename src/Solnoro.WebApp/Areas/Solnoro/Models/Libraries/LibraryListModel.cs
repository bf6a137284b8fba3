/*
 * Read models for libraries, plus the AutoMapper profile that converts between Library entities
 * and the web input and output shapes. Every map keeps default name matching except for Radnici.
 * The entity stores Radnici as one comma-separated string, while models and inputs hold it as an
 * array.
 */
using System;
using AutoMapper;
using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Media;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Libraries
{
    public class LibraryListModel
    {
        public Guid ID { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public Guid? OdjelID { get; set; }
        public Guid? LibraryTypeID { get; set; }
        public string[] Radnici { get; set; }
        public WorkflowStatus Status { get; set; }
        public DateTime CreatedOn { get; set; }
    }
    public class LibraryModel:LibraryListModel
    {
        
            

    }


    public class LibraryProfile : Profile
    {
        public LibraryProfile()
        {
            // Split(',') turns "a,b" into ["a","b"]; an empty string yields a one-element array
            // holding an empty string.
            CreateMap<Library, LibraryListModel>().ForMember(x => x.Radnici,
                o => o.MapFrom(x => x.Radnici.Split(',')));
            // ["a","b"] is stored as "a,b"; a null array maps to null instead of an empty string.
            CreateMap<LibraryCreateInput, Library>().ForMember(x => x.Radnici,
                o => o.MapFrom(x => x.Radnici == null ? null : string.Join(",", x.Radnici)));
            CreateMap<LibraryEditInput, Library>().ForMember(x => x.Radnici,
                o => o.MapFrom(x => x.Radnici == null ? null : string.Join(",", x.Radnici)));
            
            // LibraryModel adds no members, so this map repeats the base model's Radnici split.
            CreateMap<Library, LibraryModel>().ForMember(x => x.Radnici,
                o => o.MapFrom(x => x.Radnici.Split(',')));
        }
    }
}

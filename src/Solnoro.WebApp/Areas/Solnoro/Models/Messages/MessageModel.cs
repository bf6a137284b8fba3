using System.Web;
using AutoMapper;
using Solnoro.Cms.Messages.Domain;
using Solnoro.Framework;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Messages
{
    public class MessageModel
    {
    }

    public class MessageProfile : Profile
    {
        public MessageProfile()
        {
            CreateMap<Message, MessageModel>();
        }
    }
}

/*
 * Message view model and its AutoMapper profile, which maps Message entities to MessageModel
 * purely by matching property names.
 */
using System;
using System.Web;
using AutoMapper;
using Solnoro.Cms.Messages.Domain;
using Solnoro.Framework;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Messages
{
    public class MessageModel
    {
        public Guid ID { get; set; }
        public string Sender { get; set; }
        public string Content { get; set; }
        public DateTime SentOn { get; set; }
        public Guid? ReferentID { get; set; }
    }

    public class MessageProfile : Profile
    {
        public MessageProfile()
        {
            CreateMap<Message, MessageModel>();
        }
    }
}

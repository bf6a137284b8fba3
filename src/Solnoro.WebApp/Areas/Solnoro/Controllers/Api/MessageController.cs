/*
 * Returns the messages of one conversation as seen by the signed-in user. The conversation is
 * loaded by id, and the caller's member entry is found from User.Identity.Name. MessageService
 * then selects the messages for that member, with includePrevious and referentId passed through
 * unchanged, and the result is mapped to MessageModel and sent with status 200.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using Solnoro.Cms.Messages.Domain;
using Solnoro.Cms.Messages.Services;
using Solnoro.Cms.Web.Http;
using Solnoro.WebApp.Areas.Solnoro.Filters;
using Solnoro.WebApp.Areas.Solnoro.Models.Messages;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers.Api
{
    public class MessageController : ApiController
    {
        private readonly ConversationService _conversationService;
        private readonly MessageService _messageService;

        public MessageController(ConversationService conversationService, MessageService messageService)
        {
            _conversationService = conversationService;
            _messageService = messageService;
        }

        /// <summary>
        /// includePrevious is false when the request omits it, and referentId may be null.
        /// </summary>
        public HttpResponseMessage Get(Guid conversationId, Guid? referentId, bool includePrevious = false)
        {
            var conversation = _conversationService.GetById(conversationId);
            var member = conversation.GetMember(User.Identity.Name);

            var messages = _messageService.GetMemberMessages(conversation, member, includePrevious, referentId);

            var result = Mapper.Map<IList<Message>, IList<MessageModel>>(messages);
            return Request.CreateResponse(HttpStatusCode.OK, result);
        }
    }
}

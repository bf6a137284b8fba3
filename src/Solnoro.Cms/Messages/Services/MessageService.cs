using System;
using System.Collections.Generic;
using System.Linq;
using Solnoro.Cms.Messages.Domain;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Messages.Services
{
    public class ConversationService
    {
        private readonly Repository<Conversation> _conversations;

        public ConversationService(Repository<Conversation> conversations)
        {
            _conversations = conversations;
        }

        public Conversation GetById(Guid id)
        {
            return _conversations.GetById(id);
        }

        public void Save(Conversation conversation)
        {
            _conversations.Save(conversation);
        }
    }

    public class MessageService
    {
        private readonly Repository<Message> _messages;

        public MessageService(Repository<Message> messages)
        {
            _messages = messages;
        }

        /// <summary>
        /// Gets the messages of a conversation that a member sees, oldest first: those sent since the member
        /// joined (or all, with includePrevious), about the referent when one is given. None for a non-member.
        /// </summary>
        public IList<Message> GetMemberMessages(Conversation conversation, ConversationMember member, bool includePrevious, Guid? referentId)
        {
            if (member == null)
                return new List<Message>();
            return _messages.All.Where(x => x.Conversation.ID == conversation.ID
                    && (includePrevious || x.SentOn >= member.JoinedOn)
                    && (referentId == null || x.ReferentID == referentId))
                .OrderBy(x => x.SentOn).ToList();
        }

        public void Save(Message message)
        {
            _messages.Save(message);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Messages.Domain
{
    /// <summary>
    /// A conversation between members, who see the messages sent in it since they joined.
    /// </summary>
    public class Conversation : Entity
    {
        public Conversation()
        {
            Members = new List<ConversationMember>();
        }

        public string Subject { get; set; }

        public IList<ConversationMember> Members { get; set; }

        public ConversationMember GetMember(string userName)
        {
            return Members.FirstOrDefault(x => string.Equals(x.UserName, userName, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class ConversationMember
    {
        public string UserName { get; set; }

        public DateTime JoinedOn { get; set; }
    }

    public class Message : Entity
    {
        public Message()
        {
            SentOn = DateTime.Now;
        }

        public Conversation Conversation { get; set; }

        public string Sender { get; set; }

        public string Content { get; set; }

        public DateTime SentOn { get; set; }

        /// <summary>
        /// Gets or sets the ID of what the message is about, if anything.
        /// </summary>
        public Guid? ReferentID { get; set; }
    }
}

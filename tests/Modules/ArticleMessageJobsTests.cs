/*
 * Checks two read paths against the store: the article list widget action and the message API.
 * Each test saves its data through the Site base class's services. It then reads the data back,
 * either through a controller action or through an HTTP GET made as a given user. The assertions
 * therefore depend on the store holding only what the test itself saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Solnoro.Cms.Messages.Domain;
using Solnoro.Cms.Messages.Services;
using Solnoro.Cms.Modules.Articles;
using Solnoro.Cms.Modules.Articles.Core;
using Solnoro.WebApp.Areas.Solnoro.Models.Articles;
using Solnoro.WebApp.Controllers;
using Xunit;

namespace Solnoro.Tests.Modules
{
    public class ArticleMessageJobsTests : Site
    {
        [Fact]
        public void Article_list_shows_the_articles_in_the_store_newest_first()
        {
            // The two articles are saved oldest first and are two days apart, so the order check
            // below passes only if the list sorts by PublishedOn descending rather than by save
            // order.
            Service<ArticleService>().Save(new Article { Title = "Old news", Author = "Ana", PublishedOn = DateTime.Today.AddDays(-2) });
            Service<ArticleService>().Save(new Article { Title = "Fresh news", Author = "Bob", PublishedOn = DateTime.Today });

            var result = (ViewResult)Controller<ArticleController>().List(new WebApp.Models.Article.ArticleListWidgetContext { PageSize = 5 });

            var articles = (IList<ArticleListModel>)result.Model;
            Assert.Equal(new[] { "Fresh news", "Old news" }, articles.Select(x => x.Title));
            Assert.Equal("Bob", articles[0].Author);
        }

        [Fact]
        public void Message_get_returns_the_members_messages_of_the_conversation()
        {
            var referent = Guid.NewGuid();
            var conversation = new Conversation { Subject = "Fair" };
            // Ana joined an hour ago, so the message sent two hours ago predates her membership
            // and the test expects her not to see it.
            conversation.Members.Add(new ConversationMember { UserName = "ana@mail.example", JoinedOn = DateTime.Now.AddHours(-1) });
            Service<ConversationService>().Save(conversation);
            var messages = Service<MessageService>();
            messages.Save(new Message { Conversation = conversation, Sender = "bob@mail.example", Content = "Before Ana came", SentOn = DateTime.Now.AddHours(-2) });
            messages.Save(new Message { Conversation = conversation, Sender = "bob@mail.example", Content = "Hi", ReferentID = referent });
            messages.Save(new Message { Conversation = conversation, Sender = "ana@mail.example", Content = "Other topic" });
            var other = new Conversation();
            Service<ConversationService>().Save(other);
            messages.Save(new Message { Conversation = other, Sender = "ana@mail.example", Content = "Elsewhere" });

            // An empty referentId asks for the whole conversation. The test expects two messages,
            // Hi and Other topic, because the earlier message predates Ana's joining and Elsewhere
            // belongs to another conversation.
            var all = Get("solnoro/api/message/Get?conversationId=" + conversation.ID + "&referentId=", As("ana@mail.example"));
            var aboutReferent = Get("solnoro/api/message/Get?conversationId=" + conversation.ID + "&referentId=" + referent, As("ana@mail.example"));
            // Cid is not a member of the conversation, so the same query made as cid is expected
            // to return nothing.
            var stranger = Get("solnoro/api/message/Get?conversationId=" + conversation.ID + "&referentId=", As("cid@mail.example"));

            Assert.Equal(2, all.Count());
            Assert.Equal("bob@mail.example", (string)aboutReferent.Single()["Sender"]);
            Assert.Equal("Hi", (string)aboutReferent.Single()["Content"]);
            Assert.Equal(referent, (Guid)aboutReferent.Single()["ReferentID"]);
            Assert.Empty(stranger);
        }
    }
}

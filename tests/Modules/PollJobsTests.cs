/*
 * Covers the poll API: polls with aliases built from their titles, their questions and answers,
 * voting by IP, and the public pollfenmevel routes. The CreatePoll, CreateQuestion and
 * CreateAnswer helpers post as Admin and chain by ID, so an answer needs a question and a question
 * needs a poll. Results come back as JSON tokens that are read by name and cast. IDs stay strings
 * so they can go straight into routes and query strings.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Solnoro.Tests.Modules
{
    public class PollJobsTests : Site
    {
        private static string CreatePoll(string title = "Best town 2026")
        {
            return (string)Post("solnoro/api/poll/Create", new { Title = title, Summary = "Vote", ExpiresOn = DateTime.Today.AddMonths(1) }, Admin)["ID"];
        }

        private static string CreateQuestion(string poll)
        {
            return (string)Post("solnoro/api/poll/CreateQuestion", new { Title = "Which town?", PollID = poll }, Admin)["ID"];
        }

        private static string CreateAnswer(string question, string title)
        {
            return (string)Post("solnoro/api/poll/CreateAnswer", new { Title = title, QuestionID = question, Color = "red" }, Admin)["ID"];
        }

        [Fact]
        public void Polls_are_created_with_an_alias_from_the_title_edited_into_draft_without_questions_switched_and_deleted()
        {
            // To build the alias, diacritics are folded and punctuation is dropped: Đakovica
            // becomes dakovica and Čačak becomes cacak. The colon, comma and exclamation mark
            // vanish, and spaces become hyphens.
            var id = CreatePoll("Najbolji grad: Đakovica, Čačak 2026!");
            Assert.Equal("najbolji-grad-dakovica-cacak-2026", (string)Get("solnoro/api/poll/Get/" + id, Admin)["Alias"]);

            // The explicit Alias Best City is normalised the same way to best-city, and the test
            // expects Status 1 for a poll edited while it has no questions.
            Post("solnoro/api/poll/Edit", new { ID = id, Title = "Best city", Summary = "Vote", Alias = "Best City", ExpiresOn = DateTime.Today.AddMonths(1) }, Admin);
            var poll = Get("solnoro/api/poll/Query?Title=city", Admin)["Items"].Single();
            Assert.Equal("best-city", (string)poll["Alias"]);
            Assert.Equal(1, (int)poll["Status"]);

            Assert.Equal(HttpStatusCode.MethodNotAllowed, Send(HttpMethod.Get, "solnoro/api/poll/Status/" + id, Admin).StatusCode);
            // Status accepts only POST and returns the new value under Data rather than Status;
            // two calls in a row go from 4 to 5.
            Assert.Equal(4, (int)Post("solnoro/api/poll/Status/" + id, null, Admin)["Data"]);
            Assert.Equal(5, (int)Post("solnoro/api/poll/Status/" + id, null, Admin)["Data"]);
            Assert.Equal(HttpStatusCode.MethodNotAllowed, Send(HttpMethod.Get, "solnoro/api/poll/Delete/" + id, Admin).StatusCode);
            Post("solnoro/api/poll/Delete/" + id, null, Admin);
            Assert.Equal(0, (int)Get("solnoro/api/poll/Query", Admin)["Count"]);
        }

        [Fact]
        public void Create_refuses_a_missing_title_and_a_title_without_an_alias()
        {
            Assert.NotNull(Post("solnoro/api/poll/Create", new { Summary = "Vote" }, Admin)["Errors"]["newPoll.Title"]);
            // A title made only of punctuation yields no alias, so it fails with
            // utility.InvalidAlias under modelErrors; a signed-in user with the Radnik role gets
            // 401.
            Assert.Equal("utility.InvalidAlias", (string)Post("solnoro/api/poll/Create", new { Title = "!?!" }, Admin)["modelErrors"]["newPoll.Alias"].Single());
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/poll/Create", As("ana@mail.example", "Radnik"), new { Title = "Poll" }).StatusCode);
        }

        [Fact]
        public void Questions_and_answers_are_created_read_updated_and_deleted()
        {
            var poll = CreatePoll();
            var question = CreateQuestion(poll);
            var answer = CreateAnswer(question, "Mostar");

            // Questions are listed by poll and answers by question, so each list here holds only
            // the single item the helper created.
            Assert.Equal("Which town?", (string)Get("solnoro/api/poll/GetQuestioniByPollId?pollId=" + poll, Admin).Single()["Title"]);
            Post("solnoro/api/poll/UpdateQuestion", new { ID = question, Title = "Which city?", PollID = poll, Alias = "Which City" }, Admin);
            Assert.Equal("Which city?", (string)Get("solnoro/api/poll/QuestionForEdit/" + question, Admin)["Title"]);
            Assert.Equal("which-city", (string)Get("solnoro/api/poll/QuestionForEdit/" + question, Admin)["Alias"]);

            Assert.Equal("Mostar", (string)Get("solnoro/api/poll/GetAnswerByQuestionId?questionId=" + question, Admin).Single()["Title"]);
            Post("solnoro/api/poll/UpdateAnswer", new { ID = answer, Title = "Sarajevo", Color = "blue" }, Admin);
            Assert.Equal("blue", (string)Get("solnoro/api/poll/AnswerForEdit/" + answer, Admin)["Color"]);

            Post("solnoro/api/poll/DeleteAnswer/" + answer, null, Admin);
            // The answer is deleted before its question, and each delete is checked by the
            // matching list coming back empty.
            Assert.Empty(Get("solnoro/api/poll/GetAnswerByQuestionId?questionId=" + question, Admin));
            Post("solnoro/api/poll/DeleteQuestion/" + question, null, Admin);
            Assert.Empty(Get("solnoro/api/poll/GetQuestioniByPollId?pollId=" + poll, Admin));
        }

        [Fact]
        public void Votes_are_recorded_counted_and_read_by_ip()
        {
            var poll = CreatePoll();
            var question = CreateQuestion(poll);
            var mostar = CreateAnswer(question, "Mostar");
            var sarajevo = CreateAnswer(question, "Sarajevo");

            Get("solnoro/api/poll/ExecuteVote?answer=" + mostar + "&ip=10.0.0.1&user=ana", Admin);
            Get("solnoro/api/poll/ExecuteVote?answer=" + mostar + "&ip=10.0.0.2&user=bob", Admin);
            Get("solnoro/api/poll/ExecuteVote?answer=" + sarajevo + "&ip=10.0.0.1&user=ana", Admin);

            var answers = Get("solnoro/api/poll/GetAnswerByQuestionId?questionId=" + question, Admin);
            // There are three votes in all: Mostar has 2 and Sarajevo 1, so Sarajevo's share is 1
            // of 3, or 33.33 percent at two decimals.
            Assert.Equal(2, (int)answers.Single(x => (string)x["ID"] == mostar)["VoteCount"]);
            Assert.Equal(33.33m, (decimal)answers.Single(x => (string)x["ID"] == sarajevo)["VotePercentage"]);
            // The question ID is sent as the POST body while the IP goes in the query string. Both
            // of Ana's votes come back, one per answer, with the user field named in lower case.
            var votes = Post("solnoro/api/poll/GetVoteByIp?ip=10.0.0.1", question, Admin);
            Assert.Equal(new[] { "Mostar", "Sarajevo" }, votes.Select(x => (string)x["Answer"]["Title"]).OrderBy(x => x));
            Assert.Equal(new[] { "ana", "ana" }, votes.Select(x => (string)x["user"]));
            // The poll's VoteCount sums the votes of its answers: 2 + 1 = 3.
            Assert.Equal(3, (int)Get("solnoro/api/poll/Query", Admin)["Items"].Single()["VoteCount"]);
        }

        [Fact]
        public void Cms_lists_active_polls_reads_questions_and_answers_and_deletes()
        {
            var active = CreatePoll("Active");
            var off = CreatePoll("Off");
            // A single Status call is expected to drop Off from the public list, leaving only
            // Active there.
            Post("solnoro/api/poll/Status/" + off, null, Admin);
            var question = CreateQuestion(active);
            var answer = CreateAnswer(question, "Mostar");

            Assert.Equal("Active", (string)Get("solnoro/api/pollfenmevel/Query")["Items"].Single()["Title"]);
            Assert.Equal(1, (int)Get("solnoro/api/pollfenmevel/Query")["Count"]);
            Assert.Equal(question, (string)Get("solnoro/api/pollfenmevel/GetQuestioniByPollId?pollId=" + active).Single()["ID"]);
            Assert.Equal("Which town?", (string)Get("solnoro/api/pollfenmevel/QuestionForEdit/" + question)["Title"]);
            Assert.Equal(answer, (string)Get("solnoro/api/pollfenmevel/GetAnswerByQuestionId?questionId=" + question).Single()["ID"]);
            Assert.Equal("Mostar", (string)Get("solnoro/api/pollfenmevel/AnswerForEdit/" + answer)["Title"]);

            Assert.Equal(HttpStatusCode.MethodNotAllowed, Send(HttpMethod.Get, "solnoro/api/pollfenmevel/Delete/" + active, Admin).StatusCode);
            // Deleting through the public route still needs a signed-in admin and a POST;
            // afterwards the admin query counts only the Off poll.
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "solnoro/api/pollfenmevel/Delete/" + active, null).StatusCode);
            Post("solnoro/api/pollfenmevel/Delete/" + active, null, Admin);
            Assert.Equal(1, (int)Get("solnoro/api/poll/Query", Admin)["Count"]);
        }
    }
}

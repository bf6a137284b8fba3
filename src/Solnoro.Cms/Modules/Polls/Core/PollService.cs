/*
 * Manages polls, their questions, answers and votes across four repositories. Vote counts and
 * percentages are never saved; they are filled in each time a poll, question or answer is read.
 * Reading a poll loads its questions, and each question is counted against all votes in the poll.
 * Answers are counted as a group, so each answer's percentage is its share of its question's
 * votes. Deleting works from the bottom up: votes, then answers, then questions, then the poll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solnoro.Cms.Core;
using Solnoro.Cms.Modules.Polls.Domain;
using Solnoro.Cms.Modules.Polls.Queries;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Modules.Polls.Core
{
    /// <summary>
    /// Polls, their questions and answers, and the votes given; the vote counts are counted on reading.
    /// </summary>
    public class PollService
    {
        private readonly Repository<Poll> _polls;
        private readonly Repository<PollQuestion> _questions;
        private readonly Repository<PollAnswer> _answers;
        private readonly Repository<PollAnswerVote> _votes;

        public PollService(Repository<Poll> polls, Repository<PollQuestion> questions, Repository<PollAnswer> answers, Repository<PollAnswerVote> votes)
        {
            _polls = polls;
            _questions = questions;
            _answers = answers;
            _votes = votes;
        }

        public Poll GetById(Guid id)
        {
            return Counted(_polls.GetById(id));
        }

        public IEnumerable<Poll> Search(PollQuery query)
        {
            var polls = _polls.All.Where(x => x.Title.Like(query.Title) && x.Summary.Like(query.Summary)
                && (query.PollID == null || x.ID == query.PollID) && (query.Status == null || x.Status == query.Status));
            // Counting runs after paging, so only the polls on the returned page are counted.
            return polls.Page(query).Select(Counted).ToList();
        }

        public string GenerateAlias(string text)
        {
            return Alias.Generate(text);
        }

        public void Save(Poll poll)
        {
            _polls.Save(poll);
        }

        /// <summary>
        /// Deletes a poll with its questions, their answers and the votes.
        /// </summary>
        public void Delete(Poll poll)
        {
            // Each question goes through DeleteQuestion, so its answers and their votes are
            // removed before the poll.
            foreach (var question in _questions.All.Where(x => x.Poll.ID == poll.ID))
                DeleteQuestion(question);
            _polls.Delete(poll);
        }

        public IEnumerable<PollQuestion> GetQuestionByPollId(Guid pollId)
        {
            return _questions.All.Where(x => x.Poll.ID == pollId).Select(Counted).ToList();
        }

        public PollQuestion GetQuestionById(Guid id)
        {
            return Counted(_questions.GetById(id));
        }

        public void SaveQuestion(PollQuestion question)
        {
            _questions.Save(question);
        }

        public void DeleteQuestion(PollQuestion question)
        {
            foreach (var answer in _answers.All.Where(x => x.Question.ID == question.ID))
                DeleteAnswer(answer);
            _questions.Delete(question);
        }

        public IEnumerable<PollAnswer> GetAnswerByQuestionId(Guid questionId)
        {
            return Counted(_answers.All.Where(x => x.Question.ID == questionId).ToList());
        }

        public PollAnswer GetAnswerById(Guid id)
        {
            var answer = _answers.GetById(id);
            // The answer is counted together with every answer of its question, because its
            // percentage needs their total; Single then picks it out of that list by its id.
            return answer == null ? null : GetAnswerByQuestionId(answer.Question.ID).Single(x => x.ID == id);
        }

        public void SaveAnswer(PollAnswer answer)
        {
            _answers.Save(answer);
        }

        public void DeleteAnswer(PollAnswer answer)
        {
            foreach (var vote in _votes.All.Where(x => x.Answer.ID == answer.ID))
                _votes.Delete(vote);
            _answers.Delete(answer);
        }

        /// <summary>
        /// Records a vote for an answer, from an IP address and a user.
        /// </summary>
        public void ExecuteVote(PollAnswer answer, string ip, string user)
        {
            // Each call saves a new vote row, and every count is made from these rows.
            _votes.Save(new PollAnswerVote { Answer = answer, Ip = ip, User = user });
        }

        public IEnumerable<PollAnswerVote> GetVoteByIp(string ip)
        {
            return _votes.All.Where(x => x.Ip == ip).ToList();
        }

        private int Votes(Func<PollAnswerVote, bool> match)
        {
            return _votes.All.Count(match);
        }

        private static decimal Percentage(int part, int whole)
        {
            // Gives 0 when the whole is zero, which avoids dividing by zero; otherwise it rounds
            // to two places, so 1 of 3 gives 33.33.
            return whole == 0 ? 0 : Math.Round(100m * part / whole, 2);
        }

        private Poll Counted(Poll poll)
        {
            if (poll != null)
            {
                poll.Questions = GetQuestionByPollId(poll.ID).ToList();
                // The questions were counted as they were loaded, so the poll's count is the sum
                // of their counts.
                poll.VoteCount = poll.Questions.Sum(x => x.VoteCount);
            }
            return poll;
        }

        private PollQuestion Counted(PollQuestion question)
        {
            if (question != null)
            {
                question.VoteCount = Votes(x => x.Answer.Question.ID == question.ID);
                // The whole is every vote in the question's poll, so a question with 3 of the
                // poll's 12 votes gets 25.
                question.VotePercentage = Percentage(question.VoteCount, Votes(x => x.Answer.Question.Poll.ID == question.Poll.ID));
            }
            return question;
        }

        private IEnumerable<PollAnswer> Counted(IList<PollAnswer> answers)
        {
            foreach (var answer in answers)
                answer.VoteCount = Votes(x => x.Answer.ID == answer.ID);
            // This second pass needs every count from the first, since each percentage divides by
            // the total of the whole list; counts of 2, 1 and 1 give 50, 25 and 25. An empty list
            // comes back empty.
            foreach (var answer in answers)
                answer.VotePercentage = Percentage(answer.VoteCount, answers.Sum(x => x.VoteCount));
            return answers;
        }
    }
}

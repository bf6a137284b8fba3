/*
 * Exposes Web API actions for administering polls, their questions and their answers, plus casting
 * a vote and listing votes by IP. Each action loads or builds a domain entity through the injected
 * PollService, changes it, saves it, and maps the result to a view model with AutoMapper's static
 * Mapper. Create, Edit and UpdateQuestion pass aliases through GenerateAlias first. An
 * AliasException there becomes a modelErrors payload returned with status 200 rather than an error
 * status. A question or answer is tied to its parent by loading the parent by ID before the child
 * entity is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Core.Exceptions;
using Solnoro.Cms.Modules.Polls.Core;
using Solnoro.WebApp.Areas.Solnoro.Models.Polls;
using Solnoro.Cms.Modules.Polls.Domain;
using Solnoro.Cms.Modules.Polls.Queries;
using Solnoro.Cms.Web.Http;
using Solnoro.Framework.Extensions;
using Solnoro.WebApp.Areas.Solnoro.Filters;
using Solnoro.WebApp.Areas.Solnoro.Models;
using Solnoro.Cms.Users.Core;
using Solnoro.Cms.Classifications.Core;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers.Api
{
    /// <summary>
    /// Actions that carry their own Authorize attribute are checked against both this role list and
    /// their own, since each Authorize filter runs.
    /// </summary>
    [Authorize(Roles="Administrator,Administrators")]
    public class PollController : ApiController
    {
        private readonly PollService _pollService;
        private readonly LabelService _labelService;
         private readonly UserService _userService;

        public PollController(PollService pollService,UserService userService, PollService questionService, LabelService labelService)
        {
            _pollService = pollService;
            _userService = userService;
            _labelService = labelService;
        }


        [HttpPost]
        [ModelValidationFilter]
        [Authorize(Roles="Administrator,Administrators,Radnik")]
        public HttpResponseMessage Create(PollCreateModel newPoll)
        {
            var poll = Mapper.Map<PollCreateModel, Poll>(newPoll);
            // New polls always start as Aktivan, whatever status the posted model may map onto the
            // entity.
            poll.Status = WorkflowStatus.Aktivan;

            try
            {
                // With no posted alias, the title becomes the source for GenerateAlias, so a poll
                // is never saved with an empty alias source.
                poll.Alias = _pollService.GenerateAlias(string.IsNullOrEmpty(poll.Alias) ? poll.Title : poll.Alias);
            }
            catch (AliasException)
            {
                // Return an error message... particularly around this property
                var json = new Dictionary<string, string[]> { { "newPoll.Alias", new[] { "utility.InvalidAlias" } } };
                // The error goes in the body under modelErrors with status 200, keyed by the
                // parameter-prefixed property name newPoll.Alias.
                return Request.CreateResponse(HttpStatusCode.OK, new { modelErrors = json });
            }

            // Saving happens only after alias generation succeeded, so a rejected alias leaves
            // nothing persisted.
            _pollService.Save(poll);
            return Request.CreateResponse(HttpStatusCode.OK, Mapper.Map<Poll, PollModel>(poll));
        }

        [ModelValidationFilter]
        [HttpPost]
        [Authorize(Roles="Administrator,Administrators,Radnik")]
        public HttpResponseMessage Edit(PollEditModel poll)
        {
            var modelItem = _pollService.GetById(poll.ID);
            try
            {
                // Only a changed alias goes through GenerateAlias; an unchanged alias is kept as
                // stored, so re-saving a poll does not rewrite it.
                if (modelItem.Alias != poll.Alias)
                {
                    poll.Alias = _pollService.GenerateAlias(poll.Alias);
                }

                // Copies the matching properties from the edit model onto the loaded entity, which
                // is then saved in place rather than replaced.
                Mapper.Map(poll, modelItem);
                // Update the properties which don't use the same names
                modelItem.Title = poll.Title;
                modelItem.Summary = poll.Summary;
                modelItem.Alias = poll.Alias;

                _pollService.Save(modelItem);
            }
            catch (AliasException)
            {
                // Return an error message... particularly around this property
                var json = new Dictionary<string, string[]> { { "poll.Alias", new[] { "utility.InvalidAlias" } } };
                return Request.CreateResponse(HttpStatusCode.OK, new { modelErrors = json });
            }

            return Request.CreateResponse(HttpStatusCode.OK, Mapper.Map<Poll, PollModel>(modelItem));
        }

        [HttpGet]
        public PollModel Get(Guid id)
        {
            var poll = _pollService.GetById(id);

            // Returns the mapped model directly, so Web API serializes it with status 200.
            var model = Mapper.Map<Poll, PollModel>(poll);

            return model;
        }

        [HttpGet]
        public PageResult<PollListModel> Query([FromUri] PollQueryInput input)
        {
            // The posted filters are mapped over PollQuery.Default, and if the mapping yields null
            // the default query is used unchanged.
            var query = Mapper.Map<PollQueryInput, PollQuery>(input, PollQuery.Default) ?? PollQuery.Default;
            var entities = _pollService.Search(query);
            var viewModels = Mapper.Map<IList<Poll>, IList<PollListModel>>(entities.ToList());

            // Count is read from the query's paging after Search has run, not from the number of
            // mapped items.
            return new PageResult<PollListModel>
            {
                Items = viewModels,
                Count = query.Paging.TotalCount
            };
        }


        [HttpPost]
        public HttpResponseMessage Status(Guid id)
        {
            var poll = _pollService.GetById(id);
            // Toggles the status: Aktivan becomes NeAktivan, and any other status, NeAktivan or
            // otherwise, becomes Aktivan; the response carries the new value.
            if (poll.Status == WorkflowStatus.Aktivan)
            {
                poll.Status = WorkflowStatus.NeAktivan;
                _pollService.Save(poll);
                
                  return Request.CreateResponse(HttpStatusCode.OK, new AjaxModel<WorkflowStatus>(poll.Status));
            }
            else
            {
                poll.Status = WorkflowStatus.Aktivan;
                _pollService.Save(poll);
                  return Request.CreateResponse(HttpStatusCode.OK, new AjaxModel<WorkflowStatus>(poll.Status));
            }
        }

        [HttpPost]
        public HttpResponseMessage Delete(Guid id)
        {
            var poll = _pollService.GetById(id);
            // The entity is loaded first, so Delete receives the stored poll rather than just its
            // ID.
            _pollService.Delete(poll);
              return Request.CreateResponse(HttpStatusCode.OK);
        }


         [HttpGet]
        public IQueryable<PollQuestionListModel> GetQuestioniByPollId(Guid pollId)
        {
            var questions =  _pollService.GetQuestionByPollId(pollId);
            // Questions are ordered by CreatedOn ascending, and the mapped list is returned as an
            // in-memory IQueryable.
            var viewModel = Mapper.Map<IEnumerable<PollQuestion>, IList<PollQuestionListModel>>(questions.OrderBy(x => x.CreatedOn));
            return viewModel.AsQueryable();
        }

       
        [Authorize(Roles="Administrator,Administrators,Radnik")]
        public HttpResponseMessage CreateQuestion(PollQuestionCreateModel question)
        {
            var poll = _pollService.GetById(question.PollID);
            // The new question's alias is the raw title; unlike poll creation, it is not passed
            // through GenerateAlias here.
            var r = new PollQuestion()
            {
                Poll = poll,
                Title = question.Title,
                Alias = question.Title

            };
            _pollService.SaveQuestion(r);
            return Request.CreateResponse(HttpStatusCode.OK, Mapper.Map<PollQuestion, PollQuestionListModel>(r));
        }


        [HttpGet]
        public HttpResponseMessage QuestionForEdit(Guid id)
        {
            var question = _pollService.GetQuestionById(id);

            return Request.CreateResponse(HttpStatusCode.OK, Mapper.Map<PollQuestion, PollQuestionModel>(question));
        }

        [ModelValidationFilter]
        [HttpPost]
        [Authorize(Roles="Administrator,Administrators,Radnik")]
        public HttpResponseMessage UpdateQuestion(PollQuestionEditModel question)
        {
            var modelItem = _pollService.GetQuestionById(question.ID);
            try
            {
                // As in Edit, GenerateAlias runs only when the posted alias differs from the
                // stored one.
                if (modelItem.Alias != question.Alias)
                {
                    question.Alias = _pollService.GenerateAlias(question.Alias); 
                }

                Mapper.Map(question, modelItem);
                // Update the properties which don't use the same names
                 modelItem.Title = question.Title;
                 modelItem.Alias = question.Alias;
                _pollService.SaveQuestion(modelItem);
            }
            catch (AliasException)
            {
                // Return an error message... particularly around this property
                 var json = new Dictionary<string, string[]> { { "poll.Alias", new[] { "utility.InvalidAlias" } } };
                return Request.CreateResponse(HttpStatusCode.OK, new { modelErrors = json });
            }

            return Request.CreateResponse(HttpStatusCode.OK, Mapper.Map<PollQuestion, PollQuestionModel>(modelItem));
        }


        [HttpPost]
        public HttpResponseMessage DeleteQuestion(Guid id)
        {
            var question = _pollService.GetQuestionById(id);
            _pollService.DeleteQuestion(question);
              return Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpGet]
        public IQueryable<PollAnswerListModel> GetAnswerByQuestionId(Guid questionId)
        {
            var answers =  _pollService.GetAnswerByQuestionId(questionId);
            // Answers come back oldest first by CreatedOn, as an IQueryable over the mapped list.
            var viewModel = Mapper.Map<IEnumerable<PollAnswer>, IList<PollAnswerListModel>>(answers.OrderBy(x => x.CreatedOn));
            return viewModel.AsQueryable();
        }

        [Authorize(Roles="Administrator,Administrators,Radnik")]
        public HttpResponseMessage CreateAnswer(PollAnswerCreateModel answer)
        {
            var pollQuestion = _pollService.GetQuestionById(answer.QuestionID);
            // An answer is tied to the question loaded by QuestionID and takes only the posted
            // title and color.
            var a = new PollAnswer()
            {
                Question = pollQuestion,
                Title = answer.Title,
                Color = answer.Color
            };
            _pollService.SaveAnswer(a);

            return Request.CreateResponse(HttpStatusCode.OK, Mapper.Map<PollAnswer, PollAnswerListModel>(a));
        }



         [HttpGet]
        public HttpResponseMessage AnswerForEdit(Guid id)
        {
            var answer = _pollService.GetAnswerById(id);

            return Request.CreateResponse(HttpStatusCode.OK, Mapper.Map<PollAnswer, PollAnswerModel>(answer));
        }

        [Authorize(Roles="Administrator,Administrators,Radnik")]
        [HttpPost]
        [ModelValidationFilter]
        public HttpResponseMessage UpdateAnswer(PollAnswerEditModel answer)
        {
            // Only Title and Color are copied onto the stored answer; the response uses the edit
            // model shape.
            var a = _pollService.GetAnswerById(answer.ID);
            a.Title = answer.Title;
            a.Color = answer.Color;
            _pollService.SaveAnswer(a);
            return Request.CreateResponse(HttpStatusCode.OK, Mapper.Map<PollAnswer, PollAnswerEditModel>(a));
        }


        [HttpPost]
        public HttpResponseMessage DeleteAnswer(Guid id)
        {
            var answer = _pollService.GetAnswerById(id);
            _pollService.DeleteAnswer(answer);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

         [HttpGet]
        [Authorize(Roles="Administrator,Administrators,Radnik")]
        [ModelValidationFilter]
        public HttpResponseMessage ExecuteVote(string answer, string ip, string user)
        {

            // new Guid throws FormatException for a malformed string and ArgumentNullException for
            // null, so a bad answer ID fails before any lookup.
            var answerId = new Guid(answer);
            var pollAnswer = _pollService.GetAnswerById(answerId);
            // The ip and user values are passed to ExecuteVote exactly as received in the query
            // string.
            _pollService.ExecuteVote(pollAnswer, ip, user);
            return Request.CreateResponse(HttpStatusCode.OK);
           
        }

        [ModelValidationFilter]
        [HttpPost]
        [Authorize(Roles="Administrator,Administrators,Radnik")]
        public IQueryable<PollAnswerVoteListModel> GetVoteByIp(object qustionId, string ip)
        {
            // Loads every vote for the IP, then keeps those whose answer belongs to the question
            // whose ID is parsed from qustionId's string form.
            var votesListFilter = _pollService.GetVoteByIp(ip).Where(x => x.Answer.Question.ID == new Guid(qustionId.ToString()));
            // ToList materializes the filtered votes before they are ordered by Ip and mapped.
            var answers = Mapper.Map<IEnumerable<PollAnswerVote>, IList<PollAnswerVoteListModel>>(votesListFilter.ToList().OrderBy(x => x.Ip));
            return answers.AsQueryable();

        }
    }
}

/*
 * Web API endpoints for listing polls, reading a poll's questions and answers, and deleting a
 * poll. Each action calls PollService and turns the domain objects (Poll, PollQuestion,
 * PollAnswer) into list or edit models through AutoMapper's static Mapper, so those mappings must
 * be configured before any request arrives. Query builds a PollQuery from URI parameters,
 * restricts it to active polls, and returns the items together with a total count. The question
 * and answer lists come back in creation order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Routing;
using AutoMapper;
using Solnoro.Cms.Modules.Polls.Core;
using Solnoro.Cms.Modules.Polls.Domain;
using Solnoro.Cms.Modules.Polls.Queries;
using Solnoro.Cms.Users.Core;
using Solnoro.Cms.Users.Domain;
using Solnoro.Cms.Web.Http;
using Solnoro.WebApp.Areas.cms.Models.Polls;
using Solnoro.Cms.Classifications.Core;
using Solnoro.Cms.Core.Domain;

namespace Solnoro.WebApp.Areas.cms.Controllers.Api
{
    public class PollFenmevelController : ApiController
    {
        private readonly PollService _pollService;
       
        private readonly LabelService _labelService;
        private readonly UserService _userService;
        public PollFenmevelController(PollService pollService, UserService userService, PollService questionService,  LabelService labelService)
        {
            _pollService = pollService;
            _userService = userService;
            _labelService = labelService;
        }


        
        [HttpGet]
        public PageResult<PollListModel> Query([FromUri] PollQueryInput input)
        {
            // The input's values are mapped onto PollQuery.Default; if that mapping yields null,
            // the default query is used as it stands.
            var query = Mapper.Map<PollQueryInput, PollQuery>(input, PollQuery.Default) ?? PollQuery.Default;
            // Status is set after mapping, so any status the client sent is overwritten and only
            // active polls are searched.
            query.Status = WorkflowStatus.Aktivan;
            
           
            var pages = _pollService.Search(query);
            var fullList = pages.ToList();
            // The status is filtered again in memory, so only Aktivan polls reach the model
            // whatever Search returns.
            var _fullList = fullList.Where(x => x.Status == WorkflowStatus.Aktivan);
            var result = Mapper.Map<IList<Poll>, IList<PollListModel>>(_fullList.ToList());
            // Count comes from the query's Paging rather than from the list, so it can differ from
            // the number of Items on this page.
            return new PageResult<PollListModel>
            {
                Items = result,
                Count = query.Paging.TotalCount
            };
        }

        /// <summary>
        /// Only the Administrator or Administrators roles reach this action; the poll is loaded by
        /// id and handed to Delete, and the reply is OK with no body.
        /// </summary>
        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators")]
        public HttpResponseMessage Delete(Guid id)
        {
            var poll = _pollService.GetById(id);

            _pollService.Delete(poll);
			return Request.CreateResponse(HttpStatusCode.OK);

        }

        [HttpGet]
        public IQueryable<PollQuestionListModel> GetQuestioniByPollId(Guid pollId)
        {
            var result = _pollService.GetQuestionByPollId(pollId);
            // Questions are sorted by CreatedOn in ascending order before mapping, so the oldest
            // comes first; AsQueryable only wraps the mapped in-memory list.
            return Mapper.Map<IEnumerable<PollQuestion>, IList<PollQuestionListModel>>(result.OrderBy(x => x.CreatedOn)).AsQueryable();

        }

        [HttpGet]
        public HttpResponseMessage QuestionForEdit(Guid id)
        {
            var question = _pollService.GetQuestionById(id);
            return Request.CreateResponse(HttpStatusCode.OK,
                Mapper.Map<PollQuestion, PollQuestionModel>(question));
        }

        [HttpGet]
        public IQueryable<PollAnswerListModel> GetAnswerByQuestionId(Guid questionId)
        {
            var result = _pollService.GetAnswerByQuestionId(questionId);
            // Answers get the same CreatedOn ordering and in-memory AsQueryable wrapping as the
            // question list.
            return Mapper.Map<IEnumerable<PollAnswer>, IList<PollAnswerListModel>>(result.OrderBy(x => x.CreatedOn)).AsQueryable();

        }

        [HttpGet]
        public HttpResponseMessage AnswerForEdit(Guid id)
        {
            var answer = _pollService.GetAnswerById(id);
            return Request.CreateResponse(HttpStatusCode.OK,
                Mapper.Map<PollAnswer, PollAnswerModel>(answer));
        }

    }
}

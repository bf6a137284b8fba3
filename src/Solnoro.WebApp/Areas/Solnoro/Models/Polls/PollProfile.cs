/*
 * Defines the AutoMapper mappings between poll domain objects and the web models. Domain Poll and
 * PollQuestion objects become list and detail models. Create, edit and vote models map back onto
 * domain objects, and query inputs become PollQuery objects. Mapping a PollEditModel onto a Poll
 * then runs EditStatuses, which resets the status. Configure is called from the constructor, so
 * every map exists once the profile is built.
 */
using System;
using AutoMapper;
using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Modules.Polls.Core;
using Solnoro.Cms.Modules.Polls.Domain;
using Solnoro.Cms.Modules.Polls.Queries;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Polls
{
    public class PollProfile : Profile
    {
        private readonly PollService _pollService;
        public PollProfile(PollService pollService)
        {
            _pollService = pollService;
            Configure();
        }

        private void Configure()
        {
            CreateMap<Poll, PollListModel>();
            CreateMap<Poll, PollModel>();

            CreateMap<PollCreateModel, Poll>();
            // PollID is read from the question's parent Poll, not from a same-named member.
            CreateMap<PollQuestion, PollQuestionListModel>().ForMember(x => x.PollID, opt => opt.MapFrom(x => x.Poll.ID));
            CreateMap<PollCreateModel, Poll>().ForMember(x => x.Status, opt => opt.MapFrom(x => x.Status));
            CreateMap<PollQuestionEditModel, PollQuestion>();
            CreateMap<PollAnswerVoteCreateModel, PollAnswerVote>();
           
            CreateMap<PollEditModel, Poll>().AfterMap(EditStatuses);
            CreateMap<PollQuestion, PollQuestionModel>().ForMember(x => x.PollID, opt => opt.MapFrom(x => x.Poll.ID));
            CreateMap<PollEditModel, Poll>().AfterMap(EditStatuses);

            // The destination comes from PollQuery.Default, and matching input members are then
            // copied onto it.
            CreateMap<PollQueryInput, PollQuery>().ConstructUsing(x => PollQuery.Default);
            CreateMap<PollQuestionQueryInput, PollQuery>().ConstructUsing(x => PollQuery.Default);

        }
        /// <summary>
        /// The status is set after mapping, from the poll's expiry and question count. With
        /// ExpiresOn after today's midnight and two questions, the poll becomes Aktivan. With
        /// ExpiresOn at or before midnight, it becomes NeAktivan whatever its questions. A future
        /// expiry with zero questions falls to Draft.
        /// </summary>
        protected void EditStatuses(PollEditModel model, Poll poll)
        {
            if (poll.ExpiresOn > System.DateTime.Today && poll.Questions.Count > 0)
                poll.Status = WorkflowStatus.Aktivan;
            else if (!(poll.ExpiresOn > System.DateTime.Today))
            {
                poll.Status = WorkflowStatus.NeAktivan;
            }
            else if (poll.ExpiresOn > System.DateTime.Today)
            {
                poll.Status = WorkflowStatus.Draft;
            }
        }
    }
}

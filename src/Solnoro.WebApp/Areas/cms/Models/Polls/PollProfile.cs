/*
 * Registers AutoMapper maps that turn polls and questions into list and detail models, vote input
 * into PollAnswerVote, and both query inputs into PollQuery.
 */
using AutoMapper;
using AutoMapper.Internal;
using System.Web;
using Solnoro.Cms.Modules.Polls.Core;
using Solnoro.Cms.Modules.Polls.Domain;
using Solnoro.Cms.Modules.Polls.Queries;

namespace Solnoro.WebApp.Areas.cms.Models.Polls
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
            this.CreateMap<Poll, PollListModel>();
            this.CreateMap<Poll, PollModel>();
            // PollID is taken from the question's Poll.ID, and the detail model map below repeats
            // the same flattening.
            this.CreateMap<PollQuestion, PollQuestionListModel>()
                .ForMember(x => x.PollID, o => o.MapFrom(x => x.Poll.ID));

            // Builds a PollAnswerVote entity from the submitted vote input by matching member
            // names.
            this.CreateMap<PollAnswerVoteCreateModel, PollAnswerVote>();
            this.CreateMap<PollQuestion, PollQuestionModel>()
                .ForMember(x => x.PollID, o => o.MapFrom(x => x.Poll.ID));

            // Both query inputs start from PollQuery.Default, so destination members the input
            // lacks keep whatever Default holds.
            this.CreateMap<PollQueryInput, PollQuery>()
                .ConstructUsing(x => PollQuery.Default);


            this.CreateMap<PollQuestionQueryInput, PollQuery>()
                .ConstructUsing(x => PollQuery.Default);
        }
    }
}

/*
 * Registers AutoMapper maps between the poll answer and vote domain objects and the web models,
 * plus a map from answer query input to PollQuery. The constructor keeps a PollService and then
 * builds all maps at once through Configure.
 */
using AutoMapper;
using Solnoro.Cms.Modules.Polls.Core;
using Solnoro.Cms.Modules.Polls.Domain;
using Solnoro.Cms.Modules.Polls.Queries;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Polls {
    public class PollAnswerProfile : Profile {
        private readonly PollService _pollService;

        public PollAnswerProfile(PollService pollService) {
            _pollService = pollService;
            // Maps must be created while the profile is being constructed, because AutoMapper
            // reads them when the profile is added.
            Configure();
        }

        private void Configure() {

            CreateMap<PollAnswer, PollAnswerModel>();

            CreateMap<PollAnswer, PollAnswerListModel>()
                .ForMember(x => x.QuestionID, o => o.MapFrom(v => v.Question.ID));

            CreateMap<PollAnswerCreateModel, PollAnswer>();

            CreateMap<PollAnswer, PollAnswerEditModel>();

            CreateMap<PollAnswerEditModel, PollAnswer>();

            CreateMap<PollAnswerVote, PollAnswerVoteListModel>();

            CreateMap<PollAnswerQuery, PollQuery>()
                .ConstructUsing((PollAnswerQuery x) => PollQuery.Default);
        }
    }
}

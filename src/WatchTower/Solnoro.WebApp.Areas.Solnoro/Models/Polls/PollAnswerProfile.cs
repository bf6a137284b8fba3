using AutoMapper;
using Solnoro.Cms.Modules.Polls.Core;
using Solnoro.Cms.Modules.Polls.Domain;
using Solnoro.Cms.Modules.Polls.Queries;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Polls {
    public class PollAnswerProfile : Profile {
        private readonly PollService _pollService;

        public PollAnswerProfile(PollService pollService) {
            _pollService = pollService;
        }

        protected override void Configure() {

            Mapper.CreateMap<PollAnswer, PollAnswerModel>();

            Mapper.CreateMap<PollAnswer, PollAnswerListModel>()
                .ForMember(x => x.QuestionID, o => o.MapFrom(v => v.Question.ID));

            Mapper.CreateMap<PollAnswerCreateModel, PollAnswer>();

            Mapper.CreateMap<PollAnswer, PollAnswerEditModel>();

            Mapper.CreateMap<PollAnswerEditModel, PollAnswer>();

            Mapper.CreateMap<PollAnswerQuery, PollQuery>()
                .ConstructUsing((PollAnswerQuery x) => PollQuery.Default);
        }
    }
}

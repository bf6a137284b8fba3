/*
 * Registers AutoMapper maps from poll answers and their query input to view models and to the poll
 * query.
 */
using AutoMapper;
using AutoMapper.Internal;
using System.Web;
using Solnoro.Cms.Modules.Polls.Core;
using Solnoro.Cms.Modules.Polls.Domain;
using Solnoro.Cms.Modules.Polls.Queries;

namespace Solnoro.WebApp.Areas.cms.Models.Polls
{
    public class PollAnswerProfile : Profile
    {
        private readonly PollService _pollService;

        public PollAnswerProfile(PollService pollService)
        {
            _pollService = pollService;
            Configure();
        }
        private void Configure()
        {
            this.CreateMap<PollAnswer, PollAnswerModel>();
            // QuestionID is flattened from the answer's Question.ID, since the list model holds
            // only the identifier.
            this.CreateMap<PollAnswer, PollAnswerListModel>()
                .ForMember(x => x.QuestionID, o => o.MapFrom(x => x.Question.ID));

            // The destination starts as PollQuery.Default rather than a constructed instance, and
            // matching input members are then mapped onto it.
            this.CreateMap<PollAnswerQuery, PollQuery>()
                .ConstructUsing(x => PollQuery.Default);
        }
    }
}

/*
 * Carries an existing answer's ID plus its title, question ID and color, and is mapped back onto
 * PollAnswer.
 */
using System;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Polls {

    public class PollAnswerEditModel {
        public Guid ID { get; set; }

        public string Title { get; set; }

        public Guid QuestionID { get; set; }

        public string Color { get; set; }
    }
}

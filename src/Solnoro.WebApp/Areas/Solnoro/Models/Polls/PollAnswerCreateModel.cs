/*
 * Holds the title, color and question ID submitted for a new answer.
 */
using System;


namespace Solnoro.WebApp.Areas.Solnoro.Models.Polls {

    public class PollAnswerCreateModel {
        public string Title { get; set; }

        public Guid QuestionID { get; set; }

        public string Color { get; set; }
    }
}

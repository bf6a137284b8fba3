/*
 * Detail form of an event, adding the full Content to the list fields.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Events {
    public class EventModel : EventListModel {
        public string Content { get; set; }
    }
}

/*
 * Event detail view built on EventListModel, declaring its own Content property.
 */
namespace Solnoro.WebApp.Areas.cms.Models.Events
{
    public class EventModel : EventListModel
    {
        public string Content { get; set; }
    }
}

/*
 * Adds an optional library ID to the label-based video search input.
 */
using System;
using Solnoro.WebApp.Areas.cms.Models.Classifications;

namespace Solnoro.WebApp.Areas.cms.Models.Videos
{
    public class VideoQueryInput : LabelQueryInput
    {
        public Guid? LibraryID { get; set; }
    }
}

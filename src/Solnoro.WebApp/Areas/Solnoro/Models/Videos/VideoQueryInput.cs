/*
 * Adds an optional LibraryID, null when none is given, to the inherited label query filters.
 */
using Solnoro.WebApp.Areas.Solnoro.Models.Classifications;
using System;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Videos
{
    public class VideoQueryInput : LabelQueryInput
    {
        public Guid? LibraryID { get; set; }
    }
}

/*
 * Image query input with an optional library filter.
 */
using System;
using Solnoro.WebApp.Areas.Solnoro.Models.Query;


namespace Solnoro.WebApp.Areas.Solnoro.Models.Images
{
    public class ImageQueryInput : QueryInput
    {
        public Guid? LibraryID { get; set; }
    }
}

/*
 * Upload form pairing a user's ID with the posted photo file.
 */
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Users
{
    public class ProfileImageInput
    {
        public Guid ID { get; set; }
        public HttpPostedFileBase Photo { get; set; }
    }
}

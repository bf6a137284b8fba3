/*
 * Input holding an array of member GUIDs for an organize action.
 */
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Libraries
{
    public class OrganizeInput
    {
        public Guid[] Members { get; set; }
    }
}

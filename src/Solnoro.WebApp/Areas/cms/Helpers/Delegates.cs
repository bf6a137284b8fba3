/*
 * Declares a cms-area handler signature receiving a sender and a culture string.
 */
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Helpers
{
    public delegate void CultureChanged(Object Sender, String CurrentCulture);
}

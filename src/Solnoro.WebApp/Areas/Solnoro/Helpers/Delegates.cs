/*
 * Declares a handler signature receiving the sender object and a culture string.
 */
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.Solnoro.Helpers
{
    public delegate void CultureChanged(Object Sender, String CurrentCulture);
}

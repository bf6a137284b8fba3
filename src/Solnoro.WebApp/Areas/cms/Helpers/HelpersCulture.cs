/*
 * Sets the request thread's culture from a culture name kept in the ASP.NET session under
 * "PreferedCulture". InitializeCulture reads that name through TrenutnaKultura, writes "sr" into
 * the session first when no name is stored, and applies the result to both CurrentCulture and
 * CurrentUICulture. Both members need HttpContext.Current with an active session.
 */
using System;
using System.Web;
using System.Globalization;
using System.Threading;
using System.Web.UI;

namespace Solnoro.WebApp.Areas.cms.Helpers
{
    public class HelpersCulture : System.Web.UI.Page
    {
        HttpRequest _request;

        public event CultureChanged OnCultureChanged;

        public HelpersCulture()
        {
        }

        public HelpersCulture(HttpRequest request)
        {
            _request = request;
        }

        public void InitializeCulture()
        {
            // A stored name is applied as is, so a name that CultureInfo does not recognise throws
            // CultureNotFoundException, which the catch rethrows unchanged.
            if (!string.IsNullOrEmpty(TrenutnaKultura))
            {
                try
                {
                    
                    System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(TrenutnaKultura);
                    System.Threading.Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                }
                catch
                {
                    throw;
                }
            }
            else
            {
                // The default goes into the session before the lookup below, so TrenutnaKultura
                // now returns "sr" and later requests take the first branch.
                HttpContext.Current.Session["PreferedCulture"] = "sr";
                System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(TrenutnaKultura);
                System.Threading.Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            }

        }

        /// <summary>
        /// Returns an empty string, not null, when nothing is stored, which is what
        /// InitializeCulture tests for.
        /// </summary>
        public string TrenutnaKultura
        {
            get
            {
                if (null != HttpContext.Current.Session["PreferedCulture"])
                {
                    return HttpContext.Current.Session["PreferedCulture"].ToString();
                }
                else
                    return string.Empty;
            }
            set { HttpContext.Current.Session["PreferedCulture"] = value; }
        }
        
    }
}

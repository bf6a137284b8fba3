/*
 * Applies a per-session culture to the current thread. InitializeCulture reads the name stored
 * under the "PreferedCulture" session key through TrenutnaKultura and sets both culture and UI
 * culture. When nothing is stored, it first sets the session to "sr". It reads
 * HttpContext.Current, so it needs a request with session state.
 */
using System.Web;
using System.Threading;
using System.Globalization;
using System.Web.UI;

namespace Solnoro.WebApp.Areas.Solnoro.Helpers
{
    public class HelpersCulture : Page
    {
        private HttpRequest _request;

        public event CultureChanged OnCultureChanged;
        public HelpersCulture() { }
        public HelpersCulture(HttpRequest request)
        {
            _request = request;
        }

        public void InitializeCulture()
        {
            //Check for NOT NULL & apply culture
            if (!string.IsNullOrEmpty(TrenutnaKultura))
            {

                // An unknown culture name makes CultureInfo throw, and the exception reaches the
                // caller unchanged.
                try
                {
                    //Apply language/culture to this thread
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(TrenutnaKultura);
                    Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                }
                catch
                {
                    throw;
                }
            }
            else
            {
                HttpContext.Current.Session["PreferedCulture"] = "sr";
                Thread.CurrentThread.CurrentCulture = new CultureInfo(TrenutnaKultura);
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            }
        }
/// <summary>
/// Gets or sets the currently used Language culture info.
/// </summary>

        public string TrenutnaKultura
        {
            // A missing session value comes back as an empty string, which InitializeCulture
            // treats as no choice made yet.
            get
            {
                if (null != HttpContext.Current.Session["PreferedCulture"])
                {
                    return HttpContext.Current.Session["PreferedCulture"].ToString();
                }
                else return string.Empty;
            }
            // The value is stored without checks, so a bad name fails only when InitializeCulture
            // builds a CultureInfo from it.
            set
            {
                HttpContext.Current.Session["PreferedCulture"] = value;
                
            }
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Net.Http;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;
using System.Web.Http.Hosting;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Solnoro.Framework.Data;
using Solnoro.WebApp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Solnoro.Tests
{
    /// <summary>
    /// The site, started by the program's own start code, with an empty store for each test;
    /// Web API requests go through an in-memory server on the same configuration.
    /// </summary>
    public abstract class Site
    {
        /// <summary>
        /// Built once for the whole run: routes and configuration are shared by all tests, and only
        /// the store and App_Data are reset for each test.
        /// </summary>
        private static readonly Lazy<HttpServer> Server = new Lazy<HttpServer>(() =>
        {
            // Mono's System.Web reads Web.config from the application path: make the test folder, which holds the
            // site's Web.config, that path.
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            // The field holding the name of this private key is not public, so it is read by
            // reflection.
            var hostedKey = typeof(System.Web.Hosting.ApplicationHost).GetField("MonoHostedDataKey", BindingFlags.NonPublic | BindingFlags.Static);
            AppDomain.CurrentDomain.SetData((string)hostedKey.GetValue(null), "yes");
            // Runs after the application paths are set, because the start code reads Web.config.
            SolnoroStart.Start();
            // Outside ASP.NET, AreaRegistration.RegisterAllAreas finds no assemblies: register the areas as it would.
            foreach (var type in typeof(SolnoroStart).Assembly.GetTypes().Where(x => typeof(AreaRegistration).IsAssignableFrom(x)))
            {
                var area = (AreaRegistration)Activator.CreateInstance(type);
                area.RegisterArea(new AreaRegistrationContext(area.AreaName, RouteTable.Routes));
            }
            var config = GlobalConfiguration.Configuration;
            // ... and Web API's web host finds the controllers through ASP.NET's build manager: look in the loaded assemblies.
            config.Services.Replace(typeof(IAssembliesResolver), new DefaultAssembliesResolver());
            config.Services.Replace(typeof(IHttpControllerTypeResolver), new DefaultHttpControllerTypeResolver());
            return new HttpServer(config, new HttpControllerDispatcher(config));
        });

        protected Site()
        {
            // Drops the request left by the previous test, so its user and response do not carry
            // over.
            HttpContext.Current = null;
            var appData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data");
            // Removes mail, index and template files, so each test finds only the files it writes.
            if (Directory.Exists(appData))
                Directory.Delete(appData, true);
            // Reading Value runs the one-time start before the first database is created.
            Server.Value.ToString();
            // A new empty store for every test.
            new SessionBuilder().CreateDatabase();
        }

        /// <summary>
        /// Drops the store in memory, as a restart does: the next use reads it from its file.
        /// </summary>
        protected static void Restart()
        {
            // The field is private and static, so it is cleared by reflection; null makes the next
            // use load the store again.
            typeof(DataStore).GetField("_current", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        protected static T Service<T>()
        {
            return (T)DependencyResolver.Current.GetService(typeof(T));
        }

        /// <summary>
        /// An MVC controller built by the program's resolver, in a request of that user.
        /// </summary>
        protected static T Controller<T>(string userName = "") where T : System.Web.Mvc.Controller
        {
            // A new HttpContext for every controller, so Anonymous reads the response of the
            // controller it just built.
            HttpContext.Current = new HttpContext(new WorkerRequest());
            // An empty name gives an identity that is not authenticated, which acts as an
            // anonymous visitor.
            HttpContext.Current.User = As(userName);
            var controller = (T)DependencyResolver.Current.GetService(typeof(T));
            var context = new RequestContext(new HttpContextWrapper(HttpContext.Current), new RouteData());
            controller.ControllerContext = new ControllerContext(context, controller);
            controller.Url = new UrlHelper(context);
            return controller;
        }

        /// <summary>
        /// Runs an action through MVC's invoker, filters included, as an anonymous visitor; gives the status code.
        /// </summary>
        protected static int Anonymous<T>(string action) where T : System.Web.Mvc.Controller
        {
            // The action runs as an anonymous visitor because Controller is called with no name.
            new ControllerActionInvoker().InvokeAction(Controller<T>().ControllerContext, action);
            return HttpContext.Current.Response.StatusCode;
        }

        protected static IPrincipal As(string name, params string[] roles)
        {
            // Roles are taken exactly as given; with none the user is signed in but is not an
            // administrator.
            return new GenericPrincipal(new GenericIdentity(name), roles);
        }

        protected static IPrincipal Admin
        {
            get { return As("admin@mail.example", "Administrators"); }
        }

        protected static HttpResponseMessage Send(HttpMethod method, string url, IPrincipal user, object body = null)
        {
            var request = new HttpRequestMessage(method, "http://localhost/" + url);
            if (body != null)
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            return Send(request, user);
        }

        protected static HttpResponseMessage Send(HttpRequestMessage request, IPrincipal user = null)
        {
            // No user means an anonymous visitor with an empty name and no roles.
            user = user ?? new GenericPrincipal(new GenericIdentity(""), new string[0]);
            request.SetRequestContext(new HttpRequestContext { Principal = user });
            // Also set on the thread, for code that reads the user from there and not from the
            // request context.
            Thread.CurrentPrincipal = user;
            // Outside IIS the hosted route collection has no virtual path root: route with the program's own route and "/".
            request.SetRouteData(GlobalConfiguration.Configuration.Routes["SolnoroApi"].GetRouteData("/", request));
            using (var client = new HttpClient(Server.Value, false))
                return client.SendAsync(request).Result;
        }

        protected static JToken Get(string url, IPrincipal user = null)
        {
            return Read(Send(HttpMethod.Get, url, user));
        }

        protected static JToken Post(string url, object body, IPrincipal user = null)
        {
            return Read(Send(HttpMethod.Post, url, user, body));
        }

        private static JToken Read(HttpResponseMessage response)
        {
            var text = response.Content == null ? "" : response.Content.ReadAsStringAsync().Result;
            // Any status that is not a success fails the test, with the status and body in the
            // message. Tests that expect an error status call Send directly.
            Assert.True(response.IsSuccessStatusCode, response.StatusCode + ": " + text);
            // An empty body gives null.
            return text.Length == 0 ? null : JToken.Parse(text);
        }
    }

    /// <summary>
    /// A request to the site in the test folder.
    /// </summary>
    public class WorkerRequest : System.Web.Hosting.SimpleWorkerRequest
    {
        public WorkerRequest()
            : base("/", AppDomain.CurrentDomain.BaseDirectory, "solnoro", "", new StringWriter())
        {
        }

        public override string MapPath(string path)
        {
            // "~/App_Data/Mail" maps to App_Data/Mail under the test folder; every leading ~ and /
            // is trimmed first.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.TrimStart('~', '/'));
        }
    }

    /// <summary>
    /// A file posted with a form.
    /// </summary>
    public class PostedFile : HttpPostedFileBase
    {
        private readonly byte[] _content;
        private readonly string _fileName;

        public PostedFile(string fileName, byte[] content)
        {
            _fileName = fileName;
            _content = content;
        }

        public override string FileName { get { return _fileName; } }

        public override int ContentLength { get { return _content.Length; } }

        /// <summary>
        /// A new stream on every read, so the content can be read more than once.
        /// </summary>
        public override Stream InputStream { get { return new MemoryStream(_content); } }

        public override void SaveAs(string filename)
        {
            File.WriteAllBytes(filename, _content);
        }
    }
}

// Stand-in for the ZenleLin web server: its start (bound to 127.0.0.1, port and state folder from its settings)
// and the path handling every route shares (case-insensitive, "//" tolerated, an optional customer vdir prefix).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace ZenleLinServer
{
    public class Program
    {
        #region Start

        public static async Task Main(string[] args)
        {
            var app = Build(args);
            await app.RunAsync();
        }

        /// <summary>
        /// Builds the server from its settings (appsettings.json, environment, command line: Server:Port,
        /// Server:StateFolder, Server:DataFolder); port 0 takes a free port (read it from the started app's Urls).
        /// </summary>
        public static WebApplication Build(string[] args)
        {
            var baseFolder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = baseFolder });

            var port = builder.Configuration.GetValue<int>("Server:Port", 5080);
            var stateFolder = builder.Configuration["Server:StateFolder"];
            if (string.IsNullOrEmpty(stateFolder))
            {
                stateFolder = Path.Combine(Path.GetTempPath(), "zenlelin-server", "state");
            }
            var dataFolder = builder.Configuration["Server:DataFolder"];
            if (string.IsNullOrEmpty(dataFolder))
            {
                dataFolder = Path.Combine(baseFolder, "data");
            }

            builder.WebHost.ConfigureKestrel(options => options.Listen(IPAddress.Loopback, port));
            builder.Services.AddSingleton(new DataStore(dataFolder, Path.GetFullPath(stateFolder)));

            var app = builder.Build();
            var store = app.Services.GetRequiredService<DataStore>();
            app.Use((context, next) =>
            {
                NormalisePath(context, store);
                return next(context);
            });
            app.UseRouting();

            DeviceRoutes.Map(app, store);
            WorkOrderRoutes.Map(app, store);
            CoreRoutes.Map(app, store);
            FileRoutes.Map(app, store);
            SyncRoutes.Map(app, store);
            EisRoutes.Map(app, store);
            TestingRoutes.Map(app, store);
            return app;
        }

        /// <summary>Starts the server in-process on 127.0.0.1:port (0 = a free port) with the given state folder.</summary>
        public static async Task<WebApplication> StartAsync(int port, string stateFolder)
        {
            var app = Build(new[] { "--Server:Port=" + port, "--Server:StateFolder=" + stateFolder });
            await app.StartAsync();
            return app;
        }

        #endregion

        #region Paths

        /// <summary>Collapses repeated slashes and moves a leading customer vdir segment into the path base.</summary>
        static void NormalisePath(HttpContext context, DataStore store)
        {
            var path = context.Request.Path.Value ?? "/";
            while (path.Contains("//"))
            {
                path = path.Replace("//", "/");
            }

            var segments = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (segments.Length > 1)
            {
                bool isVdir;
                lock (store.SyncRoot)
                {
                    isVdir = store.Table("Customer").Any(c => c.Matches("cus_c_vdir", segments[0]));
                }
                if (isVdir)
                {
                    context.Request.PathBase = context.Request.PathBase.Add(new PathString("/" + segments[0]));
                    path = path.Substring(segments[0].Length + 1);
                }
            }
            context.Request.Path = new PathString(path);
        }

        /// <summary>This server's root as the client reached it (with the vdir, if any), ending in "/".</summary>
        public static string RootUrl(HttpRequest request)
        {
            return string.Format("{0}://{1}{2}/", request.Scheme, request.Host, request.PathBase.Value?.TrimEnd('/'));
        }

        #endregion
    }
}

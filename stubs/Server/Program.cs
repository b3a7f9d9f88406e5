// Stand-in for the app's server: `dotnet run --project stubs/Server [-- --urls http://127.0.0.1:5080] [--data DIR]`.
// Serves the SignalR hubs the app calls, the update zip and the content packs from a folder of sample data.
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace Valvalia.Server
{
    public static class ValvaliaServer
    {
        public static WebApplication Build(string url, string dataDir)
        {
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls(url);
            var app = builder.Build();
            var store = new Store(dataDir);
            SignalRHost.AddHub("AppHub", new AppHub(store));
            SignalRHost.AddHub("GameHub", new GameHub(dataDir));
            SignalRHost.Map(app);
            app.MapMethods("/Download/{name}", new[] { "GET", "HEAD" }, (string name) => Send(Path.Combine(dataDir, "packs", Path.GetFileName(name))));
            app.MapGet("/Updates/{name}", (string name) => Send(Path.Combine(dataDir, "updates", Path.GetFileName(name))));
            return app;
        }

        static IResult Send(string path) => File.Exists(path) ? Results.File(path, "application/zip") : Results.NotFound();

        public static async Task Main(string[] args)
        {
            string url = "http://127.0.0.1:5080", data = Path.Combine(AppContext.BaseDirectory, "data");
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--urls") url = args[++i];
                else if (args[i] == "--data") data = args[++i];
            }
            var app = Build(url, data);
            Console.WriteLine("Valvalia stand-in server on " + url + " (data: " + data + ")");
            await app.RunAsync();
        }
    }
}

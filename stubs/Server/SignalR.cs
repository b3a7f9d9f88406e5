// Stand-in for the app's ASP.NET SignalR 2 server: the classic protocol (negotiate, connect, start, send, poll, abort, ping)
// over long polling, on ASP.NET Core. Hubs are plain classes whose public methods the clients invoke by name.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Valvalia.Server
{
    public class Connection
    {
        public string Id;
        public readonly ConcurrentQueue<object> Pending = new ConcurrentQueue<object>();
        public readonly SemaphoreSlim Signal = new SemaphoreSlim(0);
        public int Cursor;

        public void Push(string hub, string method, object[] args)
        {
            Pending.Enqueue(new Dictionary<string, object> { ["H"] = hub, ["M"] = method, ["A"] = args });
            Signal.Release();
        }
    }

    // What a hub method gets besides its arguments: who called, and a way to answer them or others.
    public class Call
    {
        public Connection Caller;
        public string Hub;
        public ConcurrentDictionary<string, Connection> All;

        public void Reply(string method, params object[] args) => Caller.Push(Hub, method, args);

        public void ToAll(string method, params object[] args)
        {
            foreach (var c in All.Values)
                c.Push(Hub, method, args);
        }
    }

    public static class SignalRHost
    {
        static readonly ConcurrentDictionary<string, Connection> connections = new ConcurrentDictionary<string, Connection>();
        static readonly Dictionary<string, object> hubs = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        static readonly JsonSerializerOptions json = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, IncludeFields = true };
        static readonly JsonSerializerOptions raw = new JsonSerializerOptions { IncludeFields = true };

        public static void AddHub(string name, object hub) => hubs[name] = hub;

        public static void Map(WebApplication app)
        {
            app.MapGet("/signalr/negotiate", (HttpContext ctx) =>
            {
                var id = Guid.NewGuid().ToString();
                // The token given out is the bare connection id, where SignalR 2 hands out a
                // protected token distinct from the ConnectionId.
                connections[id] = new Connection { Id = id };
                return Json(new Dictionary<string, object>
                {
                    ["Url"] = "/signalr",
                    ["ConnectionToken"] = id,
                    ["ConnectionId"] = id,
                    ["KeepAliveTimeout"] = null,
                    ["DisconnectTimeout"] = 30.0,
                    ["ConnectionTimeout"] = 110.0,
                    ["TryWebSockets"] = false,
                    ["ProtocolVersion"] = (string)ctx.Request.Query["clientProtocol"] ?? "1.5",
                    ["TransportConnectTimeout"] = 5.0,
                    ["LongPollDelay"] = 0.0
                });
            });
            app.MapMethods("/signalr/connect", new[] { "GET", "POST" }, (Func<HttpContext, IResult>)(ctx =>
            {
                // Only long polling is served, while SignalR 2 also offers WebSockets, server-sent
                // events and forever frames.
                if (ctx.Request.Query["transport"] != "longPolling")
                    return Results.BadRequest("long polling only");
                var c = Find(ctx);
                return c == null ? Results.BadRequest("unknown connection") : Json(new Dictionary<string, object> { ["C"] = c.Cursor.ToString(), ["S"] = 1, ["M"] = new object[0] });
            }));
            app.MapMethods("/signalr/reconnect", new[] { "GET", "POST" }, (Func<HttpContext, Task<IResult>>)Poll);
            app.MapMethods("/signalr/poll", new[] { "GET", "POST" }, (Func<HttpContext, Task<IResult>>)Poll);
            app.MapGet("/signalr/start", () => Json(new { Response = "started" }));
            app.MapGet("/signalr/ping", () => Json(new { Response = "pong" }));
            app.MapPost("/signalr/abort", (HttpContext ctx) =>
            {
                var c = Find(ctx);
                if (c != null)
                    connections.TryRemove(c.Id, out _);
                return Results.Ok();
            });
            app.MapPost("/signalr/send", (Func<HttpContext, Task<IResult>>)(async ctx =>
            {
                var c = Find(ctx);
                var body = await new System.IO.StreamReader(ctx.Request.Body).ReadToEndAsync();
                var form = Microsoft.AspNetCore.WebUtilities.QueryHelpers.ParseQuery(body);
                var msg = JsonDocument.Parse(form["data"].ToString()).RootElement;
                var hubName = msg.GetProperty("H").GetString();
                var method = msg.GetProperty("M").GetString();
                var callId = msg.TryGetProperty("I", out var i) ? i.ToString() : "0";
                var args = msg.TryGetProperty("A", out var a) ? a.EnumerateArray().ToArray() : new JsonElement[0];
                if (c == null || !hubs.TryGetValue(hubName, out var hub))
                    return Json(new { I = callId, E = "unknown hub " + hubName });
                // Methods are matched with one extra leading Call parameter; SignalR 2 hub methods
                // take only the client's arguments and reach the caller through the Hub base
                // class.
                var target = hub.GetType().GetMethods().FirstOrDefault(m => string.Equals(m.Name, method, StringComparison.OrdinalIgnoreCase)
                    && m.GetParameters().Length == args.Length + 1);
                if (target == null)
                    return Json(new { I = callId, E = "unknown method " + method });
                var ps = target.GetParameters();
                var values = new object[ps.Length];
                values[0] = new Call { Caller = c, Hub = hubName, All = connections };
                for (int k = 0; k < args.Length; k++)
                    values[k + 1] = args[k].ValueKind == JsonValueKind.String && ps[k + 1].ParameterType != typeof(string)
                        ? Convert.ChangeType(args[k].GetString(), ps[k + 1].ParameterType)
                        : args[k].Deserialize(ps[k + 1].ParameterType, json);
                object result;
                // One hub object serves every call under a lock, unlike SignalR 2, which builds a
                // new hub instance for each invocation.
                lock (hub)
                    result = target.Invoke(hub, values);
                return Json(result == null ? (object)new { I = callId } : new { I = callId, R = result });
            }));
        }

        static IResult Json(object value) => Results.Json(value, raw);

        static Connection Find(HttpContext ctx)
        {
            var token = (string)ctx.Request.Query["connectionToken"];
            return token != null && connections.TryGetValue(token, out var c) ? c : null;
        }

        static async Task<IResult> Poll(HttpContext ctx)
        {
            var c = Find(ctx);
            if (c == null)
                return Json(new Dictionary<string, object> { ["D"] = 1, ["M"] = new object[0] });
            // A poll is held at most five seconds, whereas SignalR 2 keeps it open up to the
            // advertised ConnectionTimeout of 110 seconds.
            await c.Signal.WaitAsync(TimeSpan.FromSeconds(5));
            var messages = new List<object>();
            while (c.Pending.TryDequeue(out var m))
                messages.Add(m);
            c.Cursor += messages.Count;
            return Json(new Dictionary<string, object> { ["C"] = c.Cursor.ToString(), ["M"] = messages });
        }
    }
}

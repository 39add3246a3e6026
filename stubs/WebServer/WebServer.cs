// Stand-in for the integration web server that the repositories of src/ call: it serves only their
// routes under api/integration/, keeps what it is sent in memory, per company, and answers from that.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using RaldeNo.Services.Core.Entities;
using RaldeNo.Services.Core.Resource;

namespace RaldeNo.Services.Core.Stubs
{
    /// <summary>
    /// One company as the stand-in keeps it: its settings and password from companies.json, and
    /// what its calls have sent.
    /// </summary>
    public class StoredCompany
    {
        public Company Company { get; set; }

        public string Password { get; set; }

        public List<Access> Accesses { get; } = new List<Access>();

        public List<AccountStatement> AccountStatements { get; set; }

        public List<CommandResponseResource> CommandResponses { get; } = new List<CommandResponseResource>();

        public bool? LinkStatus { get; set; }

        public string IntegrationServiceVersion { get; set; }

        public string LogsServiceVersion { get; set; }
    }

    /// <summary>
    /// Runs the stand-in on one URL; tests start it in-process and read what it stored.
    /// </summary>
    public class WebServer : IDisposable
    {
        private static readonly IsoDateTimeConverter ReplyDates = new IsoDateTimeConverter { DateTimeFormat = "dd/MM/yyyy HH:mm:ss", Culture = CultureInfo.InvariantCulture };

        private readonly WebApplication app;

        public Dictionary<int, StoredCompany> Companies { get; }

        public WebServer(string url, params string[] args)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "companies.json");
            Companies = JsonConvert.DeserializeObject<List<StoredCompany>>(File.ReadAllText(file)).ToDictionary(c => c.Company.Id);

            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls(builder.Configuration["urls"] ?? url);
            app = builder.Build();

            // A handler answers the body to send, or null for 404.
            Map("GET", "companies/{id:int}", (c, r, body) => Id(r) == c.Company.Id ? JsonConvert.SerializeObject(c.Company) : null);
            Map("PUT", "linkstatus", (c, r, body) => { c.LinkStatus = JsonConvert.DeserializeObject<bool>(body); return ""; });
            Map("PUT", "integrationservicestatus", (c, r, body) => { c.IntegrationServiceVersion = r.Query["version"]; return ""; });
            Map("PUT", "logsservicestatus", (c, r, body) => { c.LogsServiceVersion = r.Query["version"]; return ""; });
            Map("POST", "accesses", (c, r, body) =>
            {
                var access = JsonConvert.DeserializeObject<Access>(body);
                access.Id = c.Accesses.Count + 1;
                c.Accesses.Add(access);
                return JsonConvert.SerializeObject(access, ReplyDates);
            });
            Map("PUT", "accesses/{id:int}", (c, r, body) =>
            {
                int id = Id(r);
                int index = c.Accesses.FindIndex(a => a.Id == id);
                if (index < 0) return null;
                var access = JsonConvert.DeserializeObject<Access>(body);
                access.Id = id;
                c.Accesses[index] = access;
                return JsonConvert.SerializeObject(access, ReplyDates);
            });
            Map("PUT", "accesses/close/{id:int}", (c, r, body) =>
            {
                int id = Id(r);
                var access = c.Accesses.FirstOrDefault(a => a.Id == id);
                if (access == null) return null;
                access.Status = Status.Closed;
                return "";
            });
            Map("GET", "accesses", (c, r, body) => JsonConvert.SerializeObject(c.Accesses.Where(a =>
                a.Status.ToString() == r.Query["status"]
                && (!r.Query.ContainsKey("apartment") || a.Apartment.ToString() == r.Query["apartment"])
                && (!r.Query.ContainsKey("login") || a.Login == r.Query["login"])), ReplyDates));
            Map("PUT", "accountStatements", (c, r, body) => { c.AccountStatements = JsonConvert.DeserializeObject<List<AccountStatement>>(body); return ""; });
            Map("POST", "commands", (c, r, body) => { c.CommandResponses.Add(JsonConvert.DeserializeObject<CommandResponseResource>(body)); return ""; });
        }

        public static void Main(string[] args)
        {
            var server = new WebServer("http://127.0.0.1:5080", args);
            Console.WriteLine($"Stand-in integration web server listening on {server.Start()}");
            server.app.WaitForShutdown();
        }

        /// <summary>
        /// Starts listening and returns the address it is bound to (the real port where the URL
        /// asked for port 0).
        /// </summary>
        public string Start()
        {
            app.StartAsync().GetAwaiter().GetResult();
            return app.Urls.First();
        }

        public void Dispose()
        {
            app.StopAsync().GetAwaiter().GetResult();
        }

        private static int Id(HttpRequest request)
        {
            return int.Parse((string)request.RouteValues["id"]);
        }

        private void Map(string method, string route, Func<StoredCompany, HttpRequest, string, string> handle)
        {
            app.MapMethods("/api/integration/" + route, new[] { method }, async (HttpContext context) =>
            {
                var request = context.Request;
                string body = await new StreamReader(request.Body).ReadToEndAsync();
                var company = Authenticate(request);
                if (company == null)
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    return;
                }

                string reply;
                lock (Companies)
                {
                    reply = handle(company, request, body);
                }
                if (method != "GET")
                    Console.WriteLine($"company {company.Company.Id}: {method} {request.Path}{request.QueryString} {body}");

                if (reply == null)
                    context.Response.StatusCode = StatusCodes.Status404NotFound;
                else
                {
                    context.Response.ContentType = "application/json";
                    await context.Response.WriteAsync(reply);
                }
            });
        }

        /// <summary>
        /// Basic auth: the user is the company id, the password that company's.
        /// </summary>
        private StoredCompany Authenticate(HttpRequest request)
        {
            string header = request.Headers.Authorization.ToString();
            if (!header.StartsWith("Basic ")) return null;

            string[] pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))).Split(':', 2);
            return pair.Length == 2 && int.TryParse(pair[0], out int id) && Companies.TryGetValue(id, out var company) && company.Password == pair[1] ? company : null;
        }
    }
}

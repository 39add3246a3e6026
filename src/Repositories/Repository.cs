/*
 * Base class for every repository here. Each instance builds its own RestClient on
 * ApplicationBootStrapper.WebServerUrl, with basic authentication using the company id and the web
 * server password. Those values must therefore be set before any repository is constructed.
 */
using Newtonsoft.Json.Converters;
using RestSharp;
using RestSharp.Authenticators;

namespace RaldeNo.Services.Core.Repositories
{
    public class Repository
    {
        protected RestClient Client;
        /// <summary>
        /// Derived classes pass this converter when parsing replies, so dates in replies must put
        /// the day before the month.
        /// </summary>
        protected IsoDateTimeConverter DateTimeConverter = new IsoDateTimeConverter { DateTimeFormat = "dd/MM/yyyy HH:mm:ss" };

        public Repository()
        {
            string url = $"{ApplicationBootStrapper.WebServerUrl}/";

            Client = new RestClient(url)
            {
                Authenticator = new HttpBasicAuthenticator(ApplicationBootStrapper.CompanyId.ToString(), ApplicationBootStrapper.WebServerPassword)
            };
        }
    }
}

/*
 * Loads company settings and reports link and service status to the web server's api/integration
 * endpoints. In this file, GetById is the only call that looks at the reply, and it parses with
 * default Json.NET settings instead of the base dd/MM/yyyy converter. The three status updates
 * send their value and discard the reply.
 */
using System;
using RaldeNo.Services.Core.Entities;
using Newtonsoft.Json;
using RestSharp;

namespace RaldeNo.Services.Core.Repositories
{
    public class CompanyRepository : Repository, ICompanyRepository
    {
        public Company GetById(int id)
        {
            var request = new RestRequest($"api/integration/companies/{id}", Method.GET);

            var response = Client.Execute(request);

            // Stops on an empty body by throwing, so callers never receive a Company parsed from
            // nothing.
            if (string.IsNullOrEmpty(response.Content)) throw new Exception("Sem resposta do web server");

            return JsonConvert.DeserializeObject<Company>(response.Content);
        }

        public void UpdateLinkStatus(bool active)
        {
            var request = new RestRequest($"api/integration/linkstatus", Method.PUT)
            {
                RequestFormat = DataFormat.Json
            };
            // The boolean becomes the JSON body through RestSharp's serializer, in the JSON format
            // set above.
            request.AddBody(active);

            Client.Execute(request);
        }

        public void UpdateIntegrationServiceStatus(string version)
        {
            var request = new RestRequest($"api/integration/integrationservicestatus", Method.PUT);
            // The version is sent as a query parameter, with no body.
            request.AddQueryParameter("version", version);

            Client.Execute(request);
        }

        public void UpdateLogsServiceStatus(string version)
        {
            var request = new RestRequest($"api/integration/logsservicestatus", Method.PUT);
            request.AddQueryParameter("version", version);

            Client.Execute(request);
        }
    }
}

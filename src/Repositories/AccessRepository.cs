/*
 * Reads and writes Access records through the web server's api/integration/accesses endpoints,
 * using the authenticated client built in Repository. Request bodies are serialized with default
 * Json.NET settings, while replies are parsed with the base class's dd/MM/yyyy HH:mm:ss converter,
 * so outgoing and incoming date formats differ. The three listing calls all filter on Open status
 * and differ only in an added apartment or login filter. Add and Update return the object parsed
 * from the server's reply, not the argument that was passed in.
 */
using System.Collections.Generic;
using RaldeNo.Services.Core.Entities;
using Newtonsoft.Json;
using RestSharp;

namespace RaldeNo.Services.Core.Repositories
{
    public class AccessRepository : Repository, IAccessRepository
    {
        public Access Add(Access access)
        {
            var request = new RestRequest("api/integration/accesses", Method.POST)
            {
                RequestFormat = DataFormat.Json,
            };
            // Json.NET writes both IntegrationAdditionalInformation and the computed
            // AdditionalInformation property, because both are public with getters, so the ids
            // appear twice in the body.
            request.AddParameter("application/json", JsonConvert.SerializeObject(access), ParameterType.RequestBody);

            var response = Client.Execute(request);

            // Callers get what the server sent back, so any values the server fills in are visible
            // only through this return value.
            return JsonConvert.DeserializeObject<Access>(response.Content, DateTimeConverter);
        }

        public Access Update(Access access)
        {
            // The route carries the record's id, so an id of 42 targets
            // api/integration/accesses/42. The body still carries the full object.
            var request = new RestRequest($"api/integration/accesses/{access.Id}", Method.PUT)
            {
                RequestFormat = DataFormat.Json
            };
            request.AddParameter("application/json", JsonConvert.SerializeObject(access), ParameterType.RequestBody);

            var response = Client.Execute(request);

            return JsonConvert.DeserializeObject<Access>(response.Content, DateTimeConverter);
        }


        public ICollection<Access> GetActiveByApartment(int apartment)
        {
            var request = new RestRequest("api/integration/accesses", Method.GET);
            request.AddQueryParameter("apartment", apartment.ToString());
            // Enum ToString sends the text "Open", not its numeric value.
            request.AddQueryParameter("status", StatusFilter.Open.ToString());

            var response = Client.Execute(request);

            return JsonConvert.DeserializeObject<ICollection<Access>>(response.Content, DateTimeConverter);
        }

        public ICollection<Access> GetCurrentAccesses()
        {
            var request = new RestRequest("api/integration/accesses", Method.GET);
            request.AddQueryParameter("status", StatusFilter.Open.ToString());

            var response = Client.Execute(request);

            return JsonConvert.DeserializeObject<ICollection<Access>>(response.Content, DateTimeConverter);
        }

        public ICollection<Access> GetCurrentAccessesForLogin(string login)
        {
            var request = new RestRequest("api/integration/accesses", Method.GET);
            request.AddQueryParameter("status", StatusFilter.Open.ToString());
            // This is sent together with the status filter, so only open accesses with that exact
            // login are requested.
            request.AddQueryParameter("login", login);

            var response = Client.Execute(request);

            return JsonConvert.DeserializeObject<ICollection<Access>>(response.Content, DateTimeConverter);
        }

        public void Close(int accessId)
        {
            // Closing is a PUT with no body: the id goes in the route, and the reply is not read.
            var request = new RestRequest($"api/integration/accesses/close/{accessId}", Method.PUT)
            {
                RequestFormat = DataFormat.Json
            };

            Client.Execute(request);
        }
    }
}

/*
 * Posts a CommandResponseResource to api/integration/commands to report how a command went.
 * AddBody serializes it with RestSharp's own JSON handling rather than Json.NET, and the reply is
 * ignored.
 */
using RaldeNo.Services.Core.Resource;
using RestSharp;

namespace RaldeNo.Services.Core.Repositories
{
    public class CommandRepository : Repository, ICommandRepository
    {
        public void AnswerNotification(CommandResponseResource resource)
        {
            var request = new RestRequest("api/integration/commands", Method.POST)
            {
                RequestFormat = DataFormat.Json,
            };
            request.AddBody(resource);

            Client.Execute(request);
        }
    }
}

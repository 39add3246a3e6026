/*
 * Sends the whole list of statements to api/integration/accountStatements in one PUT, serialized
 * with Json.NET. The reply is discarded.
 */
using System.Collections.Generic;
using RaldeNo.Services.Core.Entities;
using Newtonsoft.Json;
using RestSharp;

namespace RaldeNo.Services.Core.Repositories
{
    public class AccountStatementRepository : Repository, IAccountStatementRepository
    {
        public void Update(List<AccountStatement> accountStatements)
        {
            var request = new RestRequest("api/integration/accountStatements", Method.PUT)
            {
                RequestFormat = DataFormat.Json
            };
            // Item DateTime values are written in Json.NET's default ISO format here, not in the
            // dd/MM/yyyy form used for parsing replies.
            request.AddParameter("application/json", JsonConvert.SerializeObject(accountStatements), ParameterType.RequestBody);

            Client.Execute(request);
        }
    }
}

/*
 * Contract for sending account statements to the server in one batch.
 */
using System.Collections.Generic;
using RaldeNo.Services.Core.Entities;

namespace RaldeNo.Services.Core.Repositories
{
    public interface IAccountStatementRepository
    {
        void Update(List<AccountStatement> accountStatements);
    }
}

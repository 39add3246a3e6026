/*
 * Contract for adding, updating, closing and listing Access records. AccessRepository implements
 * it over the web server's REST API.
 */
using System.Collections.Generic;
using RaldeNo.Services.Core.Entities;

namespace RaldeNo.Services.Core.Repositories
{
    public interface IAccessRepository
    {
        Access Add(Access access);

        Access Update(Access access);

        void Close(int accessId);

        ICollection<Access> GetActiveByApartment(int apartment);

        ICollection<Access> GetCurrentAccesses();

        ICollection<Access> GetCurrentAccessesForLogin(string login);
    }
}

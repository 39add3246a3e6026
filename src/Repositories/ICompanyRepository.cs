/*
 * Contract for loading company settings and reporting the link status and service versions.
 */
using RaldeNo.Services.Core.Entities;

namespace RaldeNo.Services.Core.Repositories
{
    public interface ICompanyRepository
    {
        Company GetById(int id);

        void UpdateLinkStatus(bool active);

        void UpdateIntegrationServiceStatus(string version);

        void UpdateLogsServiceStatus(string version);
    }
}

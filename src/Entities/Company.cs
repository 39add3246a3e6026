/*
 * Company settings loaded by CompanyRepository.GetById: the statement flag, the PMS integration
 * setup and the Mikrotik connection details.
 */
namespace RaldeNo.Services.Core.Entities
{
    public class Company
    {
        public int Id { get; set; }

        public bool EnableAccountStatement { get; set; }

        public IntegrationConfiguration IntegrationConfiguration { get; set; }

        public MikrotikConfiguration MikrotikConfiguration { get; set; }
    }
}

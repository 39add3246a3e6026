/*
 * Address and credentials for a company's Mikrotik device, held by Company.
 */
namespace RaldeNo.Services.Core.Entities
{
    public class MikrotikConfiguration
    {
        public string Ip { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }
    }
}

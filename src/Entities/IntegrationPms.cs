/*
 * Names the PMS integrations selectable through IntegrationConfiguration.Pms.
 */
namespace RaldeNo.Services.Core.Entities
{
    public enum IntegrationPms
    {
        Txt,
        Cm,
        Volux,
        Queops,
        CmWeb,
        Checkin,
        Lotus,
        Sesc,
        CmSqlServer
    }
}

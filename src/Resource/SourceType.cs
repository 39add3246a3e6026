/*
 * Three source kinds: the web app, a service, and a service run every second.
 */
namespace RaldeNo.Services.Core.Resource
{
    public enum SourceType
    {
        WebApp,

        Service,

        ServiceEverySecond
    }
}

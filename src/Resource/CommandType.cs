/*
 * Kinds of command whose results CommandResponseResource reports.
 */
namespace RaldeNo.Services.Core.Resource
{
    public enum CommandType
    {
        Ping,

        GetUser,

        RemoveUser,

        DownloadFile
    }
}

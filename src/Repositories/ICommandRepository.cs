/*
 * Contract for reporting a command's outcome back to the server.
 */
using RaldeNo.Services.Core.Resource;

namespace RaldeNo.Services.Core.Repositories
{
    public interface ICommandRepository
    {
        void AnswerNotification(CommandResponseResource resource);
    }
}

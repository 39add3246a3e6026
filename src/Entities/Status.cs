/*
 * Open or closed state of an Access record.
 */
namespace RaldeNo.Services.Core.Entities
{
    public enum Status
    {
        Open,
        Closed
    }
}

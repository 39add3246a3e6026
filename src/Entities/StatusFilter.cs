namespace RaldeNo.Services.Core.Entities
{
    /// <summary>
    /// Query filter; only Open is sent by the shown repository calls.
    /// </summary>
    public enum StatusFilter
    {
        All,
        Open,
        Closed
    }
}

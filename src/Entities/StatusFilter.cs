namespace RaldeNo.Services.Core.Entities
{
    /// <summary>
    /// Query filter; only Open is sent by the repository calls.
    /// </summary>
    public enum StatusFilter
    {
        All,
        Open,
        Closed
    }
}

namespace RaldeNo.Services.Core
{
    /// <summary>
    /// The web server settings that the calling program sets before it creates a repository;
    /// Repository reads them in its constructor.
    /// </summary>
    public static class ApplicationBootStrapper
    {
        /// <summary>
        /// The server's base address, without a trailing slash.
        /// </summary>
        public static string WebServerUrl { get; set; }

        /// <summary>
        /// The same id as Company.Id, sent as the basic-auth user name.
        /// </summary>
        public static int CompanyId { get; set; }

        public static string WebServerPassword { get; set; }
    }
}

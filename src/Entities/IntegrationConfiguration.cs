/*
 * Settings for linking a PMS to the access system. They cover which PMS is used, input and output
 * paths, an integration URL or a connection string with an optional custom select, the default
 * connection plan, how logins and passwords are formed, an end time, and whether multiple
 * check-ins are allowed.
 */
using System;

namespace RaldeNo.Services.Core.Entities
{
    public class IntegrationConfiguration
    {
        public IntegrationPms Pms { get; set; }

        public string InputPath { get; set; }

        public string OutputPath { get; set; }

        public int ConnectionPlanId { get; set; }

        public LoginPasswordType LoginType { get; set; }

        public LoginPasswordType PasswordType { get; set; }

        public TimeSpan EndTime { get; set; }

        public bool AllowMultipleCheckin { get; set; }

        public string IntegrationUrl { get; set; }

        public string ConnectionString { get; set; }

        public string CustomSelect { get; set; }
    }
}

/*
 * Outcome of one command: its id and type, a text response and whether it succeeded.
 */
using System;

namespace RaldeNo.Services.Core.Resource
{
    public class CommandResponseResource
    {
        public int Id { get; set; }

        public CommandType Type { get; set; }

        public string Response { get; set; }

        public bool IsSuccess { get; set; }
    }
}

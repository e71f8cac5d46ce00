/*
 * Exception type whose message defaults to an empty string when none is given.
 */
using System;

namespace AgentClient.Core.Common
{
    public class InvalidStateOrNotPermittedException : Exception
    {
        public InvalidStateOrNotPermittedException(string message = "") : base(message)
        {
        }
    }
}

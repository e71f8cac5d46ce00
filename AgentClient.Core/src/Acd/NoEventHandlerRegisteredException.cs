/*
 * Exception with no message or data; its type alone signals the case.
 */
using System;

namespace AgentClient.Core.Acd
{
    public class NoEventHandlerRegisteredException : Exception
    {
        public NoEventHandlerRegisteredException()
        {
        }
    }
}

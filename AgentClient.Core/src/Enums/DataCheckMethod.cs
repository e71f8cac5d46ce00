/*
 * Combinable set of data checks; Inactive 0 means none, e.g. Bank | Phone = 9.
 */
using System;

namespace AgentClient.Core.Enums
{
    [Flags]
    internal enum DataCheckMethod
    {
        Inactive    = 0,
        Bank        = 1,
        Address     = 2,
        Extended    = 4,
        Phone       = 8,
        AddressSmart = 16
    }
}

/*
 * Internal option bits in a 16-bit field; setting both gives 0x0101.
 */
using System;

namespace AgentClient.Core.Enums;

[Flags]
internal enum Options : ushort
{
    Crypted = 0x0001,
    HandShake = 0x0100
}

/*
 * Combinable hotkey modifier bits; Control | Shift, for example, is 6.
 */
using System;

namespace AgentClient.Core.Enums;

[Flags]
public enum HotKeyModifiers {
    Alt = 0x0001,
    Control = 0x0002,
    Shift = 0x0004
}

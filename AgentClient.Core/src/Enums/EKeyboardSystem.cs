/*
 * Flag and input-type values for keyboard input, with one member in each enum.
 */
using System;

namespace AgentClient.Core.Enums;

[Flags]
public enum KeyboardFlag : uint
{
    Keyup = 0x0002,
}

public enum InputType : uint
{
    Keyboard = 1,
}

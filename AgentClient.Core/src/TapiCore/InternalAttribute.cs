using System;

namespace AgentClient.Core.TapiCore;

/// <summary>
/// Marks a field of a TapiStruct that is no part of the TAPI structure, so ByteCopy leaves it out.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class InternalAttribute : Attribute
{
}

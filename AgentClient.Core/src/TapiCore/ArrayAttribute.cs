using System;

namespace AgentClient.Core.TapiCore;

/// <summary>
/// Gives the number of elements of an array field of a TapiStruct.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class ArrayAttribute : Attribute
{
    public ArrayAttribute(int size)
    {
        Size = size;
    }

    public int Size { get; }
}

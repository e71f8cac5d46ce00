/*
 * Left or right field alignment; numbering starts at 1, so zero has no name.
 */
namespace AgentClient.Core.Enums;

public enum FieldAligment
{
    Left = 1, 
    Right = 2
}

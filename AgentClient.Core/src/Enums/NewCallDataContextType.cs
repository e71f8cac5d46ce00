/*
 * Kind of new-call data: fixed field, optional field, or region, numbered 0 to 2.
 */
namespace AgentClient.Core.Enums;

public enum NewCallDataContextType
{
    FixField,
    OptionalField,
    Region
}

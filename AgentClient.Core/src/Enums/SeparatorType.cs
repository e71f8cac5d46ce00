/*
 * Separator position: Post is 0 and Pre is 1.
 */
namespace AgentClient.Core.Enums;

public enum SeparatorType {
    Post,
    Pre
}

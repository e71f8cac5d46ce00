/*
 * Shell feature type: Undefined is 0 and HttpRequestBlock is 1.
 */
namespace AgentClient.Core.Enums;

public enum ShellExecuteAcdFeatureType
{
    Undefined = 0,
    HttpRequestBlock = 1
}

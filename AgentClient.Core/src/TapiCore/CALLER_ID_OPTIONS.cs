/*
 * Caller id handling: default, block, or present, numbered 0 to 2.
 */
namespace AgentClient.Core.TapiCore;

public enum CALLER_ID_OPTIONS
{

    DEFAULT,
    BLOCK,
    PRESENT
}

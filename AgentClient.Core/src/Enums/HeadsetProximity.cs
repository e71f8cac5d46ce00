/*
 * Headset proximity levels, numbered 0 for Near up to 2 for OutOfRange.
 */
namespace AgentClient.Core.Enums;

public enum HeadsetProximity {
    Near, 
    Far, 
    OutOfRange
}

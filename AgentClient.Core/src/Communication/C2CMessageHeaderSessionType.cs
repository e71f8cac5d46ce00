/*
 * Names the session kinds a message header can carry, with values zero to three.
 */
namespace AgentClient.Core.Communication
{
    public enum C2CMessageHeaderSessionType
    {
        /// <summary>
        /// Being zero, EveryThing is this enum's default value.
        /// </summary>
        EveryThing = 0x00,				
        PCWin = 0x01,						
        PCWeb = 0x02,						
        SingleSession = 0x03
    }
}

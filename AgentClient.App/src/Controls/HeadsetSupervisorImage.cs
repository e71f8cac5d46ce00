/*
 * Two headset supervisor image choices, with fixed values 2 and 3.
 */
namespace AgentClient.App.Controls
{
    enum HeadsetSupervisorImage
    {
        Green = 2,
        Grey = 3
    }
}

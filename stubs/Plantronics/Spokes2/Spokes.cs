// Stand-in for the Spokes SDK 2 wrapper (AgentClient.Softphone.Plantronics.Spokes). It raises the
// event args AgentClient.Softphone declares, so that project compiles this file in.
using Interop.Plantronics;

namespace AgentClient.Softphone.Plantronics
{
    public class Spokes : SpokesSession<ButtonPressArgs, MuteChangedArgs, AttachedArgs, SpokesDeviceCaps>
    {
        public static Spokes Instance { get; } = new Spokes();
    }
}

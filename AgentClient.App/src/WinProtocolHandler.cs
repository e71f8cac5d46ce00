using System.Windows.Forms;
using AgentClient.App.Forms;
using AgentClient.Core;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App
{
    /// <summary>
    /// Forwards click-to-dial startup data to an instance that is already running, through a named
    /// pipe.
    /// </summary>
    public class WinProtocolHandler
    {
        /// <summary>
        /// Checks if the given startup information should trigger an action like a click to dial in the already running application.
        /// It will send a message to the pipe server of the running process.
        /// </summary>
        /// <param name="info">The startup info to handle</param>
        /// <returns>true, when an action has to be executed otherwise false</returns>
        public static bool HandleProtocolDatas( StartUpInfo info )
        {
            bool shouldContinueStartingApplication = false;

            if ( info != null && info.HasProtocolData )
            {
                // The pipe name must match the running instance's server exactly.
                string pipeName = "4C_PCW_PP";

                // With no open pipe there is no running instance, and false lets this process
                // start itself.
                if ( PipeClient.PipeIsOpen( pipeName ) )
                {
                    PipeClient pipeClient = new PipeClient( pipeName );

                    if ( info.HasProtocolData )
                    {
                        pipeClient.SendSimpleMessage( info.ProtocolMessage );
                        // Despite the name, true means the message was delivered, and the caller
                        // should not start another instance.
                        shouldContinueStartingApplication = true;
                    }

                    pipeClient.Close();
                }
            }

            return shouldContinueStartingApplication;
        }
    }
}

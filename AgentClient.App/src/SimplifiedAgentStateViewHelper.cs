/*
 * Caches agent state images by symbol size in a static dictionary that the static constructor
 * fills once. A state image is looked up by using the state value as a list index.
 */
using System.Collections.Generic;
using System.Drawing;
using AgentClient.App.Properties;
using AgentClient.Core.Supervisor;

namespace AgentClient.App
{
    internal static class SimplifiedAgentStateViewHelper
    {
        private static readonly Dictionary< StateSymbolSize, List< Image > > stateImageLists;

        static SimplifiedAgentStateViewHelper()
        {
            stateImageLists = new Dictionary< StateSymbolSize, List< Image > >();

            //Symbols für Userstatus (große Symbole)
            var stateImages = new List< Image >();

            // Auffüllen der Listen für die Images des Agentenstatus
            for (SimplifiedAgentStateValues index = 0; index <= SimplifiedAgentStateValues.Idle; index++)
            {
                // One image per state value from 0 through Idle, so the list index equals the enum
                // value cast to int.
                stateImages.Add(AcdAgentStateView.GetImageAgentStatus23X20(index)); 
            }

            // Size23X20 is the only size stored, so asking for any other size throws
            // KeyNotFoundException.
            stateImageLists.Add(StateSymbolSize.Size23X20, stateImages);

            var imageListStates = new Dictionary< AgentSymbolSize, List< Image > >();
            // kleine Symbole
            var imageList16 = new List< Image >();
            imageList16.Add(Properties.Resources.Agent_Inactive_16x16);
            imageList16.Add(Properties.Resources.user_25x25);
            imageList16.Add(Properties.Resources.user_25x25);
            imageListStates.Add(AgentSymbolSize.Size32X32, imageList16);

            //Symbole für Userstatus (normale Symbole)
            var imageList32 = new List< Image >();
            imageList32.Add(Properties.Resources.Agent_Inactive_16x16);
            imageList32.Add(Properties.Resources.user_25x25);
            imageList32.Add(Properties.Resources.user_25x25);
            imageListStates.Add(AgentSymbolSize.Size16X16, imageList32);
        }

        /// <summary>
        /// Uses simplifiedState.Value as the index, like the overload below but without its
        /// NotInGroup case.
        /// </summary>
        internal static Image GetStateImage(SimplifiedAgentState simplifiedState, StateSymbolSize size)
        {
            return stateImageLists[size][ (int)simplifiedState.Value ];
        }

        internal static Image GetStateImage(SimplifiedAgentStateValues simplifiedStateValue, StateSymbolSize size, bool notInGroup = false)
        {
            // NotInGroup with notInGroup set maps to index 8 instead of its own index. Index 8
            // must lie within the (int)Idle + 1 images built above.
            if (notInGroup && simplifiedStateValue == SimplifiedAgentStateValues.NotInGroup) return stateImageLists[size][8];
            return stateImageLists[size][ (int)simplifiedStateValue ];
        }
    }
}

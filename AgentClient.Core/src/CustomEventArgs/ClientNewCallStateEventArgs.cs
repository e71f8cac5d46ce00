using System;
using AgentClient.Core.Enums;

namespace AgentClient.Core.CustomEventArgs
{
   
    
        /// <summary>
        /// Hanles the ClientNewCallStateEventArgs
        /// </summary>
        public class ClientNewCallStateEventArgs: EventArgs
        {

            #region ========== Constructor ==========
            private readonly NewCallContextState contextState;

            /// <summary>
            /// Initializes a new instance of the <see cref="ClientNewCallStateEventArgs" /> class.
            /// </summary>
            /// <param name="contextState">State of the context.</param>
            public ClientNewCallStateEventArgs(NewCallContextState contextState)
            {
                this.contextState = contextState;
            }

            /// <summary>
            /// Gets the state of the context.
            /// </summary>
            /// <value>
            /// The state of the context.
            /// </value>
            public NewCallContextState ContextState
            {
                get
                {
                    return this.contextState;
                }
            }
            #endregion ========== End Constructor ==========
        }
}

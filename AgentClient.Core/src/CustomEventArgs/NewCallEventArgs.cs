using System;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Enums;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Both values are fixed at construction; NewCallType always has a value, while NewCall may be
    /// null.
    /// </summary>
    public class NewCallEventArgs : EventArgs
    {
        #region ========== Constructor ==========
        private readonly NewCall newCall;
        private readonly NewCallerEventTyp newCallType;

        /// <summary>
        /// Initializes a new instance of the <see cref="NewCallEventArgs" /> class.
        /// </summary>
        /// <param name="newCall">The new call.</param>
        public NewCallEventArgs(NewCall newCall)
        {
            this.newCall = newCall;
            this.newCallType = NewCallerEventTyp.Normal;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NewCallEventArgs" /> class.
        /// </summary>
        /// <param name="newCall">The new call.</param>
        /// <param name="type">The type.</param>
        public NewCallEventArgs(NewCall newCall, NewCallerEventTyp type)
        {
            this.newCall = newCall;
            this.newCallType = type;
        }

        /// <summary>
        /// Gets the new call.
        /// </summary>
        /// <value>
        /// The new call.
        /// </value>
        public NewCall NewCall
        {
            get
            {
                return this.newCall;
            }
        }

        /// <summary>
        /// Gets the type of the new call.
        /// </summary>
        /// <value>
        /// The type of the new call.
        /// </value>
        public NewCallerEventTyp NewCallType
        {
            get
            {
                return this.newCallType;
            }
        }
        #endregion ========== End Constructor ==========
    }
}

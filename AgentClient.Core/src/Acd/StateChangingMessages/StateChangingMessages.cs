/*
 * Decodes the two incoming state-change messages into state objects. Each constructor splits the
 * payload into data items. The first item selects the state class, which is then built by
 * reflection. ChangeMuteState hands this to an attribute-based factory and passes a second integer
 * item on as a constructor argument. ChangeUmsState looks the value up in a fixed table of
 * parameterless constructors. In both, a failure is only logged and State stays null.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Common.MuteStates;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;
using System;
using System.Collections.Generic;
using System.Reflection;
using AgentClient.Core.Acd.Ums.UmsStates;
using AgentClient.Core.Acd.Ums;

namespace AgentClient.Core.Acd.StateChangingMessages
{
    [PowerMessage(MessageId = PowerMessageId.AcdTransitMuteState)]
    public class ChangeMuteState : PowerMessage
    {
        /// <summary>
        /// The factory is set up for state constructors taking one int, matching the single
        /// argument passed in the constructor below.
        /// </summary>
        static readonly AttributeBasedFactory<MuteState, MuteStateAttribute>
            StateFactory = new AttributeBasedFactory<MuteState, MuteStateAttribute>(new Type[] { typeof(int) });
        
        public ChangeMuteState(PowerHeader header, string data)
            : base(header)
        {
            // Any failure while parsing or creating the state is logged and swallowed, so the
            // message still exists but State remains null.
            try
            {
                DataItems items = new DataItems(data, 0, false);

                int stateValue = items[0].GetInt();
                int tmpStateValue = items[1].GetInt();

                // For items "3" and "7", the factory is asked for the state registered under 3 and
                // receives 7 as its constructor argument.
                State = StateFactory.Create(stateValue, new object[] { tmpStateValue });
            }
            catch(Exception ex)
            {
                Logger.ErrorException(ex, null);
            }
        }


        public MuteState State
        {
            get;
            protected set;
        }
    }

    [PowerMessage(MessageId = PowerMessageId.AcdTransitUmsState)]
    public class ChangeUmsState : PowerMessage
    {
        /// <summary>
        /// Filled once by the static constructor with four entries and only read after that.
        /// </summary>
        static readonly Dictionary<UmsStateValues, ConstructorInfo> stateContructors = new Dictionary<UmsStateValues, ConstructorInfo>();

        static ChangeUmsState()
        {
            stateContructors.Add(UmsStateValues.Idle, typeof(Idle).GetConstructor(new Type[] { }));
            stateContructors.Add(UmsStateValues.WaitingForUms, typeof(Waiting).GetConstructor(new Type[] { }));
            stateContructors.Add(UmsStateValues.ProcessingUms, typeof(Processing).GetConstructor(new Type[] { }));
            stateContructors.Add(UmsStateValues.ReservedForMessage, typeof(Reserved).GetConstructor(new Type[] { }));
        }

        public ChangeUmsState(PowerHeader header, string data)
            : base(header)
        {
            DataItems items = new DataItems(data, 0, false);

            UmsStateValues stateValue = (UmsStateValues)items[0].GetInt();

            ConstructorInfo info;
            // A value without an entry is logged as unknown and leaves State null.
            if (stateContructors.TryGetValue(stateValue, out info))
                State = (UnifiedMessagingServiceState)info.Invoke(new object[] { });
            else
                Logger.Error("Unknown value ({0}) for ChangeUmsState received", new object[] { stateValue });
        }

        public UnifiedMessagingServiceState State
        {
            get;
            protected set;
        }
    }
}

using System;
using System.Threading;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.Core.TapiCore;

    /// <summary>
    /// Contract for one telephone line that opens, closes, creates calls and tracks how many calls
    /// it owns.
    /// </summary>
    public interface ITapiLine {
/// <summary>
        /// Occurs when a new call has been created
        /// </summary>
        event EventHandler<TapiCallEventArgs> NewCall;
        /// <summary>
        /// Occurs when this instance has been closed
        /// </summary>
        event EventHandler<TapiLineEventArgs> Closed;
        /// <summary>
        /// Occurs when this instance has been opened
        /// </summary>
        event EventHandler<TapiLineEventArgs> Opened;
        /// <summary>
        /// Occurs when the number of calls has changed
        /// </summary>
        event EventHandler<IntegerEventArgs> CallsCountChanged;
        /// <summary>
        /// Closes this instance
        /// </summary>
        LineReturn Close();
        /// <summary>
        /// Gets the permanent line identifier
        /// </summary>
        int PermanentLineId { get; }
        /// <summary>
        /// Opens this instance
        /// </summary>
        LineReturn Open();
        /// <summary>
        /// Drops the line to complete registration
        /// </summary>
        void DropLineComplete();
        /// <summary>
        /// Drops the line to complete registration with a callback
        /// </summary>
        /// <param name="callback">Method which will be executed after line is dropped</param>
        void DropLineComplete(WaitCallback callback);
        /// <summary>
        /// Create a call from this line
        /// </summary>
        ITapiCall MakeCall(string phoneNumber, int countryCode = 0);
        /// <summary>
        /// Create a call from this line
        /// </summary>
        ITapiCall MakeCall(string completeNumber, string agentNumber, int countryCode = 0, string currentAgentNumber = "");
        /// <summary>
        /// Gets the current number of calls
        /// </summary>
        int CallsCount { get; }

        /// <summary>
        /// Native line handle used to route incoming line messages to this instance.
        /// </summary>
        IntPtr Handle { get; }

        void HandleMessage(Linemessage message);

        /// <summary>
        /// AddCall and RemoveCall change CallsCount, which is what CallsCountChanged reports.
        /// </summary>
        void AddCall(ITapiCall tapiCall);

        Tapi Tapi { get; }

        bool IsCallFeatureAvailable(LINECALLFEATURE lINECALLFEATURE);

        /// <summary>
        /// The callback runs once the call has been removed.
        /// </summary>
        void RemoveCall(ITapiCall tapiCall, WaitCallback callback);

        string DialableAddress { get; }

        void OnNewCall(ITapiCall tapiCall);

        string Name { get; }

        /// <summary>
        /// Length of internal numbers on this line.
        /// </summary>
        int InternalLength { get; }

        void Answer();

        void Dispose();
        void SetOwner();
    }

/*
 * Holds a call reason chosen for a call, together with its start time, an optional duration and
 * free-text fields keyed by number. The constructor takes only the keys of the given text fields
 * and starts every value empty; SetGroupField later fills values for those keys alone. IsComplete
 * needs a call reason to be set, and WasSend records one way that the entry has been sent.
 */
using System;
using System.Collections.Generic;

namespace AgentClient.Core.Acd
{
    public class TimeDependantCallReason
    {
        // ReSharper disable once InconsistentNaming
        private TreeCallReason callReason;
        // ReSharper disable once InconsistentNaming
        private bool wasSend;
        // ReSharper disable once InconsistentNaming
        private Dictionary<int, string> callReasonTextFields;
        // ReSharper disable once InconsistentNaming
        private DateTime startTimeSpan;

        public TimeDependantCallReason(DateTime startTimeSpan, Dictionary<int, string> callReasonTextFields)
        {
            this.startTimeSpan = startTimeSpan;
            // A new dictionary is always created, so a null argument yields no fields rather than
            // null; for example, input {1:"a", 2:"b"} becomes {1:"", 2:""}.
            this.callReasonTextFields = new Dictionary<int, string>();
            if (callReasonTextFields == null)
                return;
            foreach (KeyValuePair<int, string> keyValuePair in callReasonTextFields)
            {
                this.callReasonTextFields.Add(keyValuePair.Key, string.Empty);
            }
        }

        public TimeDependantCallReason(DateTime dateTime, Dictionary<int, string> dictionary, double duration) :
            this(dateTime, dictionary)
        {
            Duration = duration;
        }

        public void SetGroupField(int key, string value)
        {
            // Unknown keys are ignored, so only fields named at construction can be filled.
            if (callReasonTextFields.ContainsKey(key))
            {
                callReasonTextFields[key] = value;
            }
        }

        public bool IsComplete()
        {
            // Returns false whenever CallReason is null.
            return !Equals(startTimeSpan, new TimeSpan(0)) && callReason != null;
        }

        public bool WasSend
        {
            get { return wasSend; }
            // Setting false is ignored: once true, the flag stays true.
            set
            {
                if (value)
                    wasSend = true;
            }
        }

        public TreeCallReason CallReason
        {
            get { return callReason; }
            set { callReason = value; }
        }

        public Dictionary<int, string> CallReasonTextFields
        {
            get { return callReasonTextFields; }
            // Replaces the whole dictionary, bypassing the key set taken in the constructor.
            set { callReasonTextFields = value; }
        }

        public DateTime StartTimeSpan
        {
            get { return startTimeSpan; }
            set { startTimeSpan = value; }
        }

        public double Duration { get; set; }
    }
}

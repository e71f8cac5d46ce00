/*
 * Carries an ACD call, its state controller and its voice recording controller. All three start
 * null, are filled through their setters, and IsSetted reports whether all three were given.
 */
using System;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.VoiceRecording;

namespace AgentClient.Core.CustomEventArgs
{
    public class GetAcdCallEventArgs : EventArgs
    {
        private Call acdCall;

        private StateController acdStateController;

        private VoiceRecordingController recordingController;

        public Call AcdCall
        {
            get 
            { 
                return this.acdCall; 
            }

            set
            {
                this.acdCall = value;
            }
        }

        public StateController AcdStateController
        {
            get 
            { 
                return this.acdStateController; 
            }
            
            set 
            { 
                this.acdStateController = value; 
            }
        }

        public VoiceRecordingController RecordingController
        {
            get
            {
                return this.recordingController;
            }

            set
            {
                this.recordingController = value;
            }
        }

        /// <summary>
        /// True only when none of the three is null; a call and state controller without a
        /// recording controller, for example, gives false.
        /// </summary>
        public bool IsSetted
        {
            get
            {
                return this.acdCall != null && this.acdStateController != null && this.recordingController != null;
            }
        }
    }
}

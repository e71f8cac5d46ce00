/*
 * Keeps the agent's appointment and backtemplate lists, their server totals and the next upcoming
 * appointments, all fed by events from AppointmentProxy, and signals AppointmentIsUp when one is
 * due. A request goes out only while AbleToInquiryAgentsAppointments is true. Sending clears that
 * flag, and an appointments response, a general response or a confirmed login sets it again. The
 * IsAppointment flag of each response decides whether it replaces the appointment set or the
 * backtemplate set. The first next-appointments data starts a one-minute timer that checks the
 * head of each next list.
 */
using System;
using System.Collections.Generic;
using System.Timers;

using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Dialer.Appointment
{
    public class AppointmentController : ControllerBase, IDisposable
    {
        private readonly AppointmentProxy proxy;
        private readonly int appointmentReminderBlinkTime;

        private List<Appointment> personalAppointments;
        private List<Appointment> globalAppointments;
        private int numberOfGlobalAppointments;
        private int numberOfPersonalAppointments;

        /// <summary>
        /// Second set of lists, filled by responses whose IsAppointment flag is false.
        /// </summary>
        private List<Appointment> personalBacktemplate;
        private List<Appointment> globalBacktemplate;
        private int numberOfGlobalBacktemplate;
        private int numberOfPersonalBacktemplate;

        private List<Appointment> nextPersonalAppointments;
        private List<Appointment> nextGlobalAppointments;
        private readonly Timer reminderTimer;

        public event EventHandler<BoolBoolEventArgs> AgentsAppointmentsChanged;

        public event EventHandler NextAppointmentsChanged;

        public event EventHandler FeaturesChanged;

        public event EventHandler<ClientInTaskbarBlinkingEventArgs> AppointmentIsUp;

        /// <summary>
        /// Gate allowing one outstanding list request at a time; it starts as true.
        /// </summary>
        private bool ableToInquiryAgentsAppointments;

        internal AppointmentController(AppointmentProxy proxy, int appointmentReminderBlinkTime) 
        {
            this.proxy = proxy;
            this.appointmentReminderBlinkTime = appointmentReminderBlinkTime;

            numberOfGlobalAppointments = 0;
            numberOfPersonalAppointments = 0;

            ableToInquiryAgentsAppointments = true;
            proxy.AgentsAppointmentsReceived += HandleAgentsAppointmentsReceived;
            proxy.NextAppointmentsDataReceived += HandleNextAppointmentDataReceived;

            proxy.AgentsAppointmentsGeneralResponseReceived += HandleAgentsAppointmentsGeneralResponseReceived;
            proxy.LoginConfirmed += HandleLoginConfirmed;
            proxy.Agent.FeaturesChanged += HandleFeaturesChanged;

            personalAppointments = new List<Appointment>();
            globalAppointments = new List<Appointment>();

            personalBacktemplate = new List<Appointment>();
            globalBacktemplate = new List<Appointment>();

            nextPersonalAppointments = new List<Appointment>();
            nextGlobalAppointments = new List<Appointment>();
            
            // 60000 ms, so the due check runs once a minute. The timer is started by
            // HandleNextAppointmentDataReceived, not here. System.Timers.Timer raises Elapsed on a
            // thread-pool thread, so AppointmentIsUp arrives off the caller's thread.
            reminderTimer = new Timer(60000);
            reminderTimer.Elapsed += HandleReminderTimerElapsed;
        }

        /// <summary>
        /// A general response to the appointments request also reopens the gate, so inquiries are
        /// not left blocked when no list response follows.
        /// </summary>
        private void HandleAgentsAppointmentsGeneralResponseReceived(object sender, GeneralResponseEventArgs args)
        {
            ResetRequestBlocks();
        }

        /// <summary>
        /// A confirmed login reopens the gate too, which clears a block left by a request that
        /// never got an answer.
        /// </summary>
        private void HandleLoginConfirmed(object sender, EventArgs args)
        {
            ResetRequestBlocks();
        }

        private void HandleFeaturesChanged(object sender, EventArgs args)
        {
            InvokeEventHandler(FeaturesChanged, args);
        }

        private void ResetRequestBlocks()
        {
            AbleToInquiryAgentsAppointments = true;
        }

        /// <summary>
        /// The received lists replace the held ones by reference rather than being merged. The
        /// event carries the flag so listeners know which set changed, and exceptions are logged
        /// rather than passed back to the proxy.
        /// </summary>
        private void HandleAgentsAppointmentsReceived(object sender, AgentAppointmentsEventArgs args)
        {
            try
            {
                if (args.IsAppointment)
                {
                    personalAppointments = args.PersonalAppointments;
                    globalAppointments = args.GlobalAppointments;
                    numberOfPersonalAppointments = args.NumberOfPersonalAppointments;
                    numberOfGlobalAppointments = args.NumberOfGlobalAppointments;
                }
                else
                {
                    personalBacktemplate = args.PersonalAppointments;
                    globalBacktemplate = args.GlobalAppointments;
                    numberOfPersonalBacktemplate = args.NumberOfPersonalAppointments;
                    numberOfGlobalBacktemplate = args.NumberOfGlobalAppointments;
                }
                InvokeEventHandler(AgentsAppointmentsChanged, new BoolBoolEventArgs(args.IsAppointment, false));
                // Reopened only after the listeners have run. If a listener throws, the catch
                // skips this line and the gate stays closed until another reset.
                AbleToInquiryAgentsAppointments = true;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e, null);
            }
        }

        private void HandleNextAppointmentDataReceived(object sender, AgentAppointmentsEventArgs args)
        {
            try
            {
                // Started only by the first data; later data only swaps the lists, and the timer
                // keeps running afterwards.
                if(!reminderTimer.Enabled)
                    reminderTimer.Start();
                nextPersonalAppointments = args.PersonalAppointments;
                nextGlobalAppointments = args.GlobalAppointments;
                InvokeEventHandler(NextAppointmentsChanged, EventArgs.Empty);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e, null);
            }
        }
        
        private void HandleReminderTimerElapsed(object sender, ElapsedEventArgs e)
        {
            TimeSpan span;
            bool doBlinking = false;

            // Only the first entry of each list is checked. It counts as due when NextCall is at
            // most one minute away, including any time in the past. For example, 30 seconds ahead
            // gives 0.5 and blinks, 90 seconds gives 1.5 and does not, and 5 minutes overdue gives
            // -5 and blinks.
            if (nextPersonalAppointments?.Count != 0)
            {
                span = nextPersonalAppointments[0].NextCall.Subtract(DateTime.Now);
                doBlinking = span.TotalMinutes <= 1;
            }

            // The global list is checked only if the personal one did not already trigger, so each
            // tick raises at most one event.
            if (!doBlinking && nextGlobalAppointments?.Count != 0)
            {
                span = nextGlobalAppointments[0].NextCall.Subtract(DateTime.Now);
                doBlinking = span.TotalMinutes <= 1; 
            }

            if (doBlinking)
            {
                AppointmentIsUp?.Invoke(this, new ClientInTaskbarBlinkingEventArgs(appointmentReminderBlinkTime));
            }
        }

        #region Properties

        public bool AbleToInquiryAgentsAppointments
        {
            get { return ableToInquiryAgentsAppointments; }
            set
            {
                // Equal values return early, so the property change is announced only when the
                // value really changes.
                if (ableToInquiryAgentsAppointments == value)
                    return;
                ableToInquiryAgentsAppointments = value;
                InvokePropertyChanged("AbleToInquiryAgentsAppointments");
            }
        }

        /// <summary>
        /// Ignored while a request is outstanding. The gate is closed before sending, so a second
        /// call made before the response returns at once. Both inquiry methods ask with global set
        /// to true.
        /// </summary>
        public void InquiryAgentsAppointments(DateTime start, DateTime end)
        {
            if (!AbleToInquiryAgentsAppointments)
                return;

            AbleToInquiryAgentsAppointments = false;
            proxy.InquiryAgentsAppointments(start, end, true, true);
        }
        /// <summary>
        /// Asks for the backtemplate set instead of appointments. When agent.HasAppointment is
        /// false the proxy drops this choice, and the response's own flag then decides where the
        /// lists go.
        /// </summary>
        public void InquiryAgentsBacktemplate(DateTime start, DateTime end)
        {
            if (!AbleToInquiryAgentsAppointments)
                return;

            AbleToInquiryAgentsAppointments = false;
            proxy.InquiryAgentsAppointments(start, end, true, false);
        }

        public List<Appointment> PersonalAppointments => personalAppointments;

        public List<Appointment> GlobalAppointments => globalAppointments;

        public List<Appointment> PersonalBacktemplate => personalBacktemplate;

        public List<Appointment> GlobalBacktemplate => globalBacktemplate;

        public List<Appointment> NextPersonalAppointments => nextPersonalAppointments;

        public List<Appointment> NextGlobalAppointments => nextGlobalAppointments;

        public int NumberOfGlobalBacktemplate => numberOfGlobalBacktemplate;

        public int NumberOfGlobalAppointments => numberOfGlobalAppointments;
        
        /// <summary>
        /// Length of the held list, unlike the other totals, which are the numbers the server sent.
        /// </summary>
        public int NumberOfNextGlobalAppointments => NextGlobalAppointments.Count;
        public int NumberOfPersonalAppointments => numberOfPersonalAppointments;
        public int NumberOfPersonalBacktemplate => numberOfPersonalBacktemplate;

        public int NumberOfNextPersonalAppointments => NextPersonalAppointments.Count;

        public bool HasAppointment => proxy.Agent.HasAppointment;

        #endregion

        public void Dispose()
        {
            proxy.AgentsAppointmentsReceived -= HandleAgentsAppointmentsReceived;
            proxy.NextAppointmentsDataReceived -= HandleNextAppointmentDataReceived;

            proxy.AgentsAppointmentsGeneralResponseReceived -= HandleAgentsAppointmentsGeneralResponseReceived;
            proxy.LoginConfirmed -= HandleLoginConfirmed;
            proxy.Agent.FeaturesChanged -= HandleFeaturesChanged;
            if (reminderTimer != null)
            {
                reminderTimer.Elapsed -= HandleReminderTimerElapsed;
            }
        }
    }
}

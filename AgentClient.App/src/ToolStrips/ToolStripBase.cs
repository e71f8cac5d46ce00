/*
 * A base user control that makes tool strip split buttons and DevExpress bar items blink, and
 * keeps buttons from being clicked twice in quick succession. Split buttons are blinked by
 * toggling a green background image. Bar items swap their glyph with that image and keep the old
 * glyph in a dictionary so it can be restored. A single Windows Forms timer on the UI thread does
 * all the toggling, and it runs only while something is blinking. Thread pool timers end the
 * blinking, delay the start of the recording buttons' blinking and lift the click throttle. Each
 * public switch marshals to the UI thread with Invoke, because those timers call them from other
 * threads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Timers.Timer;

using AgentClient.App.Controls;
using AgentClient.Core;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraBars;
using AgentClient.App.Properties;

namespace AgentClient.App.ToolStrips
{
    using Resources = AgentClient.App.Properties.Resources;

    public class ToolStripBase : UserControl
    {
        /// <summary>
        /// One-shot System.Timers timer; when it elapses, blinking stops for the stored recording
        /// and reminder buttons.
        /// </summary>
        private readonly Timer stopAlertingTimer;
        /// <summary>
        /// Delays the start of the recording buttons' blinking; its handler stops it so it fires
        /// only once per start.
        /// </summary>
        private readonly Timer flashingPeriodAfterStopTimer;
        private IContainer components;
        private int blinkingThemeId;
        private System.Windows.Forms.Timer buttonAlertingTimer;
        /// <summary>
        /// One second in milliseconds. It is also the factor that turns the seconds in the blink
        /// settings into timer intervals.
        /// </summary>
        private const int ThrottleDelay=1000;
        /// <summary>
        /// A single shared instance; the tick handler checks whether a button is lit by comparing
        /// against this exact object.
        /// </summary>
        private static readonly Image alertBackImage = Resources.BackgroundImageGreen;
        private readonly List<ToolStripSplitButton> alertingButtons;
        /// <summary>Blinking bar items with the glyph each had before.</summary>
        private readonly Dictionary<BarItem, Image> alertingItems = new Dictionary<BarItem, Image>();
        /// <summary>
        /// At most one button is throttled at a time; this is the one waiting to be enabled again.
        /// </summary>
        private ToolStripItem currentBlockedButton;
        private System.Threading.Timer throttleTimer;
        private BarButtonItem appointmentReminderButton;
        private ToolStripSplitButton recordingStartButton;
        private ToolStripSplitButton recordingStopButton;

        protected ToolStripBase()
        {
            InitializeComponent();
            alertingButtons = new List<ToolStripSplitButton>();
            buttonAlertingTimer.Tick += HandleAlertingTimerTick;
            stopAlertingTimer = new Timer();
            stopAlertingTimer.Elapsed+= HandleStopAlertingTimerTick;
            stopAlertingTimer.AutoReset = false;
            flashingPeriodAfterStopTimer = new Timer();
            flashingPeriodAfterStopTimer.Elapsed += HandleFlashingPeriodAfterStopTimerTick;
        }

        /// <summary>
        /// Adds the button to the blinking list, ignoring duplicates, and starts the UI timer if it
        /// is not already running.
        /// </summary>
        protected void SwitchButtonAlarmOn(ToolStripSplitButton button)
        {
            if (InvokeRequired) 
            {
                Invoke(new Action<ToolStripSplitButton>(SwitchButtonAlarmOn), new object[] { button});
            }
            else
            {
                if (!alertingButtons.Contains(button))
                {
                    alertingButtons.Add(button);
                }
                if (alertingButtons.Count > 0 && !buttonAlertingTimer.Enabled) buttonAlertingTimer.Enabled = true;
            }
        }
        protected void SwitchButtonAlarmOn(BarButtonItem button, int seconds )
        {
            // Stopping before changing the interval restarts the countdown, so a new reminder
            // replaces any earlier deadline.
            stopAlertingTimer.Stop();
            // Seconds converted to milliseconds; this timer's handler switches the button off.
            stopAlertingTimer.Interval = seconds*ThrottleDelay;
            stopAlertingTimer.Start();
            appointmentReminderButton = button;
            // A BarButtonItem is a BarItem, so this goes to the glyph-based overload.
            SwitchButtonAlarmOn(button);
        }

        protected void SwitchButtonAlarmOn(BarItem button)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<BarItem>(SwitchButtonAlarmOn), new object[] { button });
            }
            else
            {
                if (!alertingItems.ContainsKey(button))
                {
                    // The glyph is saved only on the first switch-on, so a repeated call cannot
                    // save the alert image as the item's own glyph.
                    alertingItems.Add(button, button.Glyph);
                }
                if (!buttonAlertingTimer.Enabled) buttonAlertingTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Gives the item its own glyph back; an item that is null or not blinking is allowed.
        /// </summary>
        protected void SwitchButtonAlarmOff(BarItem button)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<BarItem>(SwitchButtonAlarmOff), new object[] { button });
            }
            else
            {
                Image glyph;
                if (button != null && alertingItems.TryGetValue(button, out glyph))
                {
                    alertingItems.Remove(button);
                    button.Glyph = glyph;
                }
                // The shared timer stops only when no split button and no bar item is still
                // blinking.
                if (alertingButtons.Count == 0 && alertingItems.Count == 0 && buttonAlertingTimer.Enabled) buttonAlertingTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Schedules blinking for a pair of recording buttons. Blinking starts after
        /// BlinkingPeriodAfterCertainEvent seconds and stops BlinkingDuration seconds later.
        /// Example: duration 10 and period 5 give a start at 5000 ms and a stop at 15000 ms, so the
        /// buttons blink for 10 s.
        /// </summary>
        protected void SwitchButtonAlarmOn(ToolStripSplitButton buttonStart, ToolStripSplitButton buttonStop, BlinkingConfig blinkingConfig )
        {
            stopAlertingTimer.Stop();
            stopAlertingTimer.Interval = (blinkingConfig.BlinkingDuration + blinkingConfig.BlinkingPeriodAfterCertainEvent)*ThrottleDelay;
            stopAlertingTimer.Start();
            recordingStartButton = buttonStart;
            recordingStopButton = buttonStop;
            // Integer division: frequency 2 gives a 500 ms toggle and 4 gives 250 ms. A frequency
            // of 0 throws, and one above 1000 gives an interval below 1, which the Forms timer
            // rejects.
            if (buttonAlertingTimer != null) buttonAlertingTimer.Interval=ThrottleDelay/blinkingConfig.BlinkingFrequency;
            flashingPeriodAfterStopTimer.Interval = blinkingConfig.BlinkingPeriodAfterCertainEvent * ThrottleDelay;
            flashingPeriodAfterStopTimer.Start();
            
        }

        /// <summary>
        /// Runs on a thread pool thread; the switch calls marshal to the UI thread.
        /// </summary>
        private void HandleFlashingPeriodAfterStopTimerTick(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            flashingPeriodAfterStopTimer.Stop();
            SwitchButtonAlarmOn(recordingStartButton);
            SwitchButtonAlarmOn(recordingStopButton);
        }

        private void HandleStopAlertingTimerTick(object sender, EventArgs e)
        {
            // Turns off all three stored buttons whichever one started the timer. Fields that were
            // never set are null, and both off overloads accept null.
            SwitchButtonAlarmOff(recordingStartButton);
            SwitchButtonAlarmOff(recordingStopButton);
            SwitchButtonAlarmOff(appointmentReminderButton);
        }

        protected void SwitchButtonAlarmOff(ToolStripSplitButton button)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<ToolStripSplitButton>(SwitchButtonAlarmOff), new object[] { button });
            }
            else
            {
                if (button!=null)
                    if (alertingButtons.Contains(button))
                    {
                        alertingButtons.Remove(button);
                        button.BackgroundImage = null;
                    }
                if (alertingButtons.Count == 0 && alertingItems.Count == 0 && buttonAlertingTimer.Enabled) buttonAlertingTimer.Enabled = false;
            }
        }

        private void HandleAlertingTimerTick(object sender, EventArgs args)
        {
            try
            {
                // Each tick flips every split button between the alert background and none, so
                // blinking runs at half the timer frequency.
                foreach (ToolStripSplitButton button in alertingButtons)
                {
                    button.BackgroundImage = button.BackgroundImage == alertBackImage ? null : alertBackImage;
                }
                foreach (KeyValuePair<BarItem, Image> item in alertingItems)
                {
                    // Flips each bar item between the alert image and the glyph saved at
                    // switch-on.
                    item.Key.Glyph = item.Key.Glyph == alertBackImage ? item.Value : alertBackImage;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.buttonAlertingTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // buttonAlertingTimer
            // 
            this.buttonAlertingTimer.Interval = 500;
            // 
            // ToolStripBase
            // 
            this.Name = "ToolStripBase";
            this.Size = new System.Drawing.Size(169, 49);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Disables the button for ThrottleDelay ms to block double clicks. Any button still
        /// throttled is enabled again first, and a null argument only does that release.
        /// </summary>
        protected void SetButtonThrottle(ToolStripItem button)
        {
            DeleteButtonThrottle();
            currentBlockedButton = button;
            if (currentBlockedButton == null) return;
            currentBlockedButton.Enabled = false;
            // A period of Timeout.Infinite makes the timer fire once, on a thread pool thread.
            throttleTimer = new System.Threading.Timer(HandleThrottleTimerElapsed, this, ThrottleDelay, Timeout.Infinite);
        }

        private void HandleThrottleTimerElapsed(object state)
        {
            DeleteButtonThrottle();
        }

        protected void DeleteButtonThrottle()
        {
            // May be called from the throttle timer's thread, so the button is re-enabled on the
            // UI thread.
            if (InvokeRequired)
            {
                Invoke(new Action(DeleteButtonThrottle));
            }
            else
            {
                if (throttleTimer != null) throttleTimer.Dispose();
                if (currentBlockedButton == null) return;
                currentBlockedButton.Enabled = true;
                currentBlockedButton = null;
            }
        }


        internal int BlinkingThemeId
        {
            get
            {
                return blinkingThemeId;
            }
            set
            {
                blinkingThemeId = value;
            }
        }
    }
}

/*
 * Counts down a wrap-up period for one item and lets the user extend it a limited number of times.
 * A one-second timer increments ElapsedDurationTime. Each change recomputes RemainingTime from the
 * configured processing time plus granted extensions, then raises ElapsedDurationTimeChanged with
 * elapsed seconds, remaining seconds, percentage and active state. The expected order is Prepare,
 * then Start, then any AddExtensionTime calls, then Stop. AddExtensionTime goes through the
 * ElapsedExtensionCount setter, which first raises AddTimeRequested with the item id and only
 * counts the extension if a handler ran without throwing. Events are passed to InvokeEventHandler,
 * and the timer tick runs on a thread-pool thread.
 */
namespace AgentClient.Core.Common
{
    using System;
    using System.Timers;
    using AgentClient.Core.CustomEventArgs;
    using AgentClient.CrossCutting.Logger;

	public class WrapUpTime : ControllerBase
	{
        /// <summary>
        /// Each tick adds one to ElapsedDurationTime, so all durations here are in seconds.
        /// </summary>
        private const int DurationTimerPeriod = 1000; // ms

        // To protect action of Duty if user have finger on button and hit several times  
        private const int DebouncePeriod = 200; // ms

	    private readonly Timer durationTimer;
	    private int elapsedDurationTime;
	    private int elapsedExtensionCount;
	    private int itemId;
	    /// <summary>
	    /// The last state set through Start or Stop, used in the change events. The Active getter
	    /// reads the timer itself instead.
	    /// </summary>
	    private bool active;
	    private int remainingTime;
        
        [ExtendFieldLog]
	    private WrapUpTimeConfiguration configuration;
        private DateTime lastCalledAddTime = DateTime.MinValue;

        public event EventHandler<WrapUpTimeEventArgs> ElapsedDurationTimeChanged;
	    public event EventHandler<IntegerEventArgs> AddTimeRequested;

        /// <summary>
        /// Starts with an empty configuration, where processing time, extension time and maximum
        /// extensions are all zero, so nothing counts down before Prepare.
        /// </summary>
        public WrapUpTime(System.Threading.SynchronizationContext synchronizationContext)
        {
            SynchronizationContext = synchronizationContext;
            durationTimer = new Timer(DurationTimerPeriod);
            durationTimer.Elapsed += OnTimerElapsed;
            elapsedDurationTime = 0;
            elapsedExtensionCount = 0;
            SetConfiguration(new WrapUpTimeConfiguration());
        }

	    /// <summary>
	    /// Resets the elapsed time and extensions for a new item and raises a change event. It does
	    /// not start or stop the timer.
	    /// </summary>
	    public void Prepare(WrapUpTimeConfiguration configuration, int itemId)
		{
			Logger.Trace("WrapUpTimeController.Prepare ({0}) for Id={1}", configuration, itemId);
		    this.itemId = itemId;
			SetConfiguration(configuration);
		    elapsedDurationTime = 0;
		    elapsedExtensionCount = 0;
		    CalculateRemainingTime();
		    FireElapsedDurationTimeChanged();
		}

		public void Prepare(WrapUpTimeConfiguration configuration, int itemId, DateTime processingBeginTimeStamp)
		{
			Logger.Trace("WrapUpTimeController.Prepare ({0}) for Id={1}", configuration, itemId);
		    this.itemId = itemId;
			SetConfiguration(configuration);
            if (processingBeginTimeStamp == DateTime.MinValue)
            {
                elapsedDurationTime = 0;
            }
            else
            {
                // Credits the time already spent since processing began. For example, a start 45 s
                // ago gives an elapsed time of 45, so a 60 s processing time shows 15 s remaining.
                // DateTime.MinValue means no start time is known, and counting begins from 0.
                elapsedDurationTime = (int)(DateTime.Now - processingBeginTimeStamp).TotalSeconds;
            }
		    elapsedExtensionCount = 0;
		    CalculateRemainingTime();
		    FireElapsedDurationTimeChanged();
		}

        public void Start()
        {
            Logger.Trace("WrapUpTimeController Start");
            durationTimer.Start();
            Active = true;
        }

        /// <summary>
        /// Runs on a timer thread every second. Exceptions from the change handlers are logged here
        /// so the timer keeps running.
        /// </summary>
        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                ElapsedDurationTime++;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }
        
        public void AddExtensionTime()
        {
            Logger.TraceM("Current counter: " + elapsedExtensionCount);
            // Extending is refused only when the timer is stopped and the configuration does not
            // allow extending before wrap-up starts.
            if (!(durationTimer.Enabled || AbleToExtendDuringCall))
            {
                throw new InvalidOperationException("AbleToExtendDuringCall is false and the timer isn't started!");
            } 
            if (AbleToAddExtensionTime)
            {
                double timeDiffrenceInMs = (DateTime.Now - lastCalledAddTime).TotalMilliseconds;
                // Clicks less than 200 ms apart count once. For example, a second click 120 ms
                // after the first is only logged.
                if (timeDiffrenceInMs > DebouncePeriod)
                {
                    ElapsedExtensionCount++;
                    lastCalledAddTime = DateTime.Now;
                }
                else
                {
                    Logger.InfoM("Counter incremented  {0}ms ago. Minimum is {1}ms", (int)timeDiffrenceInMs, DebouncePeriod);            
                }
            }
            else
            {
                throw new InvalidOperationException("Maximum MaximalExtensionCount used!");   
            }
        }

        public void Stop()
        {
            Logger.Trace("WrapUpTimeController Stop");
            durationTimer.Stop();
            Active = false;
        }

        public int ElapsedDurationTime
		{
			get
			{
				return elapsedDurationTime;
			}
			set
			{
				// Unchanged values raise nothing. Any other value, including a lower one,
				// recomputes the remaining time and raises the change event.
				if (elapsedDurationTime == value)
				{
					return;
				}
				elapsedDurationTime = value;
				CalculateRemainingTime();
				FireElapsedDurationTimeChanged();
			}
		}

	    private void FireElapsedDurationTimeChanged()
		{
			var args = new WrapUpTimeEventArgs(elapsedDurationTime, RemainingTimeInPercent, remainingTime, active);
			InvokeEventHandler(ElapsedDurationTimeChanged, args);
		}

		public int ElapsedExtensionCount
		{
			get
			{
				return elapsedExtensionCount;
			}
			set
			{
				if (elapsedExtensionCount == value)
				{
					return;
				}

				// The count only grows if AddTimeRequested has a subscriber that runs without
				// throwing. Otherwise the request is dropped silently, with no exception to the
				// caller.
				if (!FireAddedEvent())
				{
					return;
				}

				elapsedExtensionCount = value;
				CalculateRemainingTime();
				InvokePropertyChanged("ElapsedExtensionCount");
				FireElapsedDurationTimeChanged();
			}
		}

		private bool FireAddedEvent()
		{
			bool isFired = false;
		    try
			{
				if (AddTimeRequested != null)
				{
				    AddTimeRequested(this, new IntegerEventArgs(itemId));
					isFired = true;
				}
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
			return isFired;
		}

		public bool AbleToAddExtensionTime
		{
			get
			{
				// For example, with MaximalExtensionCount = 2, extensions are allowed while the
				// count is 0 or 1. A maximum of 0 never allows one.
				return elapsedExtensionCount < configuration.MaximalExtensionCount;
			}
		}

		public int ElapsedWrapUpTime
		{
			get
			{
				return elapsedDurationTime;
			}
		}
		
		private void SetConfiguration(WrapUpTimeConfiguration configuration)
		{
			this.configuration = configuration;
			InvokePropertyChanged("AbleToExtendDuringCall");
			InvokePropertyChanged("AbleToAddExtensionTime");
		}

	    internal bool AbleToExtendDuringCall
		{
			get
			{
				return configuration.AbleToExtendBeforeWrapUp;
			}
		}

		public int ItemId
		{
			get
			{
				return itemId;
			}
		}

		public bool Active
		{
			get
			{
			    // Reports whether the timer is running, not the cached active field.
			    return durationTimer.Enabled;
			}
			private set
			{
			    if (active == value)
				{
					return;
				}
				active = value;
				InvokePropertyChanged("Active");
				FireElapsedDurationTimeChanged();
			}
		}
		
		private void CalculateRemainingTime()
		{
            // Total = ProcessingTime + count × ExtensionTime. For example, 60 + 1 × 30 = 90; at
            // 100 s elapsed this gives -10, which the RemainingTime setter clamps to 0. A total of
            // 0 or less always gives 0.
            int result = configuration.ProcessingTime;
			result += (ElapsedExtensionCount * configuration.ExtensionTime);
			if (result > 0)
			{
				RemainingTime = result - ElapsedDurationTime;
			}

			else 
				RemainingTime = 0;
		}

		public int RemainingTime
		{
			get
			{
				return remainingTime;
			}
			set
			{
				if (remainingTime == value)
				{
					return;
				}
				remainingTime = value;
				// Negative values are stored as 0, so the remaining time never drops below zero.
				if (remainingTime < 0)
					remainingTime = 0;				 
			}
		}

		public int RemainingTimeInPercent
		{
			get
			{
				try
				{
					var maxWrapUpTime = configuration.ProcessingTime + ElapsedExtensionCount * configuration.ExtensionTime;
					// Integer percentage of the current total. For example, 45 s remaining of 60 +
					// 1 × 30 = 90 gives 100 × 45 / 90 = 50. A total of 0 gives 0 instead of
					// dividing by zero.
					return maxWrapUpTime == 0 ? 0 : 100 * remainingTime / maxWrapUpTime;
				}
				catch (Exception)
				{
					return 0;
				}
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Threading;

namespace AgentClient.App
{
	/// <summary>
	/// Plays a sequence of beeps (frequency and length each) again and again, one sequence every
	/// Period milliseconds, from Start until Stop.
	/// </summary>
	internal class AlarmBeepGenerator
	{
		private readonly List<KeyValuePair<int, int>> beepSounds = new List<KeyValuePair<int, int>>();
		private readonly object sync = new object();
		private Timer timer;

		internal int Period { get; set; }

		internal void AddBeepSound(int frequency, int duration)
		{
			beepSounds.Add(new KeyValuePair<int, int>(frequency, duration));
		}

		/// <summary>
		/// Starts beeping, one sequence every period seconds; a running alarm starts over.
		/// </summary>
		internal void Start(int period)
		{
			lock (sync)
			{
				Period = period * 1000;
				timer?.Dispose();
				timer = new Timer(PlaySequence, null, 0, Period);
			}
		}

		internal void Stop()
		{
			lock (sync)
			{
				timer?.Dispose();
				timer = null;
			}
		}

		private void PlaySequence(object state)
		{
			// A sequence that outlasts the period is not started twice at once.
			if (!Monitor.TryEnter(beepSounds)) return;
			try
			{
				foreach (KeyValuePair<int, int> sound in beepSounds)
					Console.Beep(sound.Key, sound.Value);
			}
			finally
			{
				Monitor.Exit(beepSounds);
			}
		}
	}
}

/*
 * Declares the abstract base for agent state controllers. It holds two lock objects and a volatile
 * disposing flag for derived controllers, and exposes the events they raise for state changes,
 * feedback, call-back and lead import requests, messages, takeover, wrap-up, ToGo edits, quality
 * checks and guideline updates. The guideline members of IGuidelineController stay abstract, so
 * each derived controller supplies its own guideline lookup and storage.
 */
using System;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Enums;
using AgentClient.Core.Guideline;

namespace AgentClient.Core.Dialer.AgentStates {
	public abstract class StateControllerBase : ControllerBase, IGuidelineController {
		/// <summary>
		/// Provided for derived classes to lock on. This class never takes either lock, so any
		/// ordering rule between the two comes from derived code.
		/// </summary>
		protected readonly object CentralStateLockObject = new object();
		protected readonly object IdLockObject = new object();
		/// <summary>
		/// Each event starts with an empty delegate, so raising it needs no null check even when
		/// nothing has subscribed.
		/// </summary>
		public event EventHandler<CustomEventArgs.DialerAgentStateEventArgs> AgentStateChanged = delegate { };
		public event EventHandler<CustomEventArgs.StateChangeEventArgs<ChangeState>> StateChangeFeedbackMessageReceived = delegate { };
		public event EventHandler<CustomEventArgs.CallBackRequestEventArgs> CallBackRequestReceived = delegate { };
		public event EventHandler<CustomEventArgs.LeadImportRequestEventArgs> LeadImportRequestReceived = delegate { };
		public event EventHandler<CustomEventArgs.MessageRequestEventArgs> MessageRequestReceived = delegate { };
		public event EventHandler<CustomEventArgs.ChatMessageDeletedEventArgs> ChatMessageDeletedReceived = delegate { };
		public event EventHandler<CustomEventArgs.ToGoResharedEventArgs> ToGoResharedReceived = delegate { };
		public event EventHandler<CustomEventArgs.TakeoverResponseEventArgs> TakeoverResponseReceived = delegate { };

		public event EventHandler<CustomEventArgs.ManualWrapUpEventArgs> ManualWrapUpReceived = delegate { };

		public event EventHandler<CustomEventArgs.EditToGoDataStateEventArgs> EditToGoDataStateReceived = delegate { };

		public event EventHandler<CustomEventArgs.QCheckRejectedEventArgs> QCheckRejectedReceived = delegate { };
		/// <summary>
		/// Volatile so that a value written on one thread is seen by others without a lock. Derived
		/// classes read it through Disposing.
		/// </summary>
		private volatile bool disposing;
		protected bool Disposing { get { return disposing; } }
		
		public event GuidelineEventHandler GuidelineUpdated = delegate { };

		public event GuidelineConfigurationHandler GuidelineConfigurationChanged = delegate { };

		public abstract System.Collections.Generic.IEnumerable<GuidelineInfo> GuidelineInfos { get; }
		public abstract Guideline.Guideline GetGuideline(int guidelineId);
		public abstract void ReloadGuideline(int guidelineId);
		public abstract void UpdateGuidelineResult(IGuidedCall call, GuidelineResult guidelineResult);
		public abstract bool PreviewFeatured { get; }
		public abstract bool GuidelineSaveNotBeforeComplete { get; }
	}
}

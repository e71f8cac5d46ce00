/*
 * Holds a current and previous value of any type, moving the current value into the previous one
 * on each change and raising an event carrying both.
 */
namespace AgentClient.Core.Common
{
	using System;

	using AgentClient.Core.CustomEventArgs;

	public class StateRetainer<TStateType>
	{
		private TStateType currentState;
		private TStateType lastState;
		public event EventHandler<StateChangeEventArgs<TStateType>> StateChange;

		/// <summary>
		/// LastState equals CurrentState until the first ChangeState call.
		/// </summary>
		public StateRetainer(TStateType initializationState)
		{
			currentState = initializationState;
			lastState = initializationState;
		}

		public void ChangeState(TStateType toState)
		{
			// Passing the current value still fires the event, with both values equal.
			lastState = currentState;
			currentState = toState;
			FireChangeState();
		}

		private void FireChangeState()
		{
			if (StateChange != null)
			{
				StateChange(this, new StateChangeEventArgs<TStateType>(currentState, lastState));
			}
		}

		public TStateType CurrentState
		{
			get { return currentState; }
		}

		public TStateType LastState
		{
			get { return lastState; }
		}
	}
}

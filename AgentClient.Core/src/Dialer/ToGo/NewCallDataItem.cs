/*
 * Holds one customer field's received value beside an editable one and raises Changed when the
 * editable value actually changes.
 */
using System;

namespace AgentClient.Core.Dialer.ToGo
{
	public class NewCallDataItem : IDisposable
	{
		private readonly string origValue;
		private string newValue;
		private bool filteringFinished;

		public event EventHandler Changed;

		public NewCallDataItem(string value)
		{
			origValue = value;
			filteringFinished = true;
			NewValue = value;
		}

		public bool FilteringFinished
		{
			set
			{
				filteringFinished = value;
			}
		}

		public string NewValue
		{
			get
			{
				return newValue;
			}
			// Equal values are ignored, and while FilteringFinished is set to false every
			// assignment is dropped; the constructor sets it to true so the initial value is
			// stored.
			set
			{
				if (newValue == value || !filteringFinished)
					return;
				newValue = value;
				InvokeChanged();
			}
		}

		public string OrigValue
		{
			get
			{
				return origValue;
			}
		}

		public bool HasChanged
		{
			get
			{
				return origValue != newValue;
			}
		}

		public sealed override string ToString()
		{
			return newValue;
		}

		public virtual void InvokeChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		public virtual void Dispose()
		{
			Changed = null;
		}
	}
}

using System.Windows.Forms;

namespace AgentClient.App
{
	/// <summary>
	/// A key together with the state of Shift, as a keyboard layout gives a character; two are
	/// equal when key and Shift state are.
	/// </summary>
	internal struct KeyAndShift
	{
		private readonly Keys key;
		private readonly bool shift;

		internal KeyAndShift(Keys key, bool shift)
		{
			this.key = key;
			this.shift = shift;
		}
	}
}

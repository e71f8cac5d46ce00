using System.Drawing;

namespace AgentClient.App
{
	/// <summary>
	/// Colours of one part of the dock bar: its border, its buttons and its text.
	/// </summary>
	public class DockBarStyle
	{
		public Color BorderColor { get; set; }

		public Color ButtonColor { get; set; }

		public Color FontColor { get; set; }
	}
}

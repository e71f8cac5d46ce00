using System.Collections.Generic;

namespace AgentClient.App
{
	/// <summary>
	/// The dock bar's styles by the name of the part they colour; a style added under a name
	/// already present replaces it.
	/// </summary>
	public class DockBarStyleList
	{
		public Dictionary<string, DockBarStyle> StyleList { get; } = new Dictionary<string, DockBarStyle>();

		public void AddStyle(string name, DockBarStyle style)
		{
			StyleList[name] = style;
		}
	}
}

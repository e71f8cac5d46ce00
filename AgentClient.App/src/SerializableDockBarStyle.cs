namespace AgentClient.App
{
	/// <summary>
	/// A DockBarStyle as XmlSerializer stores it: each colour as its packed ARGB value.
	/// </summary>
	public class SerializableDockBarStyle
	{
		public int borderArgbColor;
		public int buttonArgbColor;
		public int fontArgbColor;
	}
}

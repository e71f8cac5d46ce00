/*
 * Read-only link entry with id, URL and alias; the constructor leaves ToolTip null, and its setter
 * is private.
 */
namespace AgentClient.Core.Guideline
{
	public class Link
	{
		private readonly int id;
		private readonly string url;
		private readonly string alias;

		public Link(int id, string url, string alias)
		{
			this.id = id;
			this.url = url;
			this.alias = alias;
		}

		public int Id
		{
			get{return id;}
		}
		public string Alias
		{
			get { return alias; }
		}
		public string Url
		{
			get { return url; }
		}
		public string ToolTip
		{
			get;
			private set;
		}
	}
}

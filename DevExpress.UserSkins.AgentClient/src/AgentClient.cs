namespace DevExpress.UserSkins {
	public class AgentClient {
		public AgentClient() {
		}
		/// <summary>
		/// Each read builds and returns a new two-element string array.
		/// </summary>
		public string[] SkinInfo1 {
			get {
				return new string[] { "AgentClient-Skin", "agentclient-skin." };
			}
		}
	}
}

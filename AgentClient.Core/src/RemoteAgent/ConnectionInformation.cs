/*
 * Holds one connection entry of an agent record: its connection text, socket state flag and idle
 * time, read from fields 0 to 2.
 */
using AgentClient.Core.Communication;

namespace AgentClient.Core.RemoteAgent
{
	public class ConnectionInformation
	{
		private readonly string connection = string.Empty;
	    private readonly int idleTime;
		private readonly bool socketStateOk;

		public static ConnectionInformation Empty
		{
			get
			{
				// Each read returns a new instance with an empty connection, a false socket state
				// and zero idle time.
				return new ConnectionInformation();
			}
		}

		private ConnectionInformation()
		{

		}

		public ConnectionInformation(DataItems dataItems)
		{
		    this.connection = dataItems[0].GetString(string.Empty);
		    this.socketStateOk = dataItems[1].GetBool(false);
		    this.idleTime = dataItems[2].GetInt(0);
		}

		public int IdleTime
		{
		    get { return this.idleTime; }
		}

		public bool SocketStateOk
		{
		    get { return this.socketStateOk; }
		}

		public string Connection
		{
		    get { return this.connection; }
		}
	}
}

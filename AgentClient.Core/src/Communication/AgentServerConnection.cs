/*
 * Abstract base for an agent-server connection. It holds endpoint data, counters, a buffer and a
 * priority, and exposes events that derived classes raise through the protected Invoke helpers.
 * Each helper calls its subscribers inside try/catch and logs any exception, so a throwing handler
 * never reaches the derived caller.
 */
using System;
using System.Net;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Communication
{
	public abstract class AgentServerConnection 
	{
		private string name;
		/// <summary>
		/// Backs both the public Priory property and the internal read-only Prio.
		/// </summary>
		private AgentServerConnectionPriory priory;
		private byte[] buffer;
		private int attempts;
		private int connects;
		private int abruptions;

		#region Events
		public event EventHandler<JsonMessageArgs> JsonMessageReceived;

        public event EventHandler<IntegerStringEventArgs> Received;
		public event EventHandler ReceivedFailed;

		public event EventHandler<ProxyAuthenticationEventArgs> ProxyAuthenticationRequired;

		public event EventHandler WsConnectionClose;
		public event EventHandler SocketClosed;

		/// <summary>
		/// Handler exceptions are logged and swallowed so one faulty subscriber cannot break the
		/// receive path.
		/// </summary>
		protected void InvokeReceived(JsonMessageArgs args) {
			try {
			    JsonMessageReceived?.Invoke(this, args);
			}
			catch (Exception e) {
				Logger.ErrorException(e);
			}
		}

        protected void InvokeReceived(IntegerStringEventArgs args) {
			try {
			    Received?.Invoke(this, args);
			}
			catch (Exception e) {
				Logger.ErrorException(e);
			}
		}

		protected void InvokeReceivedFailed(EventArgs args) {
			try {
			    ReceivedFailed?.Invoke(this, args);
			}
			catch (Exception e) {
				Logger.ErrorException(e);
			}
		}

		/// <summary>
		/// Raises WsConnectionClose and SocketClosed.
		/// </summary>
		protected void InvokeSocketClosed(EventArgs args) {
			try {
			    WsConnectionClose?.Invoke(this, args);
			}
			catch (Exception e) {
				Logger.ErrorException(e);
			}
			// A separate try block means a failing WsConnectionClose handler still lets
			// SocketClosed run.
			try {
			    SocketClosed?.Invoke(this, args);
			}
			catch (Exception e) {
				Logger.ErrorException(e);
			}
		}

		protected void InvokeProxyAuthenticationRequired(ProxyAuthenticationEventArgs args) {
			try {
			    ProxyAuthenticationRequired?.Invoke(this, args);
			}
			catch (Exception e) {
				Logger.ErrorException(e);
			}
		}
		#endregion

		#region Public-/Protected-Properties
		public string  Name {
			get { return name;  }
			set { name = value; }
		}
		public IPAddress  IpAddress { get; set; }
		public int Port { get; set; }
		/// <summary>
		/// Empty unless a derived class overrides it, in which case ToString falls back to IP
		/// address and port.
		/// </summary>
		public virtual string Url => string.Empty;

        /// <summary>
        /// Internal read-only view of the same field that Priory reads and writes.
        /// </summary>
        internal AgentServerConnectionPriory Prio => priory;

		public int Attempts {
			get { return attempts; }
			set { attempts = value; }
		}

		/// <summary>
		/// The getter returns the stored array itself, so callers share and can modify it.
		/// </summary>
		public byte[] Buffer {
			get { return buffer; }
			set { buffer = value; }
		}

		public int Connects {
			get { return connects; }
			set { connects = value; }
		}

		protected int Abruptions {
			get { return abruptions; }
			set { abruptions = value; }
		}

        public AgentServerConnectionPriory Priory {
			get { return priory; }
			set { priory = value; }
		}
		/// <summary>
		/// False by default; derived classes override it to report a websocket transport.
		/// </summary>
		public virtual bool UseWsConnection => false;

        public virtual string Info => string.Empty;

        public bool LoginSuccess { get; set; }
		#endregion

		#region Public-Methods
		/// <summary>
		/// Shows the URL when one is set, otherwise the IP address and port.
		/// </summary>
		public override string ToString() {
			if (string.IsNullOrEmpty(Url)) return string.Format("IpAddress={0}, Port={1}", IpAddress, Port);
			return string.Format("URL={0}", Url);
		}
		#endregion
	}
}

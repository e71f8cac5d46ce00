/*
 * Provides an IAsyncResult that is already complete, passed to handshake callbacks together with
 * the request whose response has arrived. It offers no state or wait handle, so callers get at the
 * exchange through RequestMessage.
 */
using System;
using System.Threading;

namespace AgentClient.Core.Communication
{
	public class HandshakeResponseAsyncResult : IAsyncResult
	{
		private readonly OutgoingMessage requestMessage;
		private readonly HandshakeResponse responseMessage;

		public HandshakeResponseAsyncResult(OutgoingMessage requestMessage, HandshakeResponse responseMessage) {
			this.requestMessage = requestMessage;
			this.responseMessage = responseMessage;
		}

		public OutgoingMessage RequestMessage {
			get { return requestMessage; }
		}

		#region IAsyncResult Members

		public object AsyncState {
			get { return null; }
		}

		public WaitHandle AsyncWaitHandle {
			get { return null; }
		}

		public bool CompletedSynchronously {
			get { return false; }
		}

		/// <summary>
		/// It is built once the handshake response is already in hand, so it reports completion at
		/// once.
		/// </summary>
		public bool IsCompleted {
			get { return true; }
		}

		#endregion IAsyncResult Members
	}
}

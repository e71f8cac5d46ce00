/*
 * Returns sender and recipient addresses for the transaction's incoming work item, using phone
 * numbers for fax, letter and SMS channels and address headers otherwise. GetFromAddressesByUuid
 * applies the same rule to any work item looked up in the dynamic XML.
 */
using System;

using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Ums {
	public partial class EmsTransaction {
		#region   public:

		#region    \"properties\":

		public string FromAddresses {
			get {
				if (ChannelSimpleType == EmsChannelSimpleType.fax || ChannelSimpleType == EmsChannelSimpleType.letter || ChannelSimpleType == EmsChannelSimpleType.sms) return incomingWorkitemEMailHeaders.FromPhonenumber;
				return incomingWorkitemEMailHeaders.FromAddresses;
			}
		}

		/// <summary>
		/// Any exception from the lookup or header parsing is logged and returned as an empty
		/// string.
		/// </summary>
		public string GetFromAddressesByUuid(string workitemUuid) {
			try {
				var document = GetWorkItemByUuid (dynamicXml, workitemUuid);
				var headers = new WorkitemEMailHeaders (document);

				// Compares the raw channel string exactly, so other spellings fall through to
				// FromAddresses.
				if(document.channel == "fax" ||
					document.channel == "letter" ||
					document.channel == "sms")
				{
					return headers.FromPhonenumber;
				}
				return headers.FromAddresses;
			} catch(Exception e){
				Logger.ErrorException (e,null);
				return string.Empty;
			}
		}

		/// <summary>
		/// Unlike FromAddresses, this returns the complete header value regardless of channel.
		/// </summary>
		public dynamic FromAddressesComplete {
			get { return incomingWorkitemEMailHeaders.FromAddressesComplete; }
		}

		/// <summary>
		/// Applies the same channel rule as FromAddresses to the recipient side.
		/// </summary>
		public string ToAddresses {
			get {
				if (ChannelSimpleType == EmsChannelSimpleType.fax || ChannelSimpleType == EmsChannelSimpleType.letter || ChannelSimpleType == EmsChannelSimpleType.sms) return incomingWorkitemEMailHeaders.ToPhonenumber;
				return incomingWorkitemEMailHeaders.ToAddresses;
			}
		}
		#endregion \"properties\".

		#endregion public.
	}
}

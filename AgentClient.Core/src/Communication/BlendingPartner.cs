/*
 * Holds a blending partner's customer id and name, trimming a trailing parenthesised suffix from
 * the name so that ToString can append the id in its own parentheses.
 */
using System;

namespace AgentClient.Core.Communication
{
	public class BlendingPartner
	{
		private readonly int customerId;
		private readonly string customerName;

		public BlendingPartner(int customerId, string customerName) {
			this.customerId = customerId;
		    var paranthesisIndex = customerName.LastIndexOf("(", StringComparison.Ordinal);
			// Example: "Sales (12)" has "(" at index 6, so characters 0 to 4 are kept, giving
			// "Sales" without the space; a "(" at index 0 or 1 leaves the name unchanged.
			this.customerName = paranthesisIndex > 1 ? customerName.Substring(0, paranthesisIndex - 1) : customerName;
			DownloadConfigId = 0;
		}

		public string CustomerName
		{
			get { return customerName; }
		}

		public int CustomerId {
			get { return customerId; }
		}

		public int DownloadConfigId { get; set; }

		public override string ToString() {
			return string.Format("{0} ({1})", customerName, customerId);
		}
	}
}

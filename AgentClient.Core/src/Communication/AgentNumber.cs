/*
 * Models an agent's phone number or SIP address that may be incomplete, letting the caller add an
 * extension that sits between the base number and any "@" suffix. CompleteNumber joins number,
 * extension and suffix. Setting LastCompleteNumber stores the number last used and re-derives the
 * extension from it, so HasChangedSinceLastLogin compares that stored value with the current
 * composition.
 */
using AgentClient.Core.Enums;
using System;

namespace AgentClient.Core.Communication
{
	public class AgentNumber
	{
		private readonly AgentNumberType numberType;
		private string extension = string.Empty;
		private readonly string number;
		private readonly string numberPostExtension;
		private readonly bool numberIsSipAddress;
		private readonly bool incomplete;
		private bool extensionManipulated;
		string lastCompleteNumber = string.Empty;

		public AgentNumber(string address, bool incomplete, AgentNumberType numberType) {
			this.incomplete = incomplete;
			this.numberType = numberType;
			this.number = address;
			this.numberPostExtension = string.Empty;
			// When incomplete, the text before the first "@" becomes the number and "@" plus the
			// following segment becomes the suffix, e.g. "100@host" gives "100" and "@host", so an
			// extension can be inserted between them; complete addresses stay whole but are still
			// flagged as SIP.
			if (address.Contains("@")) {
				if (incomplete) {
					var parts = address.Split('@');
					this.number = parts[0];
					this.numberPostExtension = "@" + parts[1];
				}
				numberIsSipAddress = true;
			}
		}

		public string Extension {
			get { return extension; }
			set {
				// Writes to a complete number are silently dropped, and ExtensionManipulated turns
				// true only when a write is accepted.
				if (!incomplete) return;
				extension = value;
				extensionManipulated = true;
			}
		}

		public bool ExtensionManipulated {
			get { return extensionManipulated; }
		}

		public bool NumberIsSipAddress {
			get { return numberIsSipAddress; }
		}

		public string NumberPostExtension {
			get { return numberPostExtension; }
		}

		public AgentNumberType NumberType {
			get { return numberType; }
		}

		public string LastCompleteNumber {
			get { return lastCompleteNumber; }
			set {
				lastCompleteNumber = value;
				extension = ExtractExtension(lastCompleteNumber);
			}
		}

		public string Number {
			get { return number; }
		}

		public bool Incomplete {
			get { return incomplete; }
		}

		public string ExtractExtension(string completeNumber) {
			return ExtractExtension(completeNumber, number);
		}

		public string ExtractExtension(string completeNumber, string number) {
			if (completeNumber.Contains("@")) {
                // Example: number "100", complete "100123@host": start is 0 so it moves to 3, end
                // is 6, and "123" is returned; if the number is not found, start is -1 and the
                // result is empty.
                var start = completeNumber.IndexOf(number, System.StringComparison.Ordinal);
				if (start == 0)
					start = number.Length;
                var end = completeNumber.IndexOf("@", System.StringComparison.Ordinal);
				if (start >= 0 && end > start)
					return completeNumber.Substring(start, end - start);
			}
			else {
				// Without "@", the extension is whatever follows the base length, e.g. number
				// "100" and complete "10042" give "42"; complete numbers always yield an empty
				// extension here.
				if (incomplete && completeNumber.Length > number.Length)
					return completeNumber.Substring(number.Length);
			}
			return string.Empty;
		}

		public string CompleteNumber {
			get { return number + extension + numberPostExtension; }
		}

		public bool HasChangedSinceLastLogin {
			// Starts true for any non-empty composition, because lastCompleteNumber begins empty.
			get { return lastCompleteNumber != CompleteNumber; }
		}
	}
}

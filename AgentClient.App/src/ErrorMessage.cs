/*
 * Turns outbound call failure events into caption text for display. Each GetMessage overload
 * switches on the outbound type, using inquiry wording for Inquiry and make-call wording for
 * MakeCall and for any other type. The plain overload maps each known error code to its caption,
 * with a general abort caption as fallback. The detailed overload builds multi-line text: a header
 * caption followed by counts of logged-in, paused, busy and wrap-up agents.
 */
using System;
using System.Text;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;

namespace AgentClient.App
{
	public static class ErrorMessage
	{
		/// <summary>
		/// Picks the wording set from args.Type first, then the caption from args.Error.
		/// </summary>
		public static string GetMessage(OutboundErrorEventArgs args)
		{
			switch (args.Type)
			{
				case AcdOutboundType.MakeCall:
				{
					return GetMakeOutboundErrorMessage(args.Error);
				}
				case AcdOutboundType.Inquiry:
				{
					return GetInquiryOutboundErrorMessage(args.Error);
				}
			}
			// Types other than MakeCall and Inquiry get make-call captions.
			return GetMakeOutboundErrorMessage(args.Error);
		}

		/// <summary>
		/// For events that carry agent counts; the result is a header caption plus four count
		/// lines.
		/// </summary>
		public static string GetMessage(DetailOutboundErrorEventArgs args)
		{
			switch (args.AcdOutboundType)
			{
				case AcdOutboundType.MakeCall:
				{
					return GetMakeOutboundErrorMessage(args);
				}
				case AcdOutboundType.Inquiry:
				{
					return GetInquiryOutboundErrorMessage(args);
				}
			}
			return GetMakeOutboundErrorMessage(args);
		}

		/// <summary>
		/// Error codes not listed here fall back to the general inquiry-aborted caption.
		/// </summary>
		private static string GetInquiryOutboundErrorMessage(OutboundError outboundError)
		{
			switch (outboundError)
			{
				case OutboundError.AgentNumberOnBlacklist:
				{
					return Captions.InquiryAbortUserBlacklist;
				}
				case OutboundError.InvalidAgentState:
				{
					return Captions.InquiryUserState;
				}
				case OutboundError.NoAgentLoggedIn:
				{
					return Captions.InquiryAbortNoUserLoggedIn;
				}
				case OutboundError.NoFreeAgent:
				{
					return Captions.InquiryAbortNoFreeUser;
				}
				case OutboundError.TargetNumberOnBlacklist:
				{
					return Captions.InquiryAbortTargetBlacklist;
				}
				case OutboundError.QueueIsFull:
				{
					return Captions.InquiryAbortQueueIsFull;
				}
				case OutboundError.AgentLoginLimitReached:
				{
					return Captions.AgentLimitReached;	
				}
			}
			return Captions.InquiryAbort;
		}

		private static string GetMakeOutboundErrorMessage(OutboundError outboundError)
		{
			switch (outboundError)
			{
				case OutboundError.AgentNumberOnBlacklist:
				{
					return Captions.CallAbortUserBlacklist;
				}
				case OutboundError.InvalidAgentState:
				{
					return Captions.CallUserState;
				}
				case OutboundError.NoAgentLoggedIn:
				{
					return Captions.CallAbortNoUserLoggedIn;
				}
				case OutboundError.NoFreeAgent:
				{
					return Captions.CallAbortNoFreeUser;
				}
				case OutboundError.TargetNumberOnBlacklist:
				{
					return Captions.CallAbortTargetBlacklist;
				}
				case OutboundError.QueueIsFull:
				{
					return Captions.InquiryAbortQueueIsFull;
				}
				case OutboundError.AgentLoginLimitReached:
				{
					return Captions.AgentLimitReached;	
				}
			}
			// Unlisted error codes get the general call-aborted caption.
			return Captions.CallAbort;
		}

		/// <summary>
		/// The header is always the no-free-agent call caption whatever the event holds; only the
		/// appended counts vary.
		/// </summary>
		private static string GetMakeOutboundErrorMessage(DetailOutboundErrorEventArgs detailOutboundError)
		{
			StringBuilder stringBuilder = new StringBuilder();

			stringBuilder.Append(Captions.CallAbortNoFreeUser);
			BuildDetailErrorString(stringBuilder, detailOutboundError);

			return stringBuilder.ToString();
		}

		/// <summary>
		/// Same layout as the make-call variant, with the no-free-agent inquiry caption as header.
		/// </summary>
		private static string GetInquiryOutboundErrorMessage(DetailOutboundErrorEventArgs detailOutboundError)
		{
			StringBuilder stringBuilder = new StringBuilder();

			stringBuilder.Append(Captions.InquiryAbortNoFreeUser);
			BuildDetailErrorString(stringBuilder, detailOutboundError);

			return stringBuilder.ToString();
		}

		/// <summary>
		/// Appends a blank line, then one line each for agents logged in, in pause, busy and in
		/// wrap-up, in that order, with no newline after the last. For each count, values of 9 or
		/// less use the Leerzeichen_ captions and values above 9 use the other captions; a count of
		/// 1 also takes the Leerzeichen_ caption. Example: 3 logged in formats with
		/// Leerzeichen_User_Eingeloggt, 12 with User_Eingeloggt.
		/// </summary>
		private static void BuildDetailErrorString(StringBuilder stringBuilder, DetailOutboundErrorEventArgs detailOutboundError)
		{
			// Two line breaks leave an empty line between the header caption and the first count.
			stringBuilder.Append(Environment.NewLine);
			stringBuilder.Append(Environment.NewLine);
			if (detailOutboundError.AgentsLoggedIn == 1)
			{
				stringBuilder.AppendFormat(Captions.Leerzeichen_User_Eingeloggt, detailOutboundError.AgentsLoggedIn);
			}
			else
			{
				// Each caption is used as a format string with the count as its only argument.
				stringBuilder.AppendFormat((detailOutboundError.AgentsLoggedIn > 9) ?
					Captions.User_Eingeloggt : Captions.Leerzeichen_User_Eingeloggt, detailOutboundError.AgentsLoggedIn);
			}

			stringBuilder.Append(Environment.NewLine);
			if (detailOutboundError.AgentsInPause == 1)
			{
				stringBuilder.AppendFormat(Captions.Leerzeichen_User_In_Pause, detailOutboundError.AgentsInPause);
			}
			else
			{
				stringBuilder.AppendFormat((detailOutboundError.AgentsInPause > 9) ?
					Captions.User_In_Pause : Captions.Leerzeichen_User_In_Pause, detailOutboundError.AgentsInPause);
			}

			stringBuilder.Append(Environment.NewLine);
			if (detailOutboundError.AgentsBusy == 1)
			{
				stringBuilder.AppendFormat(Captions.Leerzeichen_User_Belegt, detailOutboundError.AgentsBusy);
			}
			else
			{
				stringBuilder.AppendFormat((detailOutboundError.AgentsBusy > 9) ?
					Captions.User_belegt : Captions.Leerzeichen_User_Belegt, detailOutboundError.AgentsBusy);
			}

			stringBuilder.Append(Environment.NewLine);
			if (detailOutboundError.AgentsInWrapUp == 1)
			{
				stringBuilder.AppendFormat(Captions.Leerzeichen_User_In_Nacharbeit, detailOutboundError.AgentsInWrapUp);
			}
			else
			{
				stringBuilder.AppendFormat((detailOutboundError.AgentsInWrapUp > 9) ?
					Captions.User_In_Nacharbeit : Captions.Leerzeichen_User_In_Nacharbeit, detailOutboundError.AgentsInWrapUp);
			}
		}
	}
}

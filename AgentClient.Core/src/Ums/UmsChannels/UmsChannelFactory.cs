/*
 * Maps a UmsChannelKind to one shared channel object built ahead of time, so repeated calls with
 * the same kind return the same object. Any kind not listed, including Nothing, gets the
 * DummyChannel.
 */
using AgentClient.Core.Enums;

namespace AgentClient.Core.Ums.UmsChannels
{
	public static class UmsChannelFactory
	{
	    private static readonly EmailChannel emailChannel = new EmailChannel();
		private static readonly FaxChannel faxChannel = new FaxChannel();
		private static readonly VoiceChannel voiceChannel = new VoiceChannel();
		private static readonly SmsChannel smsChannel = new SmsChannel();
		private static readonly LetterChannel letterChannel = new LetterChannel();
		private static readonly DummyChannel dummyChannel = new DummyChannel();

		public static IUmsChannel Get(UmsChannelKind channelKind)
		{
			switch (channelKind)
			{
				case UmsChannelKind.Email:
					return emailChannel;
				case UmsChannelKind.Fax:
					return faxChannel;
				case UmsChannelKind.Voice:
					return voiceChannel;
				case UmsChannelKind.Sms:
					return smsChannel;
				case UmsChannelKind.Letter:
					return letterChannel;
				// Covers every other value, including undefined values cast to the enum, so Get
				// never returns null.
				default:
					return dummyChannel;
			}
		}
	}
}

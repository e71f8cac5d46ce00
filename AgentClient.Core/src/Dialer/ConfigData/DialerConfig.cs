/*
 * Holds small configuration value types for the dialer: attachment rows read from data items, URL
 * call settings, UMS jobs, planning time blocks, weekday time spans, address import indexes, the
 * agent config request message and clipboard settings. The types do not call each other. Most are
 * filled once in their constructor and then only read through getters. DialerUmsJob has protected
 * setters, and PlanTimeSpan has public ones. PlanTimeSpan is the only type with logic beyond
 * storage: it maps weekdays, fixes its times to one date and orders instances by weekday.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AgentClient.Core.Annotations;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.Ums.UmsChannels;
using System.Web;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Dialer.ConfigData
	{
	/// <summary>
	/// Reads fields 0, 2, 3 and 4 of the data items; index 1 is not used.
	/// </summary>
	public class OptionalAttachment
		{
		public int Id
			{
			get;
			private set;
			}

		public string FileName
			{
			get;
			private set;
			}

		public string FileType
			{
			get;
			private set;
			}

		public DateTime LastUpdate
			{
			get;
			private set;
			}

		/// <summary>
		/// Values are read by fixed position, so the server's item order must match these indexes;
		/// LastUpdate is read without a fallback value.
		/// </summary>
		public OptionalAttachment(DataItems dataItems)
			{
			Id = dataItems[0].GetInt();
			FileName = dataItems[2].GetString();
			FileType = dataItems[3].GetString();
			LastUpdate = dataItems[4].GetDateTime();
			}
		}

	/// <summary>
	/// All fields are readonly, so a setting cannot change after construction; the two constructors
	/// differ only in whether UrlFieldName is set.
	/// </summary>
	public class UrlCallMethodSetting
		{
		private readonly UrlCallMode urlMode;
		private readonly int urlFieldOptIndex;
		private readonly string rawRequestString;
		private readonly UrlInvoker urlInvoker;
		private readonly string urlFieldName;

		public UrlCallMethodSetting(UrlCallMode urlMode, int urlFieldOptIndex, string rawRequestString, UrlInvoker urlInvoker)
			{
			this.urlMode = urlMode;
			this.urlFieldOptIndex = urlFieldOptIndex;
			this.urlInvoker = urlInvoker;
			this.rawRequestString = rawRequestString;
			}

		/// <summary>
		/// The other constructor leaves UrlFieldName null.
		/// </summary>
		public UrlCallMethodSetting(UrlCallMode urlMode, string urlFieldName, int urlFieldOptIndex, string rawRequestString, UrlInvoker urlInvoker)
			{
			this.urlMode = urlMode;
			this.urlFieldName = urlFieldName;
			this.urlFieldOptIndex = urlFieldOptIndex;
			this.urlInvoker = urlInvoker;
			this.rawRequestString = rawRequestString;
			}

		public int UrlFieldOptIndex
			{
			get
				{
				return urlFieldOptIndex;
				}
			}

		public UrlInvoker UrlInvoker
			{
			get
				{
				return urlInvoker;
				}
			}

		public string RawRequestString
			{
			get
				{
				return rawRequestString;
				}
			}

		public UrlCallMode UrlMode
			{
			get
				{
				return urlMode;
				}
			}

		//--------------------------------------------------------------------------------------

		public string UrlFieldName
			{
			get
				{
				return urlFieldName;
				}
			}
		}

	/// <summary>
	/// Setting Channels does not update Channel; the two are linked only in the three-argument
	/// constructor.
	/// </summary>
	public class DialerUmsJob
		{
		private int jobId;
		private List<UmsChannelKind> channels;
		private UmsChannelKind channel;
		private DialerUmsMode mode;

		public DialerUmsJob()
			{
			jobId = 0;
			mode = DialerUmsMode.Inactive;
			// The default job has no channels, and Channel is Nothing.
			channels = new List<UmsChannelKind>(4);
			channel = UmsChannelKind.Nothing;
			}

		public DialerUmsJob(int jobId, List<UmsChannelKind> channels, DialerUmsMode mode)
			{
			this.jobId = jobId;
			this.mode = mode;
			// The list is stored as given, not copied, so later changes by the caller show through
			// Channels.
			this.channels = channels;
			// Channel is the first entry, or the enum default when the list is empty; a null list
			// throws.
			channel = channels.FirstOrDefault();
			}

		public List<UmsChannelKind> Channels
			{
			get
				{
				return channels;
				}

			protected set
				{
				channels = value;
				}
			}

		public UmsChannelKind Channel
			{
			get
				{
				return channel;
				}

			protected set
				{
				channel = value;
				}
			}

		public DialerUmsMode Mode
			{
			get
				{
				return mode;
				}

			protected set
				{
				mode = value;
				}
			}

		public int JobId
			{
			get
				{
				return jobId;
				}

			protected set
				{
				jobId = value;
				}
			}

		public override string ToString()
			{
			// Only the single Channel value appears here, not the full Channels list.
			return string.Format("DialerUmsJob (JobId={0}, Channel={1}, LINEDISCONNECTMODE={2})", jobId, channel, mode);
			}
		}

	/// <summary>
	/// campaignId is stored but not exposed; the two-argument constructor sets it to 0.
	/// </summary>
	public class PlanSingleTimeBlock
		{
		private readonly int campaignId;
		private readonly DateTime start;
		private readonly DateTime stop;

		public PlanSingleTimeBlock(DateTime start, DateTime stop)
			{
			campaignId = 0;
			this.start = start;
			this.stop = stop;
			}

		public PlanSingleTimeBlock(DateTime start, DateTime stop, int campaignId)
			{
			this.campaignId = campaignId;
			this.start = start;
			this.stop = stop;
			}

		public DateTime Start
			{
			get { return start; }
			}

		public DateTime Stop
			{
			get { return stop; }
			}
		}

	/// <summary>
	/// Pairs a weekday with a start and stop time of day; CompareTo lets a list of spans be sorted
	/// by weekday.
	/// </summary>
	public class PlanTimeSpan : IComparable
		{
		private DayOfWeek day;

		public PlanTimeSpan(CampaignWorkingDay day, string start, string end)
			{
			// An unmatched CampaignWorkingDay leaves day at its default, Sunday.
			switch (day)
				{
				case CampaignWorkingDay.Monday:
					{
					this.day = DayOfWeek.Monday;
					break;
					}

				case CampaignWorkingDay.Tuesday:
					{
					this.day = DayOfWeek.Tuesday;
					break;
					}

				case CampaignWorkingDay.Wednesday:
					{
					this.day = DayOfWeek.Wednesday;
					break;
					}

				case CampaignWorkingDay.Thursday:
					{
					this.day = DayOfWeek.Thursday;
					break;
					}

				case CampaignWorkingDay.Friday:
					{
					this.day = DayOfWeek.Friday;
					break;
					}

				case CampaignWorkingDay.Saturday:
					{
					this.day = DayOfWeek.Saturday;
					break;
					}

				case CampaignWorkingDay.Sunday:
					{
					this.day = DayOfWeek.Sunday;
					break;
					}
				}

			// Only the time of day matters; a fixed date lets times be compared directly. A string
			// DateTime.Parse cannot read throws.
			Start = DateTime.Parse("2000-01-01 " + start);
			// Example: start "08:30" becomes 2000-01-01 08:30. Stop is not checked against Start,
			// so an end earlier than the start is kept as given.
			Stop = DateTime.Parse("2000-01-01 " + end);
			}

		public PlanTimeSpan(DayOfWeek day, string start, string end)
			{
			// This constructor takes the weekday directly and needs no mapping; the times are
			// parsed as in the other constructor.
			Day = day;
			Start = DateTime.Parse("2000-01-01 " + start);
			Stop = DateTime.Parse("2000-01-01 " + end);
			}

		public DayOfWeek Day
			{
			get
				{
				return day;
				}

			set
				{
				day = value;
				}
			}

		public DateTime Start
			{
			get;
			set;
			}

		public DateTime Stop
			{
			get;
			set;
			}

		/// <summary>
		/// Orders by weekday only, Sunday first (DayOfWeek 0); times are ignored, so equal days
		/// compare as 0. A non-PlanTimeSpan argument throws on the cast.
		/// </summary>
		public int CompareTo(object obj)
			{
			var anotherPlanTimeSpan = (PlanTimeSpan)obj;

			// Example: Saturday (6) compared with Tuesday (2) returns 1, and Tuesday compared with
			// Saturday returns -1.
			if ((int)day > (int)anotherPlanTimeSpan.day)
				{
				return 1;
				}

			return (int)day < (int)anotherPlanTimeSpan.day ? -1 : 0;
			}
		}

	/// <summary>
	/// Holds the three index values and the letter source exactly as passed in, with no range
	/// check.
	/// </summary>
	public class UmsAddressImportSetting : IAddressImportSetting
		{
		private readonly int umsEmailIndex;
		private readonly int umsFaxIndex;
		private readonly int umsSmsIndex;
		private readonly UmsAddressSource umsLetterSource;

		public UmsAddressImportSetting(int umsEmailIndex, int umsFaxIndex, int umsSmsIndex, UmsAddressSource umsLetterSource)
			{
			this.umsEmailIndex = umsEmailIndex;
			this.umsLetterSource = umsLetterSource;
			this.umsSmsIndex = umsSmsIndex;
			this.umsFaxIndex = umsFaxIndex;
			}

		public UmsAddressSource UmsLetterSource
			{
			get
				{
				return umsLetterSource;
				}
			}

		public int UmsSmsIndex
			{
			get
				{
				return umsSmsIndex;
				}
			}

		public int UmsFaxIndex
			{
			get
				{
				return umsFaxIndex;
				}
			}

		public int UmsEmailIndex
			{
			get
				{
				return umsEmailIndex;
				}
			}
		}

	/// <summary>
	/// Adds no fields of its own. It passes the DialerAgentConfigRequest message id and the
	/// getAgentId delegate to MessageRequest unchanged.
	/// </summary>
	public class AgentConfigRequest : MessageRequest
		{
		public AgentConfigRequest(GetId getAgentId)
			: base(PowerMessageId.DialerAgentConfigRequest, getAgentId)
			{
			}
		}

	public class ClipboardConfig
		{
		// einmal die einzeln Komponenten ablegen und auch den String, um stets aktuelle Liste der speziellen Variablen zu bekommen

		public ClipboardConfig(string rawString, string textSeparator, string fieldSeparator, string nameValueSeparator, bool emptyValues)
			{
			// Values are set only here because the setters are private. The separators are stored
			// as given, with no check for null or empty values, and RawString is not split or
			// parsed in this class.
			RawString = rawString;
			CopyEmptyValues = emptyValues;
			NameValueSeparator = nameValueSeparator;
			FieldSeparator = fieldSeparator;
			TextSeparator = textSeparator;
			}

		public string RawString
			{
			get;
			private set;
			}

		public string TextSeparator
			{
			get;
			private set;
			}

		public string FieldSeparator
			{
			get;
			private set;
			}

		public string NameValueSeparator
			{
			get;
			private set;
			}

		/// <summary>
		/// Taken from the constructor's emptyValues parameter.
		/// </summary>
		public bool CopyEmptyValues
			{
			get;
			private set;
			}
		}
	}

/*
 * Holds one campaign row read by position from DataItems, plus an optional group, and shapes it
 * into display strings for a campaign grid. Most values are fixed at construction. Only the
 * blocked and only-appointments flags can change, and each change raises PropertyChanged. Today's
 * start and end times are parsed into times on the current date. The blocking controller compares
 * those times and the run-time dates with the current time to decide whether a campaign counts as
 * active.
 */
using System;
using System.ComponentModel;

using AgentClient.Core.Annotations;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Resources;

namespace AgentClient.Core.Dialer.CampaignBlocking
	{
	public class CampaignInformation : INotifyPropertyChanged
		{
		public event PropertyChangedEventHandler PropertyChanged;

		private readonly int campaignId;
		private readonly string campaignName;
		private readonly bool active;
		private readonly int countTotalData;
		private readonly int countFinishedData;
		private readonly DialerDialingMode dialingMode;
		private readonly DateTime todaysStartTime;
		private readonly DateTime todaysEndTime;
		private readonly DateTime campaignStart;
		private readonly DateTime campaignStop;
		private readonly bool allowInsert;
		private readonly int quoteIst;
		private readonly int quoteSoll;
		private readonly Group group;
		/// <summary>
		/// These two flags are the only mutable state. The blocking controller toggles them when
		/// the agent clicks in the grid, then builds the id lists it sends from them.
		/// </summary>
		private bool blocked;
		private bool onlyAppointments;

		public CampaignInformation(DataItems dataItems, Group group)
			: this(dataItems)
			{
			this.group = group;
			}

		public CampaignInformation(DataItems dataItems)
			{
			// Every field is read by fixed position in the row, and index 12 is never read, so the
			// order of DataItems decides what each field holds.
			campaignId = dataItems[0].GetInt();

			campaignName = dataItems[1].GetString();

			active = dataItems[2].GetBool();

			countTotalData = dataItems[3].GetInt();

			countFinishedData = dataItems[4].GetInt();

			dialingMode = (DialerDialingMode)dataItems[5].GetInt();

			blocked = dataItems[6].GetBool();

			// A missing time defaults to "00:00", which parses to midnight at the start of today.
			todaysStartTime = TimeStringToDateTime(dataItems[7].GetString("00:00"));

			todaysEndTime = TimeStringToDateTime(dataItems[8].GetString("00:00"));

			// A missing start or stop becomes DateTime.MinValue, so a missing start leaves
			// RunTimeActivated false.
			campaignStart = dataItems[9].GetDateTime(DateTime.MinValue);

			campaignStop = dataItems[10].GetDateTime(DateTime.MinValue);

			allowInsert = dataItems[11].GetBool();

			quoteIst = dataItems[13].GetInt();

			quoteSoll = dataItems[14].GetInt();

			//Index 15 signalisiert den Wert der Spalte "Globale Sperrung" in der Datenbank
			onlyAppointments = dataItems[16].GetBool(false);
			}

		private static DateTime TimeStringToDateTime(string timeString)
			{
			try
				{
				// Hour 24 is not a valid "HH" value, so "24:00" becomes "23:59" and then
				// "23:59:00". An end time of 24:00 therefore ends one minute before midnight in
				// comparisons.
				timeString = timeString.Replace("24:00", "23:59");
				// ParseExact with only a time part fills in the current date, so the result is
				// that time today.
				return DateTime.ParseExact(timeString + ":00", "HH:mm:ss", null);
				}
			catch(Exception e)
				{
				Logger.ErrorException(e);
				// An unparsable string is logged and replaced with the current moment.
				return DateTime.Now;
				}
			}

		//--------------------------------------------------------------------------------------

		internal bool Active
			{
			get
				{
				return active;
				}
			}

		//--------------------------------------------------------------------------------------

		[UsedImplicitly]
		public string DisplayActive
			{
			get
				{
				return active ? Captions.Ja : Captions.Nein;
				}
			}

		//--------------------------------------------------------------------------------------

		[UsedImplicitly]
		public string DisplayDialingMode
			{
			get
				{
				switch(dialingMode)
					{
					case DialerDialingMode.Manuelly:
						{
						return Captions.Preview_Dialing_halbautomatisch;
						}

					case DialerDialingMode.Automatic:
						{
						return Captions.Preview_Dialing_automatisch;
						}

					case DialerDialingMode.Power:
						{
						return Captions.Power_Dialing;
						}

					case DialerDialingMode.Predictive:
						{
						return Captions.Predictive_Dialing;
						}

					default:
						{
						return Captions.Fragezeichen;
						}
					}
				}
			}

		//--------------------------------------------------------------------------------------

		/// <summary>
		/// Das ist die invertierte Blckung
		/// </summary>
		[UsedImplicitly]
		public bool Selected
			{
			get
				{
				// Selected is the inverse of blocked, so a campaign read with blocked true shows
				// as unselected.
				return !blocked;
				}

			set
				{
				// The setter raises PropertyChanged on every assignment, even when the value does
				// not change.
				blocked = !value;
				InvokePropertyChanged("Selected");
				}
			}

		/// <summary>
		/// Gibt wieder ob sich die AUfzeichnung in der Besetzung befindet.
		/// </summary>
		[UsedImplicitly]
		public bool OnlyAppointments
			{
			get
				{
				return onlyAppointments;
				}

			set
				{
				// This also raises PropertyChanged on every assignment, with no check for an
				// unchanged value.
				onlyAppointments = value;
				InvokePropertyChanged("OnlyAppointments");
				}
			}

		//--------------------------------------------------------------------------------------

		public DateTime TodaysStartTime
			{
			get
				{
				return todaysStartTime;
				}
			}

		public DateTime TodaysEndTime
			{
			get
				{
				return todaysEndTime;
				}
			}

		//--------------------------------------------------------------------------------------

		public bool RunTimeActivated
			{
			get
				{
				return campaignStart > DateTime.MinValue;
				}
			}

		/// <summary>
		/// Magic Field from frmDialerCampaignList.vb to frmDialerCampaign.vb
		/// </summary>
		public DateTime CampaignStart
			{
			get
				{
				return campaignStart;
				}
			}

		/// <summary>
		/// Magic Field from frmDialerCampaignList.vb to frmDialerCampaign.vb
		/// </summary>
		public DateTime CampaignStop
			{
			get
				{
				return campaignStop;
				}
			}

		[UsedImplicitly]
		public string DisplayRuntime
			{
			get
				{
				if (!RunTimeActivated)
					{
					return Captions.Unbegrenzt;
					}

				DateTime now = DateTime.Now;

				// The checks run in order. A campaign past its stop date shows the stop date, one
				// before its start shows the start date, and otherwise it is within its run time.
				if (now > campaignStop)
					{
					return string.Format(Captions.Bis_0_, campaignStop.ToShortDateString());
					}

				return now < campaignStart ? string.Format(Captions.Ab_0, campaignStart.ToShortDateString()) : Captions.Innerhalb;
				}
			}

		//--------------------------------------------------------------------------------------

		public bool AllowInsert
			{
			get
				{
				return allowInsert;
				}
			}

		//--------------------------------------------------------------------------------------

		[UsedImplicitly]
		public string DisplayQuote
			{
			get
				{
				return string.Format("{0} / {1}", quoteIst, quoteSoll);
				}
			}

		[UsedImplicitly]
		public string CampaignName
			{
			get
				{
				return campaignName;
				}
			}

		public int CampaignId
			{
			get
				{
				return campaignId;
				}
			}

		internal int CountToGoData
			{
			get
				{
				// This is the number of records still to do. CountCurrentActiveCampaigns counts a
				// campaign only when this is above zero.
				return countTotalData - countFinishedData;
				}
			}

		[UsedImplicitly]
		public string DisplayToGoFinished
			{
			get
				{
				// Finished comes before total, e.g. 20 finished of 100 gives "20 / 100".
				return string.Format("{0} / {1}", countFinishedData, countTotalData);
				}
			}

		[UsedImplicitly]
		public string TodaysPhoneTime
			{
			get
				{
				DateTime dtNow = DateTime.Now;

				return dtNow > todaysStartTime && dtNow <= todaysEndTime
					       ? string.Format("{0} - {1}", todaysStartTime.ToShortTimeString(), todaysEndTime.ToShortTimeString())
					       : string.Format("{0} - {1}", todaysStartTime.ToShortTimeString(), todaysEndTime.ToShortTimeString());
				}
			}

		[UsedImplicitly]
		public int PercentToGoReady
			{
			get
				{
				// Example: 2 finished of 3 gives 100.0 / 3 * 2 = 66.67, which the cast truncates
				// to 66. A total of zero returns 0 instead of dividing by zero.
				return countTotalData > 0
					       ? (int)(100.0 / countTotalData * countFinishedData)
					       : 0;
				}
			}

		[UsedImplicitly]
		public string GroupName
			{
			get
				{
				// This is empty when the object was built with the constructor that takes no
				// group.
				return group != null ? group.Name : string.Empty;
				}
			}

		public override string ToString()
			{
			return campaignName;
			}

		private void InvokePropertyChanged(string propertyName)
			{
			try
				{
				// Exceptions thrown by subscribers are logged here and do not reach the property
				// setters.
				if (PropertyChanged != null)
					{
					PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
					}
				}
			catch (Exception exception)
				{
				Logger.ErrorException(exception);
				}
			}
		}
	}

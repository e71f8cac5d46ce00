/*
 * Parses a positional dialer message into the state of one call record: agent and campaign ids,
 * timestamps, text modules, the record's previous follow-up and result, three phone numbers, fixed
 * and optional customer fields, guideline data and dialing settings. Most values are kept both as
 * received and in an editable form, and Changed compares the two to tell whether the agent altered
 * anything. The phone number objects are shared between PhoneNumberItems and FixDataItems, and
 * their events are relayed as this class's own events. SetFreeNumbers moves the current index off
 * a blocked number, and follow-up edits go through SetFollowUp, DeleteFollowUp or
 * ResumeLastFollowUp, which also set WriteStatusTimeWv.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Dialer.Result;
using AgentClient.Core.Enums;
using AgentClient.Core.Guideline;
using AgentClient.CrossCutting.Logger;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace AgentClient.Core.Dialer.ToGo
{
	/// <summary>
	/// Derived types supply UsageTag; Dispose detaches the handlers the constructor attaches to the
	/// three phone numbers and disposes them.
	/// </summary>
	public abstract class NewCall : PowerMessage, IDisposable
	{
		private readonly int agentId;
		private readonly int campaignId;

		private readonly DateTime timeStampCustomerConfig;
		private readonly DateTime timeStampCampaign;
		private readonly DateTime timeStampImport;
		private readonly DateTime timeStampGuideline;
		private readonly int toGoId;

		private readonly bool ableToTryAgainOnBusy;
		private readonly bool ableToTryAgainOnNoAnswer;
		private readonly bool ableToTryAgainOnOther;
		private readonly bool ableToTryAgainOnVoiceBox;

		/// <summary>
		/// The follow-up as received, kept unchanged so Changed and ResumeLastFollowUp can refer
		/// back to it; followUp is the editable copy replaced through the FollowUp setter.
		/// </summary>
		private readonly NewCallFollowUp lastFollowUp;
		private NewCallFollowUp followUp;

		/// <summary>
		/// Index of the number last dialed as received; currentPhoneNumberIndex is the selected
		/// number, which SetFreeNumbers may move, and phoneNumberIndexNew is what Changed compares
		/// against this value.
		/// </summary>
		private readonly PhoneNumberIndex lastPhoneNumberIndex;
		private PhoneNumberIndex currentPhoneNumberIndex;
		private PhoneNumberIndex phoneNumberIndexNew;

		private readonly string lastResult;

		private readonly string lastComment;

		private readonly bool finished;

		private readonly Dictionary<PhoneNumberIndex, NewCallPhoneNumber> phoneNumberItems;
		private readonly Dictionary<FixFieldDataBaseId, NewCallFixDataItem> fixDataItems;
		private readonly Dictionary<int, NewCallOptDataItem> optDataItems;
		private int guidelineId;
		private GuidelineResult lastGuidelineResult;
		private readonly DialerDialingMode dialingMode;
		private readonly int maxRingTime;
		private readonly bool firstAgentContact;
		private readonly bool isFollowUpPossible;
		private readonly string callAgainHandle;
		/// <summary>
		/// The initializer only matters if parsing throws before the received flag is read, in
		/// which case the record stays editable.
		/// </summary>
		private readonly bool editable = true;
		private ResultCode result;
		private bool writeStatusTimeWv;
		private string comment = string.Empty;

		private readonly ushort serverInterfaceId;

		private readonly List<TextModuleCollection> textModules;

		/// <summary>
		/// Fields are read by position from DataItems; any exception is logged and swallowed, so
		/// fields not yet reached keep their default values and the object is still constructed.
		/// </summary>
		protected NewCall(PowerHeader header, string data)
			: base(header)
		{
			try
			{
				var values = new DataItems(data);

				serverInterfaceId = header.ServerInterfaceId;

				agentId = values[0].GetInt();
				campaignId = values[1].GetInt();

				// DateTime.MinValue is passed as the fallback for each timestamp.
				timeStampCustomerConfig = values[2][0].GetDateTime(DateTime.MinValue);
				timeStampCampaign = values[2][1].GetDateTime(DateTime.MinValue);
				timeStampImport = values[2][2].GetDateTime(DateTime.MinValue);
				timeStampGuideline = values[2][4].GetDateTime(DateTime.MinValue);

				textModules = new List<TextModuleCollection>();
				foreach (var item in values[2][5])
				{
					textModules.Add(new TextModuleCollection(item));
				}

				toGoId = values[3][0].GetInt();
				// A first agent contact is detected when the follow-up date string equals the
				// all-zero placeholder, which is also the fallback passed for a missing value.
				var date = values[3][2][0].GetString("0000-00-00 00:00:00");
				firstAgentContact = date == "0000-00-00 00:00:00";
				// Starts with an empty follow-up; the setter raises FollowUpChanged here, but no
				// handler can be attached yet.
				FollowUp = new NewCallFollowUp(toGoId);
				lastFollowUp = new NewCallFollowUp(toGoId)
				{
					DateTimeValue = values[3][2][0].GetDateTime(DateTime.MinValue),
					Personally = values[3][2][1].GetBool(),
					Appointment = values[3][2][2].GetBool(),
					NotBeforeFlags = (FollowUpNotBeforeFlags)values[3][2][3].GetInt()
				};

				// Appointments use the upper four bits, other records the lower four; for example
				// flags 21 (16+4+1) give busy and other for a normal record, and only busy for an
				// appointment.
				var tryAgainFlags = values[3][2][4].GetInt();
				if (lastFollowUp.Appointment)
				{
					ableToTryAgainOnBusy = (tryAgainFlags & 16) > 0;
					ableToTryAgainOnNoAnswer = (tryAgainFlags & 32) > 0;
					ableToTryAgainOnOther = (tryAgainFlags & 64) > 0;
					ableToTryAgainOnVoiceBox = (tryAgainFlags & 128) > 0;
				}
				else
				{
					ableToTryAgainOnBusy = (tryAgainFlags & 1) > 0;
					ableToTryAgainOnNoAnswer = (tryAgainFlags & 2) > 0;
					ableToTryAgainOnOther = (tryAgainFlags & 4) > 0;
					ableToTryAgainOnVoiceBox = (tryAgainFlags & 8) > 0;
				}

				lastResult = values[3][2][5].GetString();
				lastComment = values[3][2][6].GetString();
				finished = values[3][2][7].GetBool();
				isFollowUpPossible = values[3][2][8].GetBool();

				// The index defaults to 1 when absent; an out-of-range value is reported as a
				// build error and replaced by PhoneNumber1.
				lastPhoneNumberIndex = (PhoneNumberIndex)values[3][3][0].GetInt(1);
				if (lastPhoneNumberIndex < PhoneNumberIndex.PhoneNumber1 || lastPhoneNumberIndex > PhoneNumberIndex.PhoneNumber3)
				{
					AddBuildMessageError(string.Format("PhoneNumberIndes is out of range {0}!", lastPhoneNumberIndex));
					lastPhoneNumberIndex = PhoneNumberIndex.PhoneNumber1;
				}
				// Current and new index both start at the received index, so Changed reports no
				// index change until PhoneNumberIndexNew is set.
				currentPhoneNumberIndex = lastPhoneNumberIndex;
				phoneNumberIndexNew = lastPhoneNumberIndex;

				phoneNumberItems = new Dictionary<PhoneNumberIndex, NewCallPhoneNumber>();
				// Each number pairs its text from values[3][3][1] with the validity at the same
				// position in values[3][3][2].
				var newCallPhoneNumber = new NewCallPhoneNumber(values[3][3][1][0].GetString(), FixFieldDataBaseId.Telefonnummer1, (PhoneNumberValidity)values[3][3][2][0].GetInt());
				var newCallPhoneNumber2 = new NewCallPhoneNumber(values[3][3][1][1].GetString(), FixFieldDataBaseId.Telefonnummer2, (PhoneNumberValidity)values[3][3][2][1].GetInt());
				var newCallPhoneNumber3 = new NewCallPhoneNumber(values[3][3][1][2].GetString(), FixFieldDataBaseId.Telefonnummer3, (PhoneNumberValidity)values[3][3][2][2].GetInt());
				// Changed is relayed as PhoneNumberTextChanged, while PropertyChanged first
				// re-runs SetFreeNumbers and is then forwarded.
				newCallPhoneNumber.Changed += HandlePhoneNumberChanged;
				newCallPhoneNumber2.Changed += HandlePhoneNumberChanged;
				newCallPhoneNumber3.Changed += HandlePhoneNumberChanged;
				newCallPhoneNumber.PropertyChanged += HandlePhoneNumberPropertyChanged;
				newCallPhoneNumber2.PropertyChanged += HandlePhoneNumberPropertyChanged;
				newCallPhoneNumber3.PropertyChanged += HandlePhoneNumberPropertyChanged;
				phoneNumberItems.Add(PhoneNumberIndex.PhoneNumber1, newCallPhoneNumber);
				phoneNumberItems.Add(PhoneNumberIndex.PhoneNumber2, newCallPhoneNumber2);
				phoneNumberItems.Add(PhoneNumberIndex.PhoneNumber3, newCallPhoneNumber3);

				// For interface ids below 16 the field ids follow this fixed order, matched to the
				// same positions in values[3][4].
				var numArray = new[]
				{
					FixFieldDataBaseId.Anrede,
					FixFieldDataBaseId.Titel,
					FixFieldDataBaseId.Nachname,
					FixFieldDataBaseId.Vorname,
					FixFieldDataBaseId.Firma,
					FixFieldDataBaseId.Strasse,
					FixFieldDataBaseId.Nummer,
					FixFieldDataBaseId.Ort,
					FixFieldDataBaseId.Plz,
					FixFieldDataBaseId.LAnrede,
					FixFieldDataBaseId.LTitel,
					FixFieldDataBaseId.LNachname,
					FixFieldDataBaseId.LVorname,
					FixFieldDataBaseId.LFirma,
					FixFieldDataBaseId.LStrasse,
					FixFieldDataBaseId.LNummer,
					FixFieldDataBaseId.LOrt,
					FixFieldDataBaseId.LPlz,
					FixFieldDataBaseId.AltInhaber,
					FixFieldDataBaseId.Bank,
					FixFieldDataBaseId.Blz,
					FixFieldDataBaseId.Kto
				};
				fixDataItems = new Dictionary<FixFieldDataBaseId, NewCallFixDataItem>();
				// Both branches read exactly numArray.Length positions; from interface id 16 on,
				// NewCallFixDataItem.GetFixFieldDataBaseId maps each position to its field id.
				for (var i = 0; i < numArray.Length; i++)
				{
					if (serverInterfaceId < 16)
					{
						var newCallFixDataItem = new NewCallFixDataItem(numArray[i], values[3][4][i].GetString());
						fixDataItems.Add(numArray[i], newCallFixDataItem);
					}
					else
					{
						var newCallFixDataItem2 = new NewCallFixDataItem(NewCallFixDataItem.GetFixFieldDataBaseId(i), values[3][4][i].GetString());
						fixDataItems.Add(NewCallFixDataItem.GetFixFieldDataBaseId(i), newCallFixDataItem2);
					}
				}
				// The phone number objects are added as the same instances, so their edits also
				// show up through fixDataItem.HasChanged in Changed.
				fixDataItems.Add(FixFieldDataBaseId.Kundennummer, new NewCallFixDataItem(FixFieldDataBaseId.Kundennummer, values[3][1].GetString()));
				fixDataItems.Add(FixFieldDataBaseId.Telefonnummer1, phoneNumberItems[PhoneNumberIndex.PhoneNumber1]);
				fixDataItems.Add(FixFieldDataBaseId.Telefonnummer2, phoneNumberItems[PhoneNumberIndex.PhoneNumber2]);
				fixDataItems.Add(FixFieldDataBaseId.Telefonnummer3, phoneNumberItems[PhoneNumberIndex.PhoneNumber3]);

				optDataItems = new Dictionary<int, NewCallOptDataItem>();
				foreach (var item in values[3][5])
				{
					// Empty entries are skipped, and assigning through the indexer lets a later
					// entry with the same number replace an earlier one.
					if (item.IsEmpty)
					{
						continue;
					}
					var num = item[0].GetInt();
					// From interface id 16 on each entry carries a third value passed as label;
					// older entries pass the number itself.
					if (serverInterfaceId >= 16)
					{
						var label = item[2].GetInt();
						optDataItems[num] = new NewCallOptDataItem(item[1].GetString(), label);
					}
					else
					{
						optDataItems[num] = new NewCallOptDataItem(num, item[1].GetString());
					}
				}

				// SetGuidelineData has its own catch, so a guideline parsing failure does not stop
				// the fields after it from being read.
				SetGuidelineData(values[3][8]);

				editable = values[3][9][0].GetBool();
				dialingMode = (DialerDialingMode)values[4].GetInt();

				maxRingTime = values[5].GetInt();
				callAgainHandle = values[6].GetString();

				// Runs once all three numbers exist, so a blocked received index is moved to a
				// usable number before the call is shown.
				SetFreeNumbers();
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		/// <summary>
		/// guidelineId is read first, then GuidelineResult receives a clone of the parsed result
		/// while lastGuidelineResult keeps the parsed value.
		/// </summary>
		private void SetGuidelineData(DataItems dataItems)
		{
			try
			{
				guidelineId = dataItems[0].GetInt();
				lastGuidelineResult = GuidelineResultUpdate.GetGuidelineResult(dataItems);
				GuidelineResult = lastGuidelineResult.Clone();
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		public int AgentId
		{
			get
			{
				return agentId;
			}
		}

		public int CampaignId
		{
			get
			{
				return campaignId;
			}
		}

		public DateTime TimeStampCustomerConfig
		{
			get
			{
				return timeStampCustomerConfig;
			}
		}

		public DateTime TimeStampCampaign
		{
			get
			{
				return timeStampCampaign;
			}
		}

		public IEnumerable<TextModuleCollection> TextModules
		{
			get
			{
				return textModules;
			}
		}

		public DateTime TimeStampImport
		{
			get
			{
				return timeStampImport;
			}
		}

		public DateTime TimeStampGuideline
		{
			get
			{
				return timeStampGuideline;
			}
		}

		public int ToGoId
		{
			get
			{
				return toGoId;
			}
		}

		public DialerDialingMode DialingMode
		{
			get
			{
				return dialingMode;
			}
		}

		public int MaxRingTime
		{
			get
			{
				return maxRingTime;
			}
		}

		public bool Editable
		{
			get
			{
				return editable;
			}
		}

		public NewCallFollowUp LastFollowUp
		{
			get
			{
				return lastFollowUp;
			}
		}

		public NewCallFollowUp FollowUp
		{
			get
			{
				return followUp;
			}
			// Moves the FollowUpChanged relay from the old follow-up to the new one and raises
			// FollowUpChanged even when the same instance is assigned again.
			private set
			{
				if (followUp != null)
					followUp.Changed -= HandleFollowUpChanged;
				followUp = value;
				if (followUp != null)
					followUp.Changed += HandleFollowUpChanged;
				InvokeFollowUpChanged();
			}
		}

		private void HandleFollowUpChanged(object sender, EventArgs args)
		{
			InvokeFollowUpChanged();
		}

		private void HandlePhoneNumberChanged(object sender, EventArgs e)
		{
			InvokePhoneNumberTextChanged();
		}

		/// <summary>
		/// SetFreeNumbers runs before forwarding, so handlers already see the updated current
		/// index; the original sender is passed on.
		/// </summary>
		private void HandlePhoneNumberPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			SetFreeNumbers();
			PhoneNumberPropertyChanged?.Invoke(sender, e);
		}

		/// <summary>
		/// A system block cannot be toggled; a user block becomes Ok and any other validity becomes
		/// a user block.
		/// </summary>
		public void ToogleUserInput(PhoneNumberIndex index)
		{
			var validity = phoneNumberItems[index].Validity;
			if (validity == PhoneNumberValidity.SystemBlock)
				return;

			if (validity == PhoneNumberValidity.UserBlock)
				phoneNumberItems[index].Validity = PhoneNumberValidity.Ok;
			else
				phoneNumberItems[index].Validity = PhoneNumberValidity.UserBlock;
		}

		/// <summary>
		/// Only acts when the current number is blocked by the system or the user; it then selects
		/// the first number the dictionary yields that is unblocked and not empty, and leaves the
		/// index as it is if none qualifies.
		/// </summary>
		private void SetFreeNumbers()
		{
			var validity = phoneNumberItems[CurrentPhoneNumberIndex].Validity;
			if (validity == PhoneNumberValidity.SystemBlock || validity == PhoneNumberValidity.UserBlock)
			{
				foreach (var phoneNumber in phoneNumberItems.Values)
				{
					if (phoneNumber.Validity != PhoneNumberValidity.SystemBlock && phoneNumber.Validity != PhoneNumberValidity.UserBlock && phoneNumber.NewValue.Length > 0)
					{
						CurrentPhoneNumberIndex = phoneNumberItems.First(x => x.Value == phoneNumber).Key;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Uses the same test as SetFreeNumbers; for example with number 2 user-blocked and number
		/// 3 empty, the result is 1.
		/// </summary>
		public int CheckFreeNumbers()
		{
			var num = 0;
			foreach (var phoneNumber in phoneNumberItems.Values)
			{
				if (phoneNumber.Validity != PhoneNumberValidity.SystemBlock && phoneNumber.Validity != PhoneNumberValidity.UserBlock && phoneNumber.NewValue.Length > 0)
					num++;
			}
			return num;
		}

		private void InvokeFollowUpChanged()
		{
			if (FollowUpChanged != null)
				FollowUpChanged(this, EventArgs.Empty);
		}

		private void InvokePhoneNumberTextChanged()
		{
			if (PhoneNumberTextChanged != null)
				PhoneNumberTextChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// A null follow-up throws; the flag passed in is stored for WriteStatusTimeWv.
		/// </summary>
		public void SetFollowUp(NewCallFollowUp followUp, bool writeStatusTimeWv)
		{
			if (followUp == null)
				throw new ArgumentNullException("followUp");
			this.writeStatusTimeWv = writeStatusTimeWv;
			FollowUp = followUp;
		}

		/// <summary>
		/// Replaces the follow-up with an empty one and clears the flag.
		/// </summary>
		public void DeleteFollowUp()
		{
			writeStatusTimeWv = false;
			FollowUp = new NewCallFollowUp(toGoId);
		}

		/// <summary>
		/// Restores a clone of the received follow-up, setting the flag only on a first agent
		/// contact.
		/// </summary>
		public void ResumeLastFollowUp()
		{
			writeStatusTimeWv = firstAgentContact;
			FollowUp = lastFollowUp.Clone();
		}

		public bool FirstAgentContact
		{
			get
			{
				return firstAgentContact;
			}
		}

		/// <summary>
		/// Uses the received index, not CurrentPhoneNumberIndex, so later selection changes do not
		/// affect it.
		/// </summary>
		public NewCallPhoneNumber DialedPhoneNumber
		{
			get
			{
				return phoneNumberItems[lastPhoneNumberIndex];
			}
		}

		public Dictionary<PhoneNumberIndex, NewCallPhoneNumber> PhoneNumberItems
		{
			get
			{
				return phoneNumberItems;
			}
		}

		public Dictionary<FixFieldDataBaseId, NewCallFixDataItem> FixDataItems
		{
			get
			{
				return fixDataItems;
			}
		}

		public Dictionary<int, NewCallOptDataItem> OptDataItems
		{
			get
			{
				return optDataItems;
			}
		}

		public bool IsFollowUpPossible
		{
			get
			{
				return isFollowUpPossible;
			}
		}

		public string CallAgainHandle
		{
			get
			{
				return callAgainHandle;
			}
		}

		public int GuidelineId
		{
			get
			{
				return guidelineId;
			}
		}

		public bool WriteStatusTimeWv
		{
			get
			{
				return writeStatusTimeWv;
			}
		}

		public bool AbleToTryAgainOnBusy
		{
			get
			{
				return ableToTryAgainOnBusy;
			}
		}

		public bool AbleToTryAgainOnNoAnswer
		{
			get
			{
				return ableToTryAgainOnNoAnswer;
			}
		}

		public bool AbleToTryAgainOnOther
		{
			get
			{
				return ableToTryAgainOnOther;
			}
		}

		public bool AbleToTryAgainOnVoiceBox
		{
			get
			{
				return ableToTryAgainOnVoiceBox;
			}
		}

		public string LastResult
		{
			get
			{
				return lastResult;
			}
		}

		public string LastComment
		{
			get
			{
				return lastComment;
			}
		}

		public bool Finished
		{
			get
			{
				return finished;
			}
		}

		/// <summary>
		/// Raises PhoneNumberIndexChanged only on an actual change; PhoneNumberIndexNew raises the
		/// same event.
		/// </summary>
		public PhoneNumberIndex CurrentPhoneNumberIndex
		{
			get
			{
				return currentPhoneNumberIndex;
			}
			set
			{
				if (currentPhoneNumberIndex == value)
					return;
				currentPhoneNumberIndex = value;
				if (PhoneNumberIndexChanged != null)
					PhoneNumberIndexChanged(this, EventArgs.Empty);
			}
		}

		public PhoneNumberIndex PhoneNumberIndexNew
		{
			get
			{
				return phoneNumberIndexNew;
			}
			set
			{
				if (phoneNumberIndexNew == value)
					return;
				phoneNumberIndexNew = value;
				if (PhoneNumberIndexChanged != null)
					PhoneNumberIndexChanged(this, EventArgs.Empty);
			}
		}

		public ResultCode ResultCode
		{
			get
			{
				return result;
			}
			set
			{
				// The static Equals accepts null on either side, so clearing an unset result
				// raises no event.
				if (Equals(result, value))
					return;
				result = value;
				if (ResultCodeChanged != null)
					ResultCodeChanged(this, EventArgs.Empty);
			}
		}

		public string ResultString
		{
			get
			{
				// An unset result reads as an empty string, which Changed compares with the
				// received result.
				return result != null ? result.Code : string.Empty;
			}
		}

		public GuidelineResult GuidelineResult { get; set; }

		public string Comment
		{
			get
			{
				return comment;
			}
			set
			{
				comment = value;
			}
		}

		public bool HasFaxButtonClick { get; set; }

		public bool HasWrongNumberButtonClick { get; set; }

		public bool HasMailBoxButtonClick { get; set; }

		/// <summary>
		/// Returns true at the first difference from the received data: result text, comment,
		/// follow-up instance, new phone index, then any fixed or optional field.
		/// </summary>
		public bool Changed
		{
			get
			{
				if (lastResult != ResultString)
					return true;
				if (lastComment != comment)
					return true;
				if (lastFollowUp != FollowUp)
					return true;
				if (lastPhoneNumberIndex != phoneNumberIndexNew)
					return true;
				foreach (var fixDataItem in fixDataItems.Values)
				{
					if (fixDataItem.HasChanged)
						return true;
				}
				foreach (var optDataItem in optDataItems.Values)
				{
					if (optDataItem.HasChanged)
						return true;
				}
				return false;
			}
		}

		public bool IsAppointment
		{
			get
			{
				return lastFollowUp.Appointment;
			}
		}

		public ushort ServerInterfaceId
		{
			get
			{
				return serverInterfaceId;
			}
		}

		/// <summary>
		/// Only connection outcomes map to distinct values; states without one, and any unlisted
		/// state, yield Nothing.
		/// </summary>
		public static SystemResultCodeValue ConvertDataStateToSystemResult(ToGoState toGoState)
		{
			switch (toGoState)
			{
				case ToGoState.Void:
				case ToGoState.Closed:
				case ToGoState.InUse:
				case ToGoState.FollowUp:
				case ToGoState.NoConnectDropped:
				case ToGoState.DisplayedOnly:
					return SystemResultCodeValue.Nothing;
				case ToGoState.ConnectFax:
					return SystemResultCodeValue.ConnectFax;
				case ToGoState.ConnectVoiceBox:
					return SystemResultCodeValue.ConnectVoiceBox;
				case ToGoState.NoConnectBusy:
					return SystemResultCodeValue.NoConnectBusy;
				case ToGoState.NoConnectNoAnswer:
					return SystemResultCodeValue.NoConnectNoAnswer;
				case ToGoState.NoConnectOther:
					return SystemResultCodeValue.NoConnectOther;
				case ToGoState.NoConnectInvalidNumber:
					return SystemResultCodeValue.NoConnectInvalidNumber;
				default:
					return SystemResultCodeValue.Nothing;
			}
		}

		/// <summary>
		/// Removing a newly created delegate works because delegate equality compares target and
		/// method.
		/// </summary>
		public void Dispose()
		{
			foreach (var kvp in phoneNumberItems)
			{
				if (kvp.Value != null)
				{
					kvp.Value.Changed -= new EventHandler(HandlePhoneNumberChanged);
					kvp.Value.PropertyChanged -= new PropertyChangedEventHandler(HandlePhoneNumberPropertyChanged);
					kvp.Value.Dispose();
				}
			}
		}

		public abstract UsageTag UsageTag { get; }

		public event EventHandler ResultCodeChanged;

		public event EventHandler FollowUpChanged;

		public event EventHandler PhoneNumberIndexChanged;

		public event EventHandler PhoneNumberTextChanged;

		public event EventHandler PhoneNumberPropertyChanged;
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Resources;
using DevExpress.XtraEditors;

namespace AgentClient.Core.Dialer.CampaignBlocking
	{
	/// <summary>
	/// Keeps the agent's campaign list from the dialer server and turns checkbox changes into block
	/// and only-appointments requests, refusing a change that would leave no campaign currently
	/// active.
	/// </summary>
	public class CampaignBlockingController : ControllerBase, ICampaignNameProvider, ICampaignStatusProvider
		{
		public event EventHandler Changed;

		private ICampaignListProvider proxy;
		private bool blockingAllowed;
		private bool onlyAppointmentsSupported;
		private int groupId;
		private string groupName;

		/// <summary>
		/// Replaced as a whole on every server answer, so callers holding the old list keep stale
		/// objects.
		/// </summary>
		[ExtendFieldLog, UnlimitedLogAttribute]
		private List<CampaignInformation> campaignInformations;

		[ExtendFieldLog]
		private Dictionary<int, CampaignInformation> campaignInformationDictionary;

		private bool initialized;

		//Damit nicht mehrere Aufrufe zum Server gehen

		private bool ableToRefreshAgentsCampaigns;

		public CampaignBlockingController(ICampaignListProvider proxy, bool onlyAppointmentsSupported)
			{
			this.proxy = proxy;

			this.onlyAppointmentsSupported = onlyAppointmentsSupported;

			ableToRefreshAgentsCampaigns = true;

			campaignInformations = new List<CampaignInformation>();
			campaignInformationDictionary = new Dictionary<int, CampaignInformation>();

			proxy.AgentsCampaignsReceived += HandleAgentsCampaignsReceived;
			proxy.LoginConfirmed += HandleServerConnectionChanged;
			proxy.GeneralResponseReceived += HandleGeneralResponseReceived;

			// The list starts empty and Initialized stays false until the first answer arrives.
			proxy.InvokeAgentsCampaignsRequest();
			}

		/// <summary>
		/// Unhooks the proxy events; this only runs once the object is unreachable, and the proxy
		/// events hold a reference to it while hooked.
		/// </summary>
		~CampaignBlockingController()
			{
			if (proxy == null)
				{
				return;
				}

			proxy.AgentsCampaignsReceived -= HandleAgentsCampaignsReceived;
			proxy.LoginConfirmed -= HandleServerConnectionChanged;
			proxy.GeneralResponseReceived -= HandleGeneralResponseReceived;

			proxy = null;
			}

		private void HandleGeneralResponseReceived(object sender, GeneralResponseEventArgs args)
			{
			// Any general response re-enables refresh, so a failed or unrelated answer cannot
			// leave the refresh button disabled for good.
			AbleToRefreshAgentsCampaigns = true;
			}

		private void HandleServerConnectionChanged(object sender, EventArgs args)
			{
			AbleToRefreshAgentsCampaigns = true;
			}

		private void HandleAgentsCampaignsReceived(object sender, CampaignListEventArgs args)
			{
			blockingAllowed = args.BlockingAllowed;

			groupId = args.GroupId;
			groupName = args.GroupName;

			// Blocking and appointment requests are ignored while this is false.
			initialized = args.Okay;

			campaignInformations = args.CampaignInformations;
			campaignInformationDictionary = new Dictionary<int, CampaignInformation>();

			// Dictionary.Add throws on a duplicate CampaignId, which would abort before Changed is
			// raised and before refresh is re-enabled.
			foreach (CampaignInformation detail in args.CampaignInformations)
				{
				campaignInformationDictionary.Add(detail.CampaignId, detail);
				}

			// Raised before the refresh flag is reset, so handlers still see
			// AbleToRefreshAgentsCampaigns as false.
			InvokeEventHandler(Changed, EventArgs.Empty);

			AbleToRefreshAgentsCampaigns = true;
			}

		//--------------------------------------------------------------------------------------

		public void SelectCampaigns(IList<int> selectedIds)
			{
			// The server expects the blocked campaigns, so the selection is inverted: every known
			// campaign not in selectedIds is sent as blocked. Example: known 1,2,3 and selected 2
			// sends 1 and 3.
			if (!initialized || !blockingAllowed)
				{
				return;
				}

			List<int> outputIdList = new List<int>();

			foreach (CampaignInformation campaign in campaignInformations)
				{
				if (!selectedIds.Contains(campaign.CampaignId))
					{
					outputIdList.Add(campaign.CampaignId);
					}
				}

			// Passing null for the appointment list leaves that part of the request empty.
			proxy.BlockCampaigns(outputIdList, null);
			}

		/// <summary>
		/// Zählt die Anzahl der Aktiven Kampagnen
		/// </summary>
		public int CountCurrentActiveCampaigns(IEnumerable<CampaignInformation> informations)
			{
			// A campaign counts only when it is active, has data left, is inside its run time if
			// one is set, and now lies after today's start and at or before today's end. Any
			// exception yields 0, which callers treat as "no active campaign left".
			int active;

			try
				{
				active = 0;
				DateTime now = DateTime.Now;

				foreach (CampaignInformation detail in informations)
					{
					if (detail.Active && detail.CountToGoData > 0)
						{
						// && binds tighter than ||, so the run-time window is checked only when
						// RunTimeActivated is true.
						if (!detail.RunTimeActivated || now < detail.CampaignStop && now > detail.CampaignStart)
							{
							if (now > detail.TodaysStartTime && now <= detail.TodaysEndTime)
								{
								active++;
								}
							}
						}
					}
				}
			catch (Exception exception)
				{
				// Fehler
				Logger.ErrorException(exception);
				active = 0;
				}

			return active;
			}

		/// <summary>
		/// Ändert die vom Agenten ausgewählten Kampagnen in eine sinnvolle Kampagnenauswahl, Caption Sperren
		/// Dazu gehören folgende Punkte:
		/// • Am Mindestens eine Kampagne muss angewählt sein.
		/// • Es muss bei der Terminvereinbarung nicht eine eigene Kampagne angewählt sein.
		/// • Ein Agent muss von einer Termin-vereinbarten Kampagne in eine andere Kampagne wechseln können.
		/// </summary>
		public void ChangeCampaignSelection(CampaignInformation detail)
			{
			try
				{
				// Schreibe die Änderung der Daten in das Detail. Bsp.: click auf Kampagne in der Tabelle.
				if (detail != null)
					{
					// Toggles the local flag first; the rest of the method decides whether the new
					// state may stand.
					detail.Selected = !detail.Selected;
					}

				// Read after the toggle, so the list already reflects the clicked change.
				IEnumerable<CampaignInformation> campaignInformations = GetSelectedCampaignInformations();
				// Wenn OnlyAppointment nicht aktiv ist
				if (!OnlyAppointmentsSupported)
					{
					if (detail == null)
						{
						return;
						}

					if (detail.Selected)
						{
						SelectCampaigns(GetCampaignIdList(campaignInformations));
						}
					else
						{
						// Unchecking is allowed only if at least one selected campaign is still
						// active without this one; otherwise the check is restored and a message
						// shown.
						if (CountCurrentActiveCampaigns(campaignInformations) > 0)
							{
							if (!detail.Selected)
								{
								// A blocked campaign cannot stay in only-appointments mode.
								detail.OnlyAppointments = false;
								}

							SelectCampaigns(GetCampaignIdList(campaignInformations));
							}
						else
							{
							// Wenn Detail nicht Ausgewählt ist, muss es wieder auf Seleted gesetzt werden.
							// Damit in der Tabelle das der Wert wieder im Haken sichtbar ist und nicht nur im Detail!
							detail.Selected = true;

							// Zeige eine Meldung, wenn es sich um die einzige aktive Kampagne handelt (detail.Selected == false).
							XtraMessageBox.Show(string.Format(Captions.FormCampaignList_HandleCellValueChanged_,
								Environment.NewLine),
								Captions.Fehler,
								MessageBoxButtons.OK,
								MessageBoxIcon.Information);
							}
						}
					}
				// Wenn OnlyAppointment aktiv ist
				else if (OnlyAppointmentsSupported)
					{
					// blockedSelected is true because this path comes from the blocking column.
					SelectBlockedAndOnlyAppointmentsCampaigns(detail, campaignInformations, true);
					}
				}
			catch (Exception exception)
				{
				Logger.ErrorException(exception);
				}
			}

		/// <summary>
		/// Ändert die Anzeige bzw. die Einstellung für gesperrte und nur besetzte Kampagnen
		/// </summary>
		/// <param name="detail">Informationen einer Kampagne, die geändert werden soll</param>
		/// <param name="selectedBlockedCampaigns">Einstellung "Sperrung" ausgewählte Kampagnen</param>
		/// <param name="blockedSelected">
		///     Beschreibt wie die Berechnung durgeführt werden soll, injenach dem ob es sich um
		///     "OnlyAppointments" oder "Sperrung" handelt
		/// </param>
		public void SelectBlockedAndOnlyAppointmentsCampaigns(CampaignInformation detail, IEnumerable<CampaignInformation> selectedBlockedCampaigns, bool blockedSelected)
			{
			try
				{
				// Schritt 5 (Nur Besetzte Kampagnen) (Einstellung "Besetzung")
				IEnumerable<CampaignInformation> selectedOnlyMeetingCampaigns = GetOnlyPersonalAppointmentsCampaigns();

				if (detail == null)
					{
					return;
					}

				// Both lists are always sent together so one request carries the full blocking and
				// appointment state.
				if (detail.Selected)
					{
					SelectCampaigns(GetCampaignIdList(selectedBlockedCampaigns), GetCampaignIdList(selectedOnlyMeetingCampaigns));
					}
				else
					{
					// Zählt alle momentan aktiven Kampagnen
					if (CountCurrentActiveCampaigns(selectedBlockedCampaigns) > 0)
						{
						// Prüft den Wert der Zelle/ Einstellung ob es eine sinnvolle Änderung ist
						if (detail.OnlyAppointments & blockedSelected)
							{
							// A blocked campaign cannot stay in only-appointments mode.
							detail.OnlyAppointments = false;
							selectedOnlyMeetingCampaigns = GetOnlyPersonalAppointmentsCampaigns();
							}
						else if (!detail.Selected & !blockedSelected)
							{
							// Reached only from the appointments column: a campaign unchecked
							// there is checked again so that toggling only-appointments never
							// blocks it.
							detail.Selected = !detail.Selected;

							selectedBlockedCampaigns = GetSelectedCampaignInformations();
							}

						SelectCampaigns(GetCampaignIdList(selectedBlockedCampaigns), GetCampaignIdList(selectedOnlyMeetingCampaigns));
						}
					else
						{
						// Wenn Detail nicht Ausgewählt ist, muss es wieder auf Seleted gesetzt werden.
						// Damit in der Tabelle das der Wert wieder im Haken sichtbar ist und nicht nur im Detail!
						detail.Selected = true;

						// Zeige eine Meldung, wenn es sich um die einzige aktive Kampagne handelt (detail.Selected == false).
						XtraMessageBox.Show(string.Format(Captions.FormCampaignList_HandleCellValueChanged_,
							Environment.NewLine),
							Captions.Fehler,
							MessageBoxButtons.OK,
							MessageBoxIcon.Information);
						}
					}
				}
			catch (Exception exception)
				{
				Logger.ErrorException(exception);
				}
			}

		/// <summary>
		/// Ändert die Vom Agenten ausgewählten Kampagnen in eine sinnvolle Kampagnenauswahl, Caption Besetzen
		/// Es dürfen nur Kampagnen, die von dem Agenten beendet wurden, eine Termin-vereinbarung sein (Fall: "Only Appointments").
		/// Alle anderen Kampagnen dürfen nicht in dem Status 'Beendet' sein.
		/// </summary>
		public void ChangeCampaignOnlyAppointmentsSelection(CampaignInformation detail)
			{
			try
				{

				if (detail == null)
					{
					return;
					}

				// Schreibe die Änderung der Daten in das Detail
				detail.OnlyAppointments = !detail.OnlyAppointments;

				// Schritt 5 (Nur Besetzte Kampagnen)
				if (!BlockingAllowed)
					{
					IEnumerable<CampaignInformation> campaignInformations = GetOnlyPersonalAppointmentsCampaigns();
					SelectOnlyAppointments(GetCampaignIdList(campaignInformations));
					}

				// Schritt 6 (Spezial, wenn eine Kampagne Gesperrt ist und Nur Apppointment)
				else
					{
					IEnumerable<CampaignInformation> campaignInformations = GetSelectedCampaignInformations();
					SelectBlockedAndOnlyAppointmentsCampaigns(detail, campaignInformations, false);
					}
				}
			catch (Exception exception)
				{
				Logger.ErrorException(exception);
				}
			}

		/// <summary>
		/// Gibt die Kampagnen wieder, die nur für Termine besetzt werden sollen
		/// </summary>
		/// <returns>Gibt die Kampagnen wieder, die nur für Termine besetzt werden sollen</returns>
		public IEnumerable<CampaignInformation> GetOnlyPersonalAppointmentsCampaigns()
			{
			try
				{
				List<CampaignInformation> campaignInformations = new List<CampaignInformation>();

				foreach (CampaignInformation campaignInformation in CampaignInformations)
					{
					if (campaignInformation.OnlyAppointments)
						{
						campaignInformations.Add(campaignInformation);
						}
					}

				return campaignInformations;
				}
			catch (Exception exception)
				{
				Logger.ErrorException(exception);
				}

			// Returns null on error; callers passing this on to GetCampaignIdList then get null as
			// well.
			return default(List<CampaignInformation>);
			}

		public IEnumerable<CampaignInformation> GetSelectedCampaignInformations()
			{
			try
				{
				List<CampaignInformation> campaignInformations = new List<CampaignInformation>();

				foreach (CampaignInformation campaignInformation in CampaignInformations)
					{
					if (campaignInformation.Selected)
						{
						campaignInformations.Add(campaignInformation);
						}
					}

				return campaignInformations;
				}
			catch (Exception exception)
				{
				Logger.ErrorException(exception);
				}

			return default(List<CampaignInformation>);
			}

		public IList<int> GetCampaignIdList(IEnumerable<CampaignInformation> informations)
			{
			try
				{
				List<int> campaignInformations = new List<int>();

				foreach (CampaignInformation campaignInformation in informations)
					{
					campaignInformations.Add(campaignInformation.CampaignId);
					}

				return campaignInformations;
				}
			catch (Exception exception)
				{
				Logger.ErrorException(exception);
				}

			return default(List<int>);
			}

		public void SelectOnlyAppointments(IList<int> selectedIds)
			{
			// Unlike SelectCampaigns, the appointment list is sent as given, filtered to known
			// campaigns; null for the blocked list leaves that part empty.
			if (!initialized || !onlyAppointmentsSupported)
				{
				return;
				}

			List<int> outputIdList = new List<int>();
			foreach (CampaignInformation campaign in campaignInformations)
				{
				if (selectedIds.Contains(campaign.CampaignId))
					{
					outputIdList.Add(campaign.CampaignId);
					}
				}

			proxy.BlockCampaigns(null, outputIdList);
			}

		/// <summary>
		/// Schritt 5 & 6, Schreibt die Werte (OnlyAppointments) in die Datenbank
		/// </summary>
		public void SelectCampaigns(IList<int> selectedIds, IList<int> selectedAppointmentIds)
			{
			// Without blocking rights this degrades to sending only the appointment list.
			if (!initialized || !blockingAllowed)
				{
				SelectOnlyAppointments(selectedAppointmentIds);

				return;
				}

			List<int> outputIdList = new List<int>();
			List<int> appoinmentOuputIdList = new List<int>();

			foreach (CampaignInformation campaign in campaignInformations)
				{
				// The first list is inverted into blocked ids; the second is kept as is. Example:
				// known 1,2,3, selected 1,2, appointments 2 sends blocked 3 and appointments 2.
				if (!selectedIds.Contains(campaign.CampaignId))
					{
					outputIdList.Add(campaign.CampaignId);
					}

				if (selectedAppointmentIds.Contains(campaign.CampaignId))
					{
					appoinmentOuputIdList.Add(campaign.CampaignId);
					}
				}

			proxy.BlockCampaigns(outputIdList, appoinmentOuputIdList);
			}

		//--------------------------------------------------------------------------------------

		public bool AbleToRefreshAgentsCampaigns
			{
			get
				{
				return ableToRefreshAgentsCampaigns;
				}

			set
				{
				// Raises PropertyChanged only on a real change.
				if (ableToRefreshAgentsCampaigns == value)
					{
					return;
					}

				ableToRefreshAgentsCampaigns = value;
				InvokePropertyChanged("AbleToRefreshAgentsCampaigns");
				}
			}

		public void RefreshAgentsCampaigns()
			{
			if (!AbleToRefreshAgentsCampaigns)
				{
				return;
				}

			// Cleared before the request so a second click while waiting does nothing.
			AbleToRefreshAgentsCampaigns = false;
			proxy.InvokeAgentsCampaignsRequest();
			}

		public bool Initialized
			{
			get
				{
				return initialized;
				}
			}

		public List<CampaignInformation> CampaignInformations
			{
			get
				{
				return campaignInformations;
				}
			}

		public string GroupName
			{
			get
				{
				return groupName;
				}
			}

		public int GroupId
			{
			get
				{
				return groupId;
				}
			}

		public bool BlockingAllowed
			{
			get
				{
				return blockingAllowed;
				}
			}

		//--------------------------------------------------------------------------------------

		public bool OnlyAppointmentsSupported
			{
			get { return onlyAppointmentsSupported; }
			set { onlyAppointmentsSupported = value; }
			}

		//--------------------------------------------------------------------------------------

		public string GetName(int campaignId)
			{
			CampaignInformation campaignInformation;
			if (campaignInformationDictionary.TryGetValue(campaignId, out campaignInformation))
				{
				return campaignInformation.CampaignName;
				}

			// Unknown ids give an empty name rather than an exception.
			return string.Empty;
			}

		//--------------------------------------------------------------------------------------

		public bool IsActive(int campaignId)
			{
			CampaignInformation campaignInformation;
			return campaignInformationDictionary.TryGetValue(campaignId, out campaignInformation) && campaignInformation.Active;
			}

		//--------------------------------------------------------------------------------------

		public bool Contains(int campaignId)
			{
			return campaignInformationDictionary.ContainsKey(campaignId);
			}

		//--------------------------------------------------------------------------------------

		public bool BlockCampaignsSupported => proxy.BlockCampaignsSupported;
		}
	}

namespace AgentClient.App.Resources
{
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraGrid.Localization;
	using Localization = Core.Resources.Captions;

	/// <summary>
	/// Localization for DevExpress
	/// </summary>
	public class DevExpressLocalizer : Localizer
	{
		/// <summary>
		/// Gets the translation.
		/// </summary>
		/// <param name="id">
		/// The label key.
		/// </param>
		/// <returns>
		/// The translated label.
		/// </returns>
		public override string GetLocalizedString(StringId id)
		{
			// Only the listed IDs are translated; every other ID falls back to the DevExpress
			// default text.
			switch (id)
			{
				case StringId.LookUpEditValueIsNull:
					return Localization.kein_Eintrag;
				case StringId.TextEditMenuUndo:
					return Localization.Rückgängig;
				case StringId.TextEditMenuCopy:
					return Localization.Kopieren;
				case StringId.TextEditMenuCut:
					return Localization.Ausschneiden;
				case StringId.TextEditMenuPaste:
					return Localization.Einfügen;
				case StringId.TextEditMenuDelete:
					return Localization.Löschen;
				case StringId.TextEditMenuSelectAll:
					return Localization.Alles_Auswählen;
				case StringId.XtraMessageBoxYesButtonText:
					return Localization.Ja;
				case StringId.XtraMessageBoxNoButtonText:
					return Localization.Nein;
				case StringId.XtraMessageBoxCancelButtonText:
					return Localization.Abbrechen;
				case StringId.DateEditToday:
					return Localization.Heute;
				// Clearing the date editor uses the same caption as the Delete menu entry.
				case StringId.DateEditClear:
					return Localization.Löschen;
				default:
					return base.GetLocalizedString(id);
			}
		}
	}

	/// <summary>
	/// Localization for DevExpress
	/// </summary>
	public class DevExpressGridLocalizer : GridLocalizer
	{
		/// <summary>
		/// Gets the translation.
		/// </summary>
		/// <param name="id">
		/// The label key.
		/// </param>
		/// <returns>
		/// The translated label.
		/// </returns>
		public override string GetLocalizedString(GridStringId id)
		{
			switch (id)
			{
				case GridStringId.FindControlFindButtonCaption:
					return Localization.Finden;
				case GridStringId.FindControlClearButtonCaption:
					return Localization.Leeren;
				case GridStringId.FindControlFindNullPrompt:
					return Localization.Suchtext_eingeben;
				case GridStringId.MenuColumnSortAscending:
					return Localization.Sortieren_auf;
				case GridStringId.MenuColumnSortDescending:
					return Localization.Sortieren_ab;
				case GridStringId.MenuColumnClear:
					return Localization.Spalte_entfernen;
				case GridStringId.MenuColumnColumnCustomizationCaption:
					return Localization.Spaltenauswahl;
				case GridStringId.MenuColumnBestFit:
					return Localization.Optimale_Spaltenbreite;
				case GridStringId.MenuColumnBestFitAllColumns:
					return Localization.Optimale_Breite_Alle;
				case GridStringId.CustomizationCaption:
					return Localization.Anpassen;
				// The grid expects a semicolon-separated list in fixed slot order. Empty slots
				// between the separators keep the later entries in their slots, so removing a
				// semicolon shifts every following caption. The future intervals stay in English.
				case GridStringId.GridOutlookIntervals:
					return string.Format(
						"{0};{1};{2};{3};{4};{5};;;;;;;;{6};{7};{8};;;;;;;;{9};{10};{11};{12};{13};{14}",
						Localization.Aelter,
						Localization.Letzten_Monat,
						Localization.Frueher_diesen_Monat,
						Localization._3_Wochen,
						Localization._2_Wochen,
						Localization.Letzte_Woche,
						Localization.Gestern,
						Localization.Heute,
						"Tomorrow",
						"Next Week",
						"Two Weeks Away",
						"Three Weeks Away",
						"Later this Month",
						"Next Month",
						"Beyond Next Month");
				default:
					return base.GetLocalizedString(id);
			}
		}
	}
}

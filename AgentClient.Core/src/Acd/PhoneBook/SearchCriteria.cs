/*
 * Collects field/value filters for a phone book search, together with the phone book type and
 * paging start index, and serializes the filters for PhoneBookRequest.
 */
using System.Collections.Generic;
using System.Text;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.PhoneBook
{
	public class SearchCriteria
	{
		private readonly List<Criterion> selectedfilter = new List<Criterion>();

		public SearchCriteria(PhoneBookType phoneBookType, int startIndex = 0)
		{
			StartIndex = startIndex;
			PhoneBookType = phoneBookType;
		}

		internal int StartIndex { get; private set; }

		internal PhoneBookType PhoneBookType { get; private set; }

		public bool IsEmpty
		{
			get
			{
				return selectedfilter.Count == 0;
			}
		}

		public void AddCriteria(SearchCriterion filter, string value)
		{
			selectedfilter.Add(new Criterion(filter, value));
		}

		/// <summary>
		/// Each criterion is written as criterion, subDelimiter, converted value, delimiter, and
		/// the trailing delimiter is cut off, so an empty filter list gives an empty string. With
		/// the new standing data format the criterion is sent as its number (Nachname becomes "4"),
		/// otherwise as its enum name ("Nachname"). In the old format, values of AllContactSources
		/// (1000) and above only log a warning and leave the criterion text empty, while the value
		/// is still appended.
		/// </summary>
		internal string GetCombinedCriteria(char delimiter, char subDelimiter)
		{
			var stringBuilder = new StringBuilder();
			foreach (Criterion filter in selectedfilter)
			{
			    string filtercriterion = "";
			    if (GlobalConstantValues.IsAsSupportingNewStammdata) {
					filtercriterion = ((int) filter.FilterCriterion).ToString("d");
				}
			    else {
					if ((int) filter.FilterCriterion < (int) SearchCriterion.AllContactSources) {
						filtercriterion = filter.FilterCriterion.ToString(); 
					}
				    else {
						Logger.WarnM($"Enum \'{filter.FilterCriterion}\' is not supported!");
				    }
				}
				stringBuilder.Append(filtercriterion + subDelimiter + OutgoingMessage.Convert(filter.Value) + delimiter);
			}

			var ret = stringBuilder.ToString();
			if (ret.Length > 0)
			{
				ret = ret.Substring(0, ret.Length - 1);
			}
			return ret;
		}

		/// <summary>
		/// The numbers are the wire codes for the new format; the old format sends the member
		/// names, so renaming a member changes the request.
		/// </summary>
		public enum SearchCriterion
		{
			Nachname = 4,
			Vorname = 3,
			Firma = 0,
			Standort = 1,
			Abteilung = 2,
			Ort = 8,
			PLZ = 7,
			Strasse = 5,
			Nummer = 6,
			Bemerkung = 19,
			Kundennummer = 20,
			Telefonnummer1 = 21,
			Telefonnummer2=22,
        	Telefonnummer3=23,
			Telefonnummer4=24,
			Email1=29,
			Email2=30,
			Email3=31,
			Email4=32,
			AllContactSources = 1000,
			AllPhones = 1001,
			AllMails = 1002,
        }

		private sealed class Criterion
		{
			private readonly SearchCriterion criterion;
			private readonly string value;

			public Criterion(SearchCriterion criteria, string value)
			{
				criterion = criteria;
				this.value = value;
			}

			public string Value
			{
				get
				{
					return value;
				}
			}

			public SearchCriterion FilterCriterion
			{
				get
				{
					return criterion;
				}
			}
		}
	}
}

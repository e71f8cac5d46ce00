/*
 * Holds a serializable copy of the dock bar form's layout and look: dock edge, toolbar icon
 * options, feature visibility, window sizes, monitor setting strings and color styles. The
 * internal constructor fills the fields from a FormAcdDockBar through ReadSettings. ApplySettings
 * later writes them back to a form, raising each window size to a minimum first. The public
 * parameterless constructor and public properties let a serializer rebuild the object. On the way
 * out and back in, the feature dictionary becomes an int-keyed dictionary and the style list
 * becomes ARGB integers.
 */
using System.Collections.Generic;
using System.Drawing;
using AgentClient.App.ToolStrips;
using AgentClient.Core.Enums;
using AgentClient.Core.XmlSerialization;
using AgentClient.CrossCutting.Logger;
using Logger = AgentClient.CrossCutting.Logger.Logger;
using AgentClient.App.Forms;

namespace AgentClient.App
{
	/// <summary>
	/// Fields start at their defaults (Size.Empty, false, null) unless ReadSettings or the property
	/// setters fill them, which is why ApplySettings raises sizes before handing them to the form.
	/// </summary>
	[System.Serializable]
	public sealed class DockSetting
	{
		private DockEdges dockEdge;
		private bool hideCompleteFeatureToolbar;
		private bool smallIconsInFeatureToolBar;
		private bool iconsOnlyInFeatureToolbar;
		private bool smallIconsInTelephonyToolbar;
		private bool iconsOnlyInTelephonyToolbar;
		private bool toolBarWaitingEnabled;
		/// <summary>
		/// Keyed by the enum in memory; the ToolBarFeaturesVisibilityList property exposes it with
		/// int keys and drops enum values of 12 or more.
		/// </summary>
		private Dictionary<ToolbarFeatures, bool> toolBarFeaturesVisibilityList;
		private Size agentMonitorSize;
		private string agentMonitorSettings;
		private Size groupMonitorSize;
		private string groupMonitorSettings;
		private Size phoneBookSize;
		private Size acdCallHistorySize;
		private Size standingDataSize;
		private Size agentCallHistorySize;
		private Size browserSize;
		private Size callPickListSize;
		private Size guidelineSize;
		/// <summary>
		/// May be null, for example after the parameterless constructor when no style list was set;
		/// the DockBarStyleList getter then returns an empty dictionary.
		/// </summary>
		private DockBarStyleList dockBarStyle;

		/// <summary>
		/// Creates the dictionary up front so the ToolBarFeaturesVisibilityList getter can iterate
		/// it even if its setter is never called; all other fields keep their defaults.
		/// </summary>
		[Core.Annotations.UsedImplicitly]
		public DockSetting()
		{
			toolBarFeaturesVisibilityList = new Dictionary<ToolbarFeatures, bool>();
		}

		/// <summary>
		/// Snapshots the given form's current settings; pair it with ApplySettings on a form to
		/// restore them.
		/// </summary>
		internal DockSetting(Forms.FormAcdDockBar acdDockBarForm)
		{
			ReadSettings(acdDockBarForm);
		}

		/// <summary>
		/// Copies every setting onto the form. Each window size is raised to its minimum before
		/// assignment, and the raised value is also stored back into this object's field, so the
		/// properties return the clamped size afterwards. Width and height are checked separately:
		/// a saved phone book size of 500 x 300 becomes 600 x 300.
		/// </summary>
		internal void ApplySettings(Forms.FormAcdDockBar form)
		{
			form.AppDockEdge = dockEdge;
			form.HideCompleteFeatureToolbar = hideCompleteFeatureToolbar;
			form.SmallIconsInFeatureToolBar = smallIconsInFeatureToolBar;
			form.IconsOnlyInFeatureToolbar = iconsOnlyInFeatureToolbar;
			form.SmallIconsInTelephonyToolbar = smallIconsInTelephonyToolbar;
			form.IconsOnlyInTelephonyToolbar = iconsOnlyInTelephonyToolbar;
			// Hands over this object's dictionary instance rather than building a new one.
			form.ToolBarFeaturesVisibilityList = toolBarFeaturesVisibilityList;
			form.WaitingEnabled = toolBarWaitingEnabled;
			form.DockBarStyle = dockBarStyle;

			// A size that was never set, such as Size.Empty after deserializing data without it,
			// ends up as 600 x 250 here.
			if (agentMonitorSize.Height < mediumMinSize.Height)
			{
				agentMonitorSize.Height = mediumMinSize.Height;
			}
			if (agentMonitorSize.Width < mediumMinSize.Width)
			{
				agentMonitorSize.Width = mediumMinSize.Width;
			}
			form.AgentMonitorSize = agentMonitorSize;
			// Monitor setting strings are passed through exactly as stored, null included.
			form.AgentMonitorSettings = agentMonitorSettings;

			if (phoneBookSize.Height < mediumMinSize.Height)
			{
				phoneBookSize.Height = mediumMinSize.Height;
			}
			if (phoneBookSize.Width < mediumMinSize.Width)
			{
				phoneBookSize.Width = mediumMinSize.Width;
			}
			form.PhoneBookSize = phoneBookSize;

			if (acdCallHistorySize.Height < mediumMinSize.Height)
			{
				acdCallHistorySize.Height = mediumMinSize.Height;
			}
			if (acdCallHistorySize.Width < mediumMinSize.Width)
			{
				acdCallHistorySize.Width = mediumMinSize.Width;
			}
			form.AcdCallHistorySize = acdCallHistorySize;

			if (standingDataSize.Height < mediumMinSize.Height)
			{
				standingDataSize.Height = mediumMinSize.Height;
			}
			if (standingDataSize.Width < mediumMinSize.Width)
			{
				standingDataSize.Width = mediumMinSize.Width;
			}
			form.StandingDataSize = standingDataSize;

			if (agentCallHistorySize.Height < mediumMinSize.Height)
			{
				agentCallHistorySize.Height = mediumMinSize.Height;
			}
			if (agentCallHistorySize.Width < mediumMinSize.Width)
			{
				agentCallHistorySize.Width = mediumMinSize.Width;
			}
			form.AgentCallHistorySize = agentCallHistorySize;

			if (browserSize.Height < mediumMinSize.Height)
			{
				browserSize.Height = mediumMinSize.Height;
			}
			if (browserSize.Width < mediumMinSize.Width)
			{
				browserSize.Width = mediumMinSize.Width;
			}
			form.BrowserSize = browserSize;

			if (callPickListSize.Height < mediumMinSize.Height)
			{
				callPickListSize.Height = mediumMinSize.Height;
			}
			if (callPickListSize.Width < mediumMinSize.Width)
			{
				callPickListSize.Width = mediumMinSize.Width;
			}
			form.CallPickListSize = callPickListSize;

			// The guideline window uses the taller minimum, so a saved 700 x 300 becomes 700 x
			// 400.
			if (guidelineSize.Height < largeMinSize.Height)
			{
				guidelineSize.Height = largeMinSize.Height;
			}
			if (guidelineSize.Width < largeMinSize.Width)
			{
				guidelineSize.Width = largeMinSize.Width;
			}
			form.GuidelineSize = guidelineSize;

			if (groupMonitorSize.Height < mediumMinSize.Height)
			{
				groupMonitorSize.Height = mediumMinSize.Height;
			}
			if (groupMonitorSize.Width < mediumMinSize.Width)
			{
				groupMonitorSize.Width = mediumMinSize.Width;
			}
			form.GroupMonitorSize = groupMonitorSize;
			form.GroupMonitorSettings = groupMonitorSettings;

		}

		/// <summary>
		/// Mirror of ApplySettings that reads each value from the form without any clamping, so
		/// sizes below the minimums are kept until the next ApplySettings.
		/// </summary>
		private void ReadSettings(Forms.FormAcdDockBar form)
		{
			dockEdge = form.AppDockEdge;
			hideCompleteFeatureToolbar = form.HideCompleteFeatureToolbar;
			smallIconsInFeatureToolBar = form.SmallIconsInFeatureToolBar;
			iconsOnlyInFeatureToolbar = form.IconsOnlyInFeatureToolbar;
			smallIconsInTelephonyToolbar = form.SmallIconsInTelephonyToolbar;
			iconsOnlyInTelephonyToolbar = form.IconsOnlyInTelephonyToolbar;
			toolBarFeaturesVisibilityList = form.ToolBarFeaturesVisibilityList;
			agentMonitorSize = form.AgentMonitorSize;
			agentMonitorSettings = form.AgentMonitorSettings;
			phoneBookSize = form.PhoneBookSize;
			acdCallHistorySize = form.AcdCallHistorySize;
			standingDataSize = form.StandingDataSize;
			agentCallHistorySize = form.AgentCallHistorySize;
			browserSize = form.BrowserSize;
			callPickListSize = form.CallPickListSize;
			guidelineSize = form.GuidelineSize;
			groupMonitorSize = form.GroupMonitorSize;
			groupMonitorSettings = form.GroupMonitorSettings;
			toolBarWaitingEnabled = form.WaitingEnabled;
			dockBarStyle = form.DockBarStyle;
		}

		public DockEdges DockEdge
		{
			get { return dockEdge; }
			set { dockEdge = value; }
		}
		public bool HideCompleteFeatureToolbar
		{
			get { return hideCompleteFeatureToolbar; }
			set { hideCompleteFeatureToolbar = value; }
		}
		public bool SmallIconsInFeatureToolBar
		{
			get { return smallIconsInFeatureToolBar; }
			set { smallIconsInFeatureToolBar = value; }
		}
		public bool IconsOnlyInFeatureToolbar
		{
			get { return iconsOnlyInFeatureToolbar; }
			set { iconsOnlyInFeatureToolbar = value; }
		}
		public bool SmallIconsInTelephonyToolbar
		{
			get { return smallIconsInTelephonyToolbar; }
			set { smallIconsInTelephonyToolbar = value; }
		}
		public bool IconsOnlyInTelephonyToolbar
		{
			get { return iconsOnlyInTelephonyToolbar; }
			set { iconsOnlyInTelephonyToolbar = value; }
		}
		public bool ToolBarWaitingEnabled
		{
			get { return toolBarWaitingEnabled; }
			set { toolBarWaitingEnabled = value; }
		}
		/// <summary>
		/// Converts between the enum-keyed field and an int-keyed dictionary for serialization.
		/// Both directions skip keys of 12 or more, so a feature with value 14 is neither written
		/// nor read back. Each entry has its own try block, so an entry that throws is logged and
		/// the rest still convert.
		/// </summary>
		public SerializableDictionary<int, bool> ToolBarFeaturesVisibilityList
		{
			get
			{
				SerializableDictionary<int, bool> dict = new SerializableDictionary<int, bool>();
				foreach (KeyValuePair<ToolbarFeatures, bool> item in toolBarFeaturesVisibilityList)
				{
					try
					{
						if ((int)item.Key < 12)
						{
							dict.Add((int)item.Key, item.Value);
						}
					}
					catch (System.Exception ex)
					{
						Logger.ErrorException(ex);
					}
				}
				return dict;
			}
			set
			{
				var dict = new Dictionary<ToolbarFeatures, bool>();
				foreach (var item in value)
				{
					try
					{
						if (item.Key < 12)
						{
							dict.Add((ToolbarFeatures)item.Key, item.Value);
						}
					}
					catch (System.Exception ex)
					{
						Logger.ErrorException(ex);
					}
				}
				// The setter replaces the whole field, so features absent from the input are
				// absent afterwards rather than kept from before.
				toolBarFeaturesVisibilityList = dict;
			}
		}

		public Size AgentMonitorSize
		{
			get { return agentMonitorSize; }
			set { agentMonitorSize = value; }
		}
		public string AgentMonitorSettings
		{
			get { return agentMonitorSettings; }
			set { agentMonitorSettings = value; }
		}
		public Size GroupMonitorSize
		{
			get { return groupMonitorSize; }
			set { groupMonitorSize = value; }
		}
		public string GroupMonitorSettings
		{
			get { return groupMonitorSettings; }
			set { groupMonitorSettings = value; }
		}

		public Size PhoneBookSize
		{
			get { return phoneBookSize; }
			set { phoneBookSize = value; }
		}

		public Size AcdCallHistorySize
		{
			get { return acdCallHistorySize; }
			set { acdCallHistorySize = value; }
		}
		public Size StandingDataSize
		{
			get { return standingDataSize; }
			set { standingDataSize = value; }
		}
		public Size AgentCallHistorySize
		{
			get { return agentCallHistorySize; }
			set { agentCallHistorySize = value; }
		}
		public Size BrowserSize
		{
			get { return browserSize; }
			set { browserSize = value; }
		}
		public Size CallPickListSize
		{
			get { return callPickListSize; }
			set { callPickListSize = value; }
		}

		public Size GuidelineSize
		{
			get { return guidelineSize; }
			set { guidelineSize = value; }
		}

		/// <summary>
		/// Converts the style list to string-keyed entries holding border, button and font colors
		/// as ARGB integers, and back. A null style object or null style list yields an empty
		/// dictionary. Entries that throw while converting are logged and skipped.
		/// </summary>
		public SerializableDictionary<string, SerializableDockBarStyle> DockBarStyleList
		{
			get
			{
				SerializableDictionary<string, SerializableDockBarStyle> dict = new SerializableDictionary<string, SerializableDockBarStyle>();

				if (dockBarStyle?.StyleList != null)
				{
					foreach (var item in dockBarStyle.StyleList)
					{
						try
						{
							SerializableDockBarStyle serializableDockBarStyle = new SerializableDockBarStyle();
							serializableDockBarStyle.borderArgbColor = item.Value.BorderColor.ToArgb();
							serializableDockBarStyle.buttonArgbColor = item.Value.ButtonColor.ToArgb();
							serializableDockBarStyle.fontArgbColor = item.Value.FontColor.ToArgb();

							dict.Add(item.Key, serializableDockBarStyle);
						}
						catch (System.Exception ex)
						{
							Logger.ErrorException(ex);
						}
					}
				}

				return dict;
			}
			set
			{
				DockBarStyleList dockBarStyleList = new DockBarStyleList();

				foreach (var item in value)
				{
					try
					{
						// This local shadows the dockBarStyle field inside the loop; the
						// assignment after the loop targets the field.
						DockBarStyle dockBarStyle = new DockBarStyle();
						// Color.FromArgb restores the alpha and RGB values written by the getter's
						// ToArgb, but not a known-color name.
						dockBarStyle.BorderColor = System.Drawing.Color.FromArgb(item.Value.borderArgbColor);
						dockBarStyle.ButtonColor = System.Drawing.Color.FromArgb(item.Value.buttonArgbColor);
						dockBarStyle.FontColor = System.Drawing.Color.FromArgb(item.Value.fontArgbColor);

						dockBarStyleList.AddStyle(item.Key, dockBarStyle);
					}
					catch (System.Exception ex)
					{
						Logger.ErrorException(ex);
					}
				}
				// Assigned even when every entry failed, leaving an empty list rather than null.
				dockBarStyle = dockBarStyleList;
			}
		}

		/// <summary>
		/// Lower bounds used only by ApplySettings: mediumMinSize for most windows and largeMinSize
		/// for the guideline window. Both require a width of 600.
		/// </summary>
		private static readonly Size mediumMinSize = new Size(600, 250);
		private static readonly Size largeMinSize = new Size(600, 400);

	}
}

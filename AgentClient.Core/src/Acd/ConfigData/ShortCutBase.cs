/*
 * Describes keyboard shortcuts configured on the ACD and builds them from data items.
 * ShortCutFactory walks the list, turns each entry into a ShortCutInfo and drops entries it cannot
 * read. ShortCutInfo exposes the key, the function and the modifiers, including a Windows Forms
 * Keys form of the modifiers.
 */
namespace AgentClient.Core.Acd.ConfigData
{
	using System;
	using System.Collections.Generic;

	using AgentClient.Core.Communication;
	using AgentClient.Core.Enums;
	using AgentClient.CrossCutting.Logger;

	using Keys = System.Windows.Forms.Keys;

	public class ShortCutInfo
	{
		private readonly ShortCutFunction function;
		private readonly HotKeyModifiers modifiers;
		private readonly Keys key;
		private readonly bool hotKey;

		public ShortCutInfo(Keys key, ShortCutFunction function, HotKeyModifiers modifiers, bool hotKey = false)
		{
			this.function = function;
			this.modifiers = modifiers;
			this.key = key;
			this.hotKey = hotKey;
		}

		public ShortCutInfo(Keys key, ShortCutFunction function, HotKeyModifiers modifiers, bool hotKey, int additionalFeatureId)
		{
			this.function = function;
			this.modifiers = modifiers;
			this.key = key;
			this.hotKey = hotKey;
			this.additionalFeatureId = additionalFeatureId;
		}

		public ShortCutFunction Function
		{
			get { return function; }
		}
		public HotKeyModifiers HotKeyModifiers
		{
			get { return modifiers; }
		}
		public Keys KeyModifiers
		{
			get
			{
				// Translates the Alt, Control and Shift flags into Windows Forms modifier keys.
				// For example, Alt and Shift give Keys.Alt | Keys.Shift.
				Keys modifiers = Keys.None;
				if (Alt) modifiers |= Keys.Alt;
				if (Control) modifiers |= Keys.Control;
				if (Shift) modifiers |= Keys.Shift;
				return modifiers;
			}
		}
		public bool Alt
		{
			// Each flag check is true when the modifier's bits overlap the stored modifiers.
			get { return (((int) modifiers) & ((int) HotKeyModifiers.Alt)) > 0; }
		}
		public bool Control
		{
			get { return (((int) modifiers) & ((int) HotKeyModifiers.Control)) > 0; }
		}
		public bool Shift
		{
			get { return (((int) modifiers) & ((int) HotKeyModifiers.Shift)) > 0; }
		}
		public Keys Key
		{
			get { return key; }
		}
		public bool HotKey
		{
			get { return hotKey; }
		}

		/// <summary>
		/// Stays 0 unless the five-argument constructor is used.
		/// </summary>
		private readonly int additionalFeatureId;

		public int AdditionalFeatureId
		{
			get { return additionalFeatureId; }
		}

		public override string ToString()
		{
			return string.Format("{0} Shift={1} KeyCode={2} HotKey={3}", function, HotKeyModifiers, key, hotKey);
		}
	}

	public static class ShortCutFactory
	{
		/// <summary>
		/// Erstellt anhand einer DataItems -Liste eine ShortCuts-Liste
		/// </summary>
		/// <param name="dataItems">DataItems-Liste</param>
		/// <returns>Liste of ShortCutInfo</returns>
		public static IList<ShortCutInfo> CreateShortCuts(IEnumerable<DataItems> dataItems)
		{
			try
			{
				IList<ShortCutInfo> shortCuts = new List<ShortCutInfo>();
				foreach (DataItems dataItem in dataItems)
				{
					try
					{
						// A failure in one entry is logged and skipped, so the remaining entries
						// still load.
						ShortCutInfo shortCut = Create(dataItem);
						if (shortCut != null) shortCuts.Add(shortCut);
					}
					catch (Exception ex)
					{
						Logger.ErrorException(ex);
					}
				}
				return shortCuts;
			}
			catch (Exception ex)
			{
				// Reached only by failures outside the per-entry handling, such as while
				// enumerating dataItems. These are logged and rethrown.
				Logger.ErrorException(ex);
				throw;
			}
		}

		private static ShortCutInfo Create(DataItems dataItems)
		{
			try
			{
				// Empty entries and entries that fail to parse yield null, which the caller skips.
				if (dataItems.IsEmpty) return null;
				int additionalFeatureId = 0;
				// Entry layout: item 0 is the key code, item 1 the function, item 2 the modifier
				// bits, item 3 the hot key flag, and item 4 an extra id for SetCallReason only.
				Keys key = (Keys) dataItems[0].GetInt();
				ShortCutFunction function = (ShortCutFunction) dataItems[1].GetInt();
				HotKeyModifiers modifiers = CreateHotKeyModifiers(dataItems[2].GetInt());
				bool hotKey = dataItems[3].GetBool();
				if (function == ShortCutFunction.SetCallReason) additionalFeatureId = dataItems[4].GetInt(0); // acdCrId der Anrufliste

				// An extra id of 0 uses the shorter constructor, which also leaves
				// AdditionalFeatureId at 0.
				return additionalFeatureId != 0 ? new ShortCutInfo(key, function, modifiers, hotKey, additionalFeatureId) : new ShortCutInfo(key, function, modifiers, hotKey);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Erstellt ein Enum HotKeyModifiers aus einer vom CCA erhaltenen Stringkombination
		/// </summary>
		/// <param name="dbModifiers"></param>
		/// <returns></returns>
		private static HotKeyModifiers CreateHotKeyModifiers(int dbModifiers)
		{
			//Die Binärkombination muss folgendermaßen interpretiert werden
			//0 = None 
			//1 = ALT
			//2 = CTRL
			//4 = SHIFT
			//8 = WIN

			var bits = new System.Collections.Specialized.BitVector32(dbModifiers);
			// Source bit 4 sets Alt, bit 2 sets Control and bit 1 sets Shift; any other bits, such
			// as 8, are dropped. For example, 6 yields Alt plus Control, and 1 yields Shift.
			var xlatBits = new System.Collections.Specialized.BitVector32(0);
			xlatBits[(int) HotKeyModifiers.Alt] = bits[4];
			xlatBits[(int) HotKeyModifiers.Control] = bits[2];
			xlatBits[(int) HotKeyModifiers.Shift] = bits[1];

			return (HotKeyModifiers) xlatBits.Data;
		}


	}
}

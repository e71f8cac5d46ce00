/*
 * Stores the layout and filter settings of an agent monitor grid and moves them between the grid
 * and a serialized store. ReadSettings copies the grid's current values into the fields, and
 * GetObjectData writes them under fixed key names. The protected constructor reads the same keys
 * back, supplying a default for each one. Apply then pushes the fields onto a grid inside a single
 * suspended layout pass. The public properties expose the same fields, with the sort column and
 * view mode as plain ints.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using AgentClient.App.Controls.AgentMonitorGridView;
using AgentClient.Core;
using AgentClient.Core.Acd.AgentMonitor;
using AgentClient.Core.Annotations;

namespace AgentClient.App
{
	/// <summary>
	/// Implements ISerializable, so the key strings in GetObjectData and in the protected
	/// constructor must stay identical, misspelled "phoneNumberVisble" included.
	/// </summary>
	[Serializable]
	public class AgentListViewSettings : ISerializable
	{
		/// <summary>
		/// Defaults shared by the parameterless constructor and the deserializing constructor.
		/// </summary>
		private const SortOrder DefaultSortOrder = SortOrder.Ascending;
		private const MonitorColumnValues DefaultSortColumn = MonitorColumnValues.Name;
		private const int DefaultColumnNameWidth = 100;
		private const int DefaultColumnPhoneNumberWidth = 50;
		private const int DefaultColumnStatusWidth = 50;
		private const int DefaultColumnStatePeriodWidth = 50;
		private const StateSymbolSize DefaultStateSize = StateSymbolSize.Size23X20;
		private const bool DefaultStateSymbolVisible = true;
		private const AgentMonitorGridViewMode DefaultViewMode = AgentMonitorGridViewMode.Tile;
		private const int DefaultColumnCount = 4;
		private const int DefaultTileRowHeight = 60;

		private SortOrder sortOrder;
		private MonitorColumnValues sortColumn;
		private int columnNameWidth;
		private int columnPhoneNumberWidth;
		private int columnStatusWidth;
		private int columnStatePeriodWidth;
		private int columnGroupNameWidth;
		private StateSymbolSize stateSize;
		private bool stateSymbolVisible;
		private AgentMonitorGridViewMode viewMode;
		private AgentMonitorFilter monitorFilter;
		private bool phoneNumberVisble;
		private bool statusVisible;
		private bool statusDurationVisible;
		private bool groupNameVisible;
		private int columnCount;
		private int tileRowHeight;

		/// <summary>
		/// Every read names a fallback, so data written before a key existed still loads. Enums are
		/// stored as ints and cast back without a range check, except stateSize.
		/// </summary>
		protected AgentListViewSettings(SerializationInfo info, StreamingContext context)
		{
			FailSafetySerializationInfo failInfo = new FailSafetySerializationInfo(info);

			sortOrder = (SortOrder)failInfo.GetInt32("sortOrder", (int)DefaultSortOrder);
			sortColumn = (MonitorColumnValues)failInfo.GetInt32("sortColumn", (int)DefaultSortColumn);
			columnNameWidth = (int)failInfo.GetInt16("columnNameWidth", DefaultColumnNameWidth);
			columnPhoneNumberWidth = failInfo.GetInt32("columnPhoneNumberWidth", DefaultColumnPhoneNumberWidth);
			columnStatusWidth = failInfo.GetInt32("columnStatusWidth", DefaultColumnStatusWidth);
			columnStatePeriodWidth = failInfo.GetInt32("columnStatePeriodWidth", DefaultColumnStatePeriodWidth);
			// The group name column has no default of its own and uses the state period width, 50.
			columnGroupNameWidth = failInfo.GetInt32("columnGroupNameWidth", DefaultColumnStatePeriodWidth);
			stateSize = (StateSymbolSize)failInfo.GetInt32("stateSize", (int)DefaultStateSize);
			// Any stored symbol size above Size23X20 is lowered to Size23X20, so the largest
			// accepted size is the default one.
			if (stateSize > StateSymbolSize.Size23X20)
				stateSize = StateSymbolSize.Size23X20;
			stateSymbolVisible = failInfo.GetBoolean("stateSymbolVisible", DefaultStateSymbolVisible);
			viewMode = (AgentMonitorGridViewMode)failInfo.GetInt32("viewMode", (int)DefaultViewMode);
			monitorFilter =
				(AgentMonitorFilter)
					failInfo.GetValue("monitorFilter", typeof(AgentMonitorFilter), new AgentMonitorFilter());
			columnCount = failInfo.GetInt32("columnCount", DefaultColumnCount);
			tileRowHeight = failInfo.GetInt32("tileRowHeight", DefaultTileRowHeight);
			// Without these keys all four columns come back visible, while a new instance starts
			// with the duration and group name columns hidden.
			phoneNumberVisble = failInfo.GetBoolean("phoneNumberVisble", true);
			statusVisible = failInfo.GetBoolean("statusVisible", true);
			statusDurationVisible = failInfo.GetBoolean("statusDurationVisible", true);
			groupNameVisible = failInfo.GetBoolean("groupNameVisible", true);
		}

		/// <summary>
		/// Starts from the defaults above, with an empty filter and the phone number and status
		/// columns shown.
		/// </summary>
		[UsedImplicitly] 
		public AgentListViewSettings()
		{
			viewMode = DefaultViewMode;
			stateSymbolVisible = DefaultStateSymbolVisible;
			stateSize = DefaultStateSize;
			columnNameWidth = DefaultColumnNameWidth;
			columnPhoneNumberWidth = DefaultColumnPhoneNumberWidth;
			columnStatusWidth = DefaultColumnStatusWidth;
			columnStatePeriodWidth = DefaultColumnStatePeriodWidth;
			columnGroupNameWidth = DefaultColumnStatePeriodWidth;
			sortOrder = DefaultSortOrder;
			sortColumn = DefaultSortColumn;
			columnCount = DefaultColumnCount;
			tileRowHeight = DefaultTileRowHeight;
			monitorFilter = new AgentMonitorFilter();
			phoneNumberVisble = true;
			statusVisible = true;
			statusDurationVisible = false;
			groupNameVisible = false;
		}

		/// <summary>
		/// Captures the grid's current state, including its filter object, ready for GetObjectData.
		/// </summary>
		internal void ReadSettings(Controls.AgentMonitorGridView.AgentMonitorGridView agentMonitorGridView)
		{
			viewMode = agentMonitorGridView.ViewMode;
			stateSymbolVisible = agentMonitorGridView.StateSymbolVisible;
			stateSize = agentMonitorGridView.StateSymbolSize;
			columnNameWidth = agentMonitorGridView.ColumnNameWidth;
			columnPhoneNumberWidth = agentMonitorGridView.ColumnPhoneNumberWidth;
			columnStatusWidth = agentMonitorGridView.ColumnStatusWidth;
			columnStatePeriodWidth = agentMonitorGridView.ColumnStatusDurationWidth;
			columnGroupNameWidth = agentMonitorGridView.ColumnCurrentGroupWidth;
			sortOrder = agentMonitorGridView.SortOrder;
			sortColumn = agentMonitorGridView.SortColumn;
			monitorFilter = agentMonitorGridView.Filter;
			columnCount = agentMonitorGridView.ColumnCount;
			tileRowHeight = agentMonitorGridView.TileRowHeight;
			phoneNumberVisble = agentMonitorGridView.PhoneNumberVisble;
			statusDurationVisible = agentMonitorGridView.StateDurationVisible;
			statusVisible = agentMonitorGridView.ColumnStatusVisible;
			groupNameVisible = agentMonitorGridView.ColumnCurrentGroupVisible;
		}

		/// <summary>
		/// All assignments run while layout is suspended, and ResumeLayout(true) then lays the grid
		/// out once instead of after each property.
		/// </summary>
		internal void Apply(Controls.AgentMonitorGridView.AgentMonitorGridView agentMonitorGridView)
		{
			agentMonitorGridView.SuspendLayout();
			agentMonitorGridView.ViewMode = viewMode;
			agentMonitorGridView.StateSymbolVisible = stateSymbolVisible;
			agentMonitorGridView.StateSymbolSize = stateSize;
			agentMonitorGridView.ColumnNameWidth = columnNameWidth;
			agentMonitorGridView.ColumnPhoneNumberWidth = columnPhoneNumberWidth;
			agentMonitorGridView.ColumnStatusWidth = columnStatusWidth;
			agentMonitorGridView.ColumnStatusDurationWidth = columnStatePeriodWidth;
			agentMonitorGridView.ColumnCurrentGroupWidth = columnGroupNameWidth;
			agentMonitorGridView.SortOrder = sortOrder;
			agentMonitorGridView.SortColumn = sortColumn;
			agentMonitorGridView.Filter = monitorFilter;
			agentMonitorGridView.ColumnCount = columnCount;
			agentMonitorGridView.TileRowHeight = tileRowHeight;
			agentMonitorGridView.PhoneNumberVisble = phoneNumberVisble;
			agentMonitorGridView.StateDurationVisible = statusDurationVisible;
			agentMonitorGridView.ColumnStatusVisible = statusVisible;
			agentMonitorGridView.ColumnCurrentGroupVisible = groupNameVisible;
			agentMonitorGridView.ResumeLayout(true);
		}

		#region Serialization

		/// <summary>
		/// Writes every field under the key the deserializing constructor expects; enums go out as
		/// ints.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("sortOrder", (int)sortOrder);
			info.AddValue("sortColumn", (int)sortColumn);
			info.AddValue("columnStatePeriodWidth", columnStatePeriodWidth);
			info.AddValue("columnPhoneNumberWidth", columnPhoneNumberWidth);
			info.AddValue("columnNameWidth", columnNameWidth);
			info.AddValue("columnGroupNameWidth", columnGroupNameWidth);
			info.AddValue("stateSize", (int)stateSize);
			info.AddValue("stateSymbolVisible", stateSymbolVisible);
			info.AddValue("viewMode", (int)viewMode);
			info.AddValue("monitorFilter", monitorFilter);
			info.AddValue("columnStatusWidth", columnStatusWidth);
			info.AddValue("columnCount", columnCount);
			info.AddValue("tileRowHeight", tileRowHeight);
			info.AddValue("phoneNumberVisble", phoneNumberVisble);
			info.AddValue("statusDurationVisible", statusDurationVisible);
			info.AddValue("statusVisible", statusVisible);
			info.AddValue("groupNameVisible", groupNameVisible);
		}

		#endregion //Serialization

		#region Properties

		public SortOrder SortOrder
		{
			get { return sortOrder; }
			set { sortOrder = value; }
		}

		/// <summary>
		/// Exposed as an int and cast to MonitorColumnValues without checking that the value is
		/// defined.
		/// </summary>
		public int SortColumn
		{
			get { return (int)sortColumn; }
			set { sortColumn = (MonitorColumnValues)value; }
		}

		public int ColumnNameWidth
		{
			get { return columnNameWidth; }
			set { columnNameWidth = value; }
		}

		public int ColumnPhoneNumberWidth
		{
			get { return columnPhoneNumberWidth; }
			set { columnPhoneNumberWidth = value; }
		}

		public int ColumnStatusWidth
		{
			get { return columnStatusWidth; }
			set { columnStatusWidth = value; }
		}

		public int ColumnStatePeriodWidth
		{
			get { return columnStatePeriodWidth; }
			set { columnStatePeriodWidth = value; }
		}

		public int ColumnGroupNameWidth
		{
			get { return columnGroupNameWidth; }
			set { columnGroupNameWidth = value; }
		}

		/// <summary>
		/// Unlike the deserializing constructor, this setter does not clamp sizes above Size23X20.
		/// </summary>
		public StateSymbolSize StateSize
		{
			get { return stateSize; }
			set { stateSize = value; }
		}

		public bool StateSymbolVisible
		{
			get { return stateSymbolVisible; }
			set { stateSymbolVisible = value; }
		}

		/// <summary>
		/// Exposed as an int and cast to AgentMonitorGridViewMode without checking that the value
		/// is defined.
		/// </summary>
		public int ViewMode
		{
			get { return (int)viewMode; }
			set { viewMode = (AgentMonitorGridViewMode)value; }
		}

		public AgentMonitorFilter MonitorFilter
		{
			get { return monitorFilter; }
			set { monitorFilter = value; }
		}

		public bool PhoneNumberVisble
		{
			get { return phoneNumberVisble; }
			set { phoneNumberVisble = value; }
		}

		public bool StatusVisible
		{
			get { return statusVisible; }
			set { statusVisible = value; }
		}

		public bool StatusDurationVisible
		{
			get { return statusDurationVisible; }
			set { statusDurationVisible = value; }
		}

		public bool GroupNameVisible
		{
			get { return groupNameVisible; }
			set { groupNameVisible = value; }
		}

		public int ColumnCount
		{
			get { return columnCount; }
			set { columnCount = value; }
		}

		public int TileRowHeight
		{
			get { return tileRowHeight; }
			set { tileRowHeight = value; }
		}

		#endregion
	}
}

/*
 * Keeps a live list of ACD group monitor entries for one agent. Server monitor-data messages feed
 * the list, and it is seeded from customer config until the first real data arrives. The
 * constructor arms a guardian timer, builds placeholder items and registers the data handler,
 * while Paused sends start or stop requests to the server. Each incoming data message is given
 * group names, merged in place into the shared Items list, stored as lastGroupMonitorList and
 * signalled through DataReceived. The guardian timer re-sends a start request when the stored data
 * is older than a minute and monitoring is not paused.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;

using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Communication;
using AgentClient.Core.Common;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.Core.Acd.GroupMonitor
{
  /// <summary>
  /// Outgoing request carrying AcdGroupMonitorStart and the delegate that supplies the agent id;
  /// StartGroupMonitor sends it.
  /// </summary>
  public class GroupMonitorStart : MessageRequest
  {
    internal GroupMonitorStart(GetId getAgentId)
      : base(PowerMessageId.AcdGroupMonitorStart, getAgentId)
    {
    }
  }

  /// <summary>
  /// Outgoing request carrying AcdGroupMonitorStop; StopGroupMonitor sends it.
  /// </summary>
  public class GroupMonitorStop : MessageRequest
  {
    internal GroupMonitorStop(GetId getAgentId)
      : base(PowerMessageId.AcdGroupMonitorStop, getAgentId)
    {
    }
  }

  public class GroupMonitorController : ControllerBase
  {

    public event EventHandler DataReceived;

    #region private data
    private readonly AcdAgent agent;
    private readonly ConfigController configController;
    /// <summary>
    /// Latest list, either from the server or built as placeholders from config; it stays null
    /// until one of those exists, and the query methods and the placeholder handler depend on that.
    /// </summary>
    private IList<GroupMonitorItem> lastGroupMonitorList;
    /// <summary>
    /// The list handed out through Items is never replaced, only merged into by UpdatedBindingList,
    /// so anyone holding the reference sees each update.
    /// </summary>
    private readonly List<GroupMonitorItem> items;
    private readonly Timer guardianTimer;
    /// <summary>
    /// Serves as both the guardian period and the data age limit, in milliseconds (one minute).
    /// </summary>
    private const int TimeOut=60000;
    private bool paused;
    private GroupMonitorData monitorData;
    #endregion

    #region public Properties
    public List<GroupMonitorItem> Items {
      get { return items; }
    }
    #endregion

    #region constructors / destructors
    internal GroupMonitorController(AcdAgent agent, ConfigController configController)
    {
      this.agent = agent;
      this.configController = configController;

      // A due time of 0 makes the first guardian check run at once on a pool thread, then every
      // 60000 ms.
      guardianTimer = new Timer(GuardianProc);
      guardianTimer.Change(0, TimeOut);
      // Monitoring starts paused, so the StartGroupMonitor call below sends nothing until Paused
      // is set to false.
      paused = true;
      items = new List<GroupMonitorItem>();
      FillDummyValues();
      StartGroupMonitor();
      agent.RegisterMessageHandler(PowerMessageId.AcdGroupMonitorData, HandleGroupMonitorDataReceived);
    }

    ~GroupMonitorController()
    {
      agent.DeregisterMessageHandler(PowerMessageId.AcdGroupMonitorData, HandleGroupMonitorDataReceived);
      guardianTimer.Dispose();
    }
    #endregion
    #region private Methods
    private void HandleGroupMonitorDataReceived(object sender, PowerMessage message)
    {
      // A message of another type leaves the stored data untouched but still raises DataReceived.
      monitorData = message as GroupMonitorData;
      if (monitorData != null)
      {
        // Once this is set, a later customer-config event no longer replaces the data with
        // placeholders.
        lastGroupMonitorList = monitorData.GroupMonitorList;

        FillGroupNames(monitorData.GroupMonitorList);
        UpdatedBindingList(monitorData.GroupMonitorList);

        configController.AdditionalGroupMonitorItems = monitorData.GetAdditionalGroupMonitorItems;
      }
      // While paused, every data message that still arrives is answered with another stop request.
      if (paused)
        StopGroupMonitor();
      InvokeEventHandler(DataReceived, EventArgs.Empty);
    }

    public bool Paused {
      get { return paused; }
      set
      {
        // Only a real change sends a request; assigning the current value again does nothing.
        if (paused == value)
          return;
        paused = value;
        if (paused)
          StopGroupMonitor();
        else
          StartGroupMonitor();
      }
    }

    private void StartGroupMonitor()
    {
      if (paused)
        return;
      Logger.Debug("{0}.{1} AcdAgentId={2}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                           MethodBase.GetCurrentMethod().Name, agent.AgentId);
      agent.Send(new GroupMonitorStart(agent.GetAgentId));
    }

    private void StopGroupMonitor()
    {
      Logger.Debug("{0}.{1} AcdAgentId={2}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                           MethodBase.GetCurrentMethod().Name, agent.AgentId);
      agent.Send(new GroupMonitorStop(agent.GetAgentId));
    }

    /// <summary>
    /// Example: data stamped 90 seconds ago has an age of 90000 ms, above 60000, so an unpaused
    /// controller sends a new start request. With no data yet, the age is measured from
    /// DateTime.MinValue and is over the limit. Exceptions are logged so the timer keeps firing.
    /// </summary>
    private void GuardianProc(object state)
    {
      try
      {
        DateTime monitorDataTopicality = monitorData!=null?monitorData.DataTopicality:DateTime.MinValue;
        TimeSpan age = DateTime.Now - monitorDataTopicality;
        if (age.TotalMilliseconds <= GroupMonitorController.TimeOut)
          return;

        if (!paused)
        {
          Logger.Debug("GroupMonitorController GuardianProc (dataAge={0}) --> StartGroupMonitor", age);
          StartGroupMonitor();
        }
        else
          Logger.Debug("GroupMonitorController GuardianProc paused={0}", paused);
      }
      catch(Exception x)
      {
        Logger.ErrorException(x, null);
      }
    }
    /// <summary>
    /// Builds the placeholder list now if customer config is already available; otherwise it waits
    /// for the config-changed event.
    /// </summary>
    private void FillDummyValues()
    {
      if (configController.IsCustomerConfigAvailable)
        HandleCustomerConfigDataChanged(this, null);
      else
        configController.CustomerConfigDataChanged += HandleCustomerConfigDataChanged;
    }

    private void HandleCustomerConfigDataChanged(object sender, EventArgs args)
    {
      if (!configController.IsCustomerConfigAvailable)
        return;
      // Unsubscribes on the first call that finds config available, so placeholders are built at
      // most once, and real data already received takes precedence.
      configController.CustomerConfigDataChanged -= HandleCustomerConfigDataChanged;
      if (lastGroupMonitorList != null)
        return;

      //now we dont have the last info we compile a dummy
      List<GroupMonitorItem> list = new List<GroupMonitorItem>();
      foreach (var group in configController.Groups.Assigned)
      {
        // Assigned groups are built with false as the third argument, aggregation groups with
        // true.
        GroupMonitorItem groupStatus = new GroupMonitorItem(group.ItemId, group.Name, false);
        list.Add(groupStatus);
      }
      foreach (var group in configController.AggregationGroups.Values)
      {
        GroupMonitorItem groupStatus = new GroupMonitorItem(group.ItemId, group.Name, true);
        list.Add(groupStatus);
      }

      // The list goes through GroupMonitorData so the stored value comes from its
      // GroupMonitorList, as on the server path.
      lastGroupMonitorList = new GroupMonitorData(list).GroupMonitorList;
      UpdatedBindingList();
    }

    private void FillGroupNames(IEnumerable<GroupMonitorItem> monitorItemList)
    {
      try
      {
        // Aggregation entries are named from AggregationGroups and the others from GetGroup; a
        // failure stops naming the remaining items and is only logged.
        foreach (var monitorItem in monitorItemList)
          monitorItem.GroupName = monitorItem.IsAggregation ? GetZGroupName(monitorItem.GroupId) : GetGroupName(monitorItem.GroupId);
      }
      catch (Exception x)
      {
        Logger.ErrorException(x, null);
      }
    }

    private string GetGroupName(int groupId)
    {
      try
      {
        var group = configController.GetGroup(groupId);
        if (group != null)
          return group.Name;
        // An unknown id 42 yields "? (Id=42)"; the aggregation lookup uses "ZId" instead.
        return string.Format("? (Id={0})", groupId);
      }
      catch
      {
        return string.Format("? (Id={0})", groupId);
      }
    }

    private string GetZGroupName(int groupId)
    {
      try
      {
        return configController.AggregationGroups.ContainsKey(groupId) ? 
                                configController.AggregationGroups[groupId ].Name : string.Format("? (ZId={0})", groupId);
      }
      catch
      {
        return string.Format("? (ZId={0})", groupId);
      }
    }

    private void UpdatedBindingList()
    {
      if (lastGroupMonitorList!=null)
        UpdatedBindingList(lastGroupMonitorList);
    }

    /// <summary>
    /// Matches items by the item type's equality, so existing instances stay in the list and are
    /// updated in place. Example: items {A, B} and new {B', C}, where B' equals B. B is updated
    /// from B', C is appended, and A, left in itemsToDelete, is removed, giving {B, C}.
    /// </summary>
    private void UpdatedBindingList(IEnumerable<GroupMonitorItem> newItems)
    {
      List<GroupMonitorItem> itemsToDelete = new List<GroupMonitorItem>(items);

      foreach (GroupMonitorItem rhsItem in newItems)
      {
        int index = items.IndexOf(rhsItem);
        if (index >= 0)
        {
          items[index].UpdateData(rhsItem);
        }
        else
          items.Add(rhsItem);
        itemsToDelete.Remove(rhsItem);
      }
      foreach (GroupMonitorItem item in itemsToDelete)
        items.Remove(item);
    }

    #endregion
    #region public methods
    public IList<Acd.GroupData.AcdGroup> GetAvailableGroups()
    {
      IList<Acd.GroupData.AcdGroup> availableGroups = new List<Acd.GroupData.AcdGroup>();
      try
      {
        // If no list has been stored yet, or the indexer throws, the catch returns every assigned
        // group instead.
        foreach (GroupMonitorItem item in lastGroupMonitorList)
        {
          Acd.GroupData.AcdGroup group = configController.Groups.Assigned[item.GroupId];
          if (group != null)
            availableGroups.Add(group);
        }
        return availableGroups;
      }
      catch
      {
        return configController.Groups.Assigned.CreateList();
      }
    }

    /// <summary>
    /// Sums QueueSlotsCount over entries whose assigned group is a telephony group; for example,
    /// slots of 3 and 2 give 5. Any exception discards the partial sum and returns 0.
    /// </summary>
    public int GetCallsWaitingInAvailableGroups()
    {
      int countCallsWaiting = 0;

      try
      {
        foreach (GroupMonitorItem item in lastGroupMonitorList)
        {
          Acd.GroupData.AcdGroup group = configController.Groups.Assigned[item.GroupId];
          if (group != null && group.GroupAcdChannel == Enums.AcdChannel.Telephony)
            countCallsWaiting += item.QueueSlotsCount.Value;
        }
        return countCallsWaiting;
      }
      catch
      {
        return 0;
      }
    }

    public bool SpecialMonitoringValues {
      get { return configController.SpecialMonitoringValues; }
    }
    #endregion
  }
}

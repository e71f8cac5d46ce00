/*
 * Reads named on/off flags from a delimited settings string. The data and two separator characters
 * go to DynamicFlags, and each property looks up its key through GetParameter with false as the
 * default.
 */
namespace AgentClient.Core.Acd.ConfigData
{
  using System.Globalization;
  using AgentClient.Core.Common;
  using AgentClient.CrossCutting;

  public class AgentExtendedSettings : DynamicFlags
  {
    /// <summary>
    /// Separator element 3 is passed before element 2, and the base constructor's parameter order
    /// decides what each one splits, so keep this order.
    /// </summary>
    internal AgentExtendedSettings(string data)
      : base(data, GlobalConstantValues.MessageSeparator[3].ToString(CultureInfo.InvariantCulture),
             GlobalConstantValues.MessageSeparator[2].ToString(CultureInfo.InvariantCulture))
    {
    }

    public bool HideMenuBar
    {
      get
      {
        return GetParameter("AcpFlag_Hide_MenuBar", false);
      }
    }

    public bool HideButtonBar
    {
      get
      {
        return GetParameter("AcpFlag_Hide_ButtonBar", false);
      }
    }

    public bool DisableTapiSettings
    {
      get
      {
        return GetParameter("AcpFlag_Disable_TapiSettings", false);
      }
    }

    public bool EnableTabViewCreateAll
    {
      get
      {
        return GetParameter("AcpFlag_EnableTabViewCreateAll", false);
      }
    }

    public bool PermQueryContactHistoryWithoutCurrentContact
    {
      get
      {
        return GetParameter("AcpFlag_PermQueryContactHistoryWithoutCurrentContact", false);
      }
    }
  }
}

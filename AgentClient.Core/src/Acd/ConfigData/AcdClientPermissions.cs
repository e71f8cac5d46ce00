/*
 * Holds a fixed set of per-client feature permission flags, each set once at construction and
 * exposed read-only. The parameterless constructor denies every stored flag, and the nine-argument
 * constructor takes the flags in the same order as the fields. WorkitemFormPermitted has no
 * backing field and reports true however the object was built.
 */
namespace AgentClient.Core.Acd.ConfigData
{
  public class AcdClientPermissions
  {
    /// <summary>
    /// The fields are readonly, so a permission cannot change after construction; changing one
    /// means building a new instance.
    /// </summary>
    private readonly bool callHistoryPermitted;
    private readonly bool agentStatisticPermitted;
    private readonly bool emailQualifyingPermitted;
    private readonly bool umsInboundPermitted;
    private readonly bool dataSetImportPermitted;
    private readonly bool acdInfoTextPermitted;
    private readonly bool textModulesPermitted;
    private readonly bool ahtInCallControlPermitted;
    private readonly bool customerFeedbackPermitted;

    /// <summary>
    /// Default instance: every stored permission is false, though WorkitemFormPermitted still
    /// reports true.
    /// </summary>
    public AcdClientPermissions()
    {
      this.callHistoryPermitted = false;
      this.agentStatisticPermitted = false;
      this.emailQualifyingPermitted = false;
      this.umsInboundPermitted = false;
      this.dataSetImportPermitted = false;
      this.acdInfoTextPermitted = false;
      this.textModulesPermitted = false;
      this.ahtInCallControlPermitted = false;
      this.customerFeedbackPermitted = false;
    }

    /// <summary>
    /// All nine arguments are positional booleans, so swapping two at a call site still compiles;
    /// keep call sites in the same order as this list.
    /// </summary>
    public AcdClientPermissions(bool callHistoryPermitted, bool agentStatisticPermitted,
                                bool emailQualifyingPermitted, bool umsInboundPermitted,
                                bool dataSetImportPermitted, bool acdInfoTextPermitted,
                                bool textModulesPermitted, bool ahtInCallControlPermitted,
                                bool customerFeedbackPermitted)
    {
      this.callHistoryPermitted = callHistoryPermitted;
      this.agentStatisticPermitted = agentStatisticPermitted;
      this.emailQualifyingPermitted = emailQualifyingPermitted;
      this.umsInboundPermitted = umsInboundPermitted;
      this.dataSetImportPermitted = dataSetImportPermitted;
      this.acdInfoTextPermitted = acdInfoTextPermitted;
      this.textModulesPermitted = textModulesPermitted;
      this.ahtInCallControlPermitted = ahtInCallControlPermitted;
      this.customerFeedbackPermitted = customerFeedbackPermitted;
    }

    public bool CallHistoryPermitted
    {
      get
      {
        return callHistoryPermitted;
      }
    }

    public bool AgentStatisticPermitted
    {
      get
      {
        return agentStatisticPermitted;
      }
    }

    public bool EmailQualifyingPermitted
    {
      get
      {
        return emailQualifyingPermitted;
      }
    }

    public bool UmsInboundPermitted
    {
      get
      {
        return umsInboundPermitted;
      }
    }

    public bool DataSetImportPermitted
    {
      get
      {
        return dataSetImportPermitted;
      }
    }

    public bool AcdInfoTextPermitted
    {
      get
      {
        return acdInfoTextPermitted;
      }
    }

    public bool TextModulesPermitted
    {
      get
      {
        return textModulesPermitted;
      }
    }

    public bool AhtInCallControlPermitted
    {
      get
      {
        return ahtInCallControlPermitted;
      }
    }

    public bool CustomerFeedbackPermitted
    {
      get
      {
        return customerFeedbackPermitted;
      }
    }

    /// <summary>
    /// Constant true with no field behind it, so neither constructor can turn it off.
    /// </summary>
    public bool WorkitemFormPermitted
    {
      get
      {
        return true;
      }
    }
  }
}

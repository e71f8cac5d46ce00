// Stands in for DevExpress: how a ribbon page shrinks its groups when space runs out; the settings are kept.
using System.ComponentModel;

namespace DevExpress.XtraBars.Ribbon;

public enum ReduceOperationBehavior { UntilAvailable }

public enum ReduceOperationType { ButtonGroups }

public class ReduceOperation
{
    public ReduceOperationBehavior Behavior { get; set; }

    public ReduceOperationType Operation { get; set; }

    /// <summary>The page group to shrink; none means any.</summary>
    public Component Group { get; set; }

    public int ItemLinkIndex { get; set; }

    public int ItemLinksCount { get; set; }
}

namespace AgentClient.Tests.App.Controls
{
    using System.Reflection;
    using AgentClient.App.Controls;
    using DevExpress.XtraGrid.Views.Base;
    using Xunit;

    public class CallReasonInputTests
    {
        [Fact]
        public void AClearedCountIsTakenAsZero()
        {
            using (var input = new CallReasonInput())
            {
                // The spin editor of the count column was emptied: the new cell value is null.
                typeof(CallReasonInput).GetMethod("HandleCellValueChanging", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(input, new object[] { null, new CellValueChangedEventArgs(0, null, null) });
            }
        }
    }
}

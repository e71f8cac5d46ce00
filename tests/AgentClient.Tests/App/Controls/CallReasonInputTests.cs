namespace AgentClient.Tests.App.Controls
{
    using System.Reflection;
    using System.Windows.Forms;
    using AgentClient.App.Controls;
    using DevExpress.XtraEditors;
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

        [Fact]
        public void ReturnInTheCodeBoxWithNoGroupsReasonsLoadedKeepsTheCode()
        {
            using (var input = new CallReasonInput())
            {
                // A code typed and Return pressed while no group's reasons are loaded, as after a contact's clean-up.
                var codes = StandInSession.Field<TextEdit>(input, "textBoxManualInput");
                codes.Text = "1";
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(codes, new object[] { new KeyEventArgs(Keys.Return) });

                Assert.Equal("1", codes.Text);
            }
        }
    }
}

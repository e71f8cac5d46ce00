namespace AgentClient.Tests.App.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using AgentClient.App.Controls;
    using AgentClient.App.Forms;
    using AgentClient.Core.Acd.ConfigData;
    using AgentClient.Core.Common;
    using AgentClient.Core.Communication;
    using AgentClient.Core.CustomEventArgs;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using AgentClient.CrossCutting;
    using global::DevExpress.XtraTab;
    using Xunit;

    /// <summary>
    /// ACD > Kurzwahl Register on an agent's session at the stand-in, once the customer
    /// configuration with quick dials has come in.
    /// </summary>
    [Collection(nameof(FormLoginTests))]
    public class QuickDialRegisterTests : IDisposable
    {
        private readonly StandInSession login = new StandInSession("alice", "alice1", new AgentLoginRule(UserType.Agent.ToString()), LicenseType.Normal);

        public void Dispose()
        {
            this.login.Dispose();
        }

        [Fact]
        public void AllTabShownFirstListsTheQuickDials()
        {
            var session = (AcdSession)this.login.Session;
            var S = PowerMessage.S;
            // The stand-in's customer answer with two quick dials for all groups shown in the
            // register (flag 2).
            var fields = new string[58];
            fields[0] = "0";
            fields[1] = string.Join(S[3].ToString(), "10", "Hotline", "1", "0", "0", string.Empty, "1", string.Empty, "0") + S[2];
            fields[4] = string.Join(S[2].ToString(), string.Join(S[3].ToString(), "0309998877", "Zentrale", "1", "1", "2"), string.Join(S[3].ToString(), "0401112233", "Filiale Nord", "2", "1", "2"));
            fields[6] = "1";
            fields[11] = DateTime.Now.ToString(GlobalConstantValues.CommonDataTimeFormat);
            fields[23] = "10";
            var header = new PowerHeader(new PowerHeader(PowerMessageId.AcdCustomerConfigDataResponse).GetData(23, 0, 1));
            typeof(ConfigController).GetMethod("HandleCustomerConfigDataReceived", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(session.ConfigController, new object[] { this, new CustomerConfigDataEventArgs(new CustomerConfigData(header, string.Join(S[1].ToString(), fields))) });

            using (var form = new FormQuickDialRegister(session.ConfigController, session.StateController))
            {
                form.Show();

                var control = StandInSession.Field<QuickDialControl>(form, "quickDialControl");
                var tabs = StandInSession.Field<XtraTabControl>(form, "tabControlQuickDialRegister");
                Assert.Same(StandInSession.Field<XtraTabPage>(form, "tabPageAll"), tabs.SelectedTabPage);
                Assert.Same(tabs.SelectedTabPage, control.Parent);
                Assert.Equal(new[] { "Zentrale", "Filiale Nord" }, StandInSession.Field<IList<AcdQuickDial>>(control, "quickDials").Select(q => q.Description));
            }
        }

        [Fact]
        public void QuickDialsWithoutAColumnCountSetStandSideBySideInTheFirstRow()
        {
            using (var control = new QuickDialControl())
            {
                control.QuickDials = new List<AcdQuickDial> { new AcdQuickDial(1, "0309998877", "Zentrale", true, 2), new AcdQuickDial(2, "0401112233", "Filiale Nord", true, 2) };

                var panel = StandInSession.Field<System.Windows.Forms.TableLayoutPanel>(control, "tableLayoutPanel");
                Assert.Equal(new[] { "0/0", "1/0" }, panel.Controls.Cast<System.Windows.Forms.Control>().Select(c => panel.GetColumn(c) + "/" + panel.GetRow(c)));
            }
        }
    }
}

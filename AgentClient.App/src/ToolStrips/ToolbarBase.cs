/*
 * Declares the time-picker tool strip event delegate and the toolbar feature enum.
 */
using AgentClient.Core.CustomEventArgs;
using System.Windows.Forms;

namespace AgentClient.App.ToolStrips
{
    public delegate void TimePickerToolstripEventhandler(object sender, TimePickerToolstripEventArgs e);

    enum ToolbarFeatures
    {
        /// <summary>
        /// Numbering starts at 1, so Workitem is 11 and COUNT is 12, one more than the feature
        /// count.
        /// </summary>
        AgentMonitor = 1,
        Messenger,
        Phonebook,
        CallHistory,
        StandingData,
        AgentCallHistory,
        Browser,
        CallPickList,
        Guideline,
        GroupMonitor,
        Workitem,
        COUNT
    }
}

/*
 * Builds an outlook-grid group header for the agent statistic grid. Besides its caption, the
 * header text carries the matching totals and averages read from the statistic controller. Text is
 * recomputed on every read from Value and the controller, so the figures shown follow the
 * controller's current state. Clone and CompareTo serve the grid when it copies and orders groups.
 */
using System;
using System.Windows.Forms;
using AgentClient.App.Controls.OutlookGrid;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.Statistic;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using AgentClient.Core.Resources;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Eine statische Grid Gruppe, die stets nur 1 Row anzeigt und 
    /// kein Toggle anbietet
    /// </summary>
    internal class StatisticGridDefaultGroup : IOutlookGridGroup
    {
        /// <summary>
        /// Source of the durations appended to the caption; every clone shares the same controller.
        /// </summary>
        private readonly AcdAgentStatisticController statisticController;

        internal StatisticGridDefaultGroup(AcdAgentStatisticController statisticController)
        {
            Height = 24;
            text = "";
            this.statisticController = statisticController;
        }


        private string text;
        public string Text
        {
            get
            {
                // With no Value the stored text is returned. Otherwise the caption is followed by
                // semicolon-separated fields; for example, a Value equal to Captions.Pausenzeit
                // yields the caption plus ";" plus the formatted BreakTimeComplete.
                return Value == null ? this.text :
                    Value + GetMultiTextForValue();
            }
            private set
            {
                this.text = value;
            }
        }

        private string GetMultiTextForValue()
        {
            // Value is matched by its string form against the captions. Handling time, call time
            // and wrap-up time add a total and an average, break time adds only a total, and any
            // other caption adds nothing.
            if (Value.ToString() == Captions.Handling_Time)
            {
                return ";" + FormAcdAgentStatistic.DateTimeToString(statisticController.TimeTotalAht) + ";" + FormAcdAgentStatistic.DateTimeToString(statisticController.TimeAverageTotalAht);
            }
            else if (Value.ToString() == Captions.Pausenzeit)
                return ";" + FormAcdAgentStatistic.DateTimeToString(statisticController.BreakTimeComplete);
            else if (Value.ToString() == Captions.Gesprächszeit)
                return ";" + FormAcdAgentStatistic.DateTimeToString(statisticController.CallTimeIn + statisticController.CallTimeOut) + ";" +
                    FormAcdAgentStatistic.DateTimeToString(statisticController.AvrCallTime);
            else if (Value.ToString() == Captions.Nacharbeitszeit)
                return ";" + FormAcdAgentStatistic.DateTimeToString(statisticController.WrapUpTime) + ";" +
                    FormAcdAgentStatistic.DateTimeToString(statisticController.AvrWrapUpTime);
            else
                return "";
        }

        public object Value { get; set; }
        public bool Collapsed { get; set; }
        public DataGridViewColumn Column { get; set; }
        public int ItemCount
        {
            // The count passed in by the grid is discarded, so this group keeps no item count.
            set {}
        }
        public int Height { get; private set; }

        public bool Bold
        {
            get
            {
                return true;
            }
        }

        public bool HasMultiValues
        {
            get
            {
                return true;
            }
        }

        public virtual object Clone()
        {
            // Text goes through the private setter, but because Value is copied too, the clone
            // still recomputes its text from Value on read.
            StatisticGridDefaultGroup group = new StatisticGridDefaultGroup(statisticController)
            {
                Column = Column,
                Value = Value,
                Collapsed = Collapsed,
                Text = Text,
                Height = Height,
            };

            return group;
        }

        public virtual int CompareTo(object obj)
        {
            // Value must be non-null here, or ToString throws; the other side is taken as
            // obj.ToString() and compared ordinally.
            return String.CompareOrdinal(Value.ToString(), obj.ToString());
        }
    }
}

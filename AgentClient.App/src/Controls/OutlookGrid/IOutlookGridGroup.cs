/*
 * Describes a row group of a grid, with its text, grouping value, collapse state and source
 * column, a write-only item count and drawing hints; groups can be compared and cloned.
 */
using System;
using System.Windows.Forms;

namespace AgentClient.App.Controls.OutlookGrid
{
    internal interface IOutlookGridGroup : IComparable, ICloneable
    {
        string Text { get; }
        object Value { get; set; }
        bool Collapsed { get; set; }
        DataGridViewColumn Column { get; set; }
        int ItemCount { set; }
        int Height { get; }
        bool Bold { get; }
        bool HasMultiValues { get; }
    }
}

namespace AgentClient.Tests.DevExpress
{
    using System.Collections.Generic;
    using AgentClient.Core.Ums;
    using global::DevExpress.Data;
    using global::DevExpress.XtraEditors;
    using global::DevExpress.XtraEditors.Controls;
    using Xunit;

    public class LookUpEditTests
    {
        /// <summary>The messenger's job box is bound as here: it shows job names, sorted, and its EditValue is the job id.</summary>
        [Fact]
        public void JobBoxShowsNamesSortedAndStandsForTheJobId()
        {
            var jobs = new List<UmsJob> { new UmsJob(7, "Support", string.Empty, false, null), new UmsJob(3, "Billing", string.Empty, false, null) };
            var box = new LookUpEdit();
            box.Properties.ValueMember = nameof(UmsJob.Id);
            box.Properties.DisplayMember = nameof(UmsJob.Name);
            box.Properties.Columns.Add(new LookUpColumnInfo(nameof(UmsJob.Name)));
            box.Properties.Columns[nameof(UmsJob.Name)].SortOrder = ColumnSortOrder.Ascending;
            object changedTo = null;
            box.EditValueChanged += (s, e) => changedTo = box.EditValue;
            box.Properties.DataSource = jobs;

            box.ItemIndex = 0;

            Assert.Equal(3, changedTo);
            Assert.Same(jobs[1], box.GetSelectedDataRow());
            Assert.Equal("Billing", box.Text);
            box.EditValue = 7;
            Assert.Equal("Support", box.Text);
            Assert.Same(jobs[0], box.GetSelectedDataRow());
        }
    }
}

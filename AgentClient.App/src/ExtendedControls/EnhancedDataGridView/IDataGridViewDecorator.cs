/*
 * Gives a decorator get and set access to the enhanced grid it works on.
 */
namespace AgentClient.App.ExtendedControls.EnhancedDataGridView
{
    public interface IDataGridViewDecorator
    {
        DataGridViewEnh DataGridView { get; set; }
    }
}

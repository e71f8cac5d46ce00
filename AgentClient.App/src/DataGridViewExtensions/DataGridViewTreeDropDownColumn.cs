/*
 * Defines a grid column whose cells are DataGridViewTreeViewCell instances. The column holds the
 * tree nodes that each cell clones into its drop-down tree whenever that drop-down opens.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AgentClient.Core.Annotations;


namespace AgentClient.App.DataGridViewExtensions
{
    class DataGridViewTreeDropDownColumn : DataGridViewColumn
    {
        private List<TreeNode> treeNodeCollection;
        [UsedImplicitly]
        public DataGridViewTreeDropDownColumn()
            : base(new DataGridViewTreeViewCell())
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal List<TreeNode> TreeNodeCollection
        {
            // When no list has been assigned, each read returns a new empty list, so nodes added
            // to that returned list are not kept.
            get { return treeNodeCollection ?? new List<TreeNode>(); }
            set { treeNodeCollection = value; }
        }

        public sealed override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                // Null is accepted. Otherwise the template's runtime type must be one that a
                // DataGridViewTreeViewCell can be assigned to, or InvalidCastException is thrown.
                if ((value != null) && !value.GetType().IsAssignableFrom(typeof(DataGridViewTreeViewCell)))
                {
                    throw new System.InvalidCastException("Must be a TreeViewDropDown");
                }
                base.CellTemplate = value;
            }
        }
    }
}

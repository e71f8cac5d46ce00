/*
 * Hosts a GroupMonitorControl in a tool strip item for use from a dock view.
 * DisableDropDownClosing also reports true while the inner control is customizing columns.
 * GroupMonitorSettings saves and restores the grid layout as an XML string. Init hands over the
 * monitor controller, whose Paused flag StopRequery and StartRequery toggle.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using AgentClient.Core.Acd.GroupMonitor;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraGrid.Views.Base;

namespace AgentClient.App.Controls
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    internal class ToolStripGroupMonitorControl : ToolStripControlHostEx
    {
        private readonly GroupMonitorControl groupMonitorControl;
        /// <summary>
        /// Starts with an empty handler, so the event is never null.
        /// </summary>
        public event EventHandler ContextMenuStripClosed = (a, c) => { };

        private bool disableDropDownClosing;

        internal ToolStripGroupMonitorControl() : base(new GroupMonitorControl())
        {
            groupMonitorControl = (GroupMonitorControl) Control;
            // Marks the inner control as used from a dock view before any handlers are set up.
            groupMonitorControl.IsUsedFromDockview = true;
            RegisterEventHandler();
        }

        private void RegisterEventHandler()
        {
            DeregisterEventHandler();
            Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name, 153);
        }

        internal void DeregisterEventHandler()
        {
            Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name, 154);
        }

        internal void SetFocus()
        {
            groupMonitorControl.Focus();
        }

        internal bool DisableDropDownClosing
        {
            get
            {
                // Either the local flag or the inner control's CustomizingColumns being true is
                // enough to report closing as disabled.
                return disableDropDownClosing || groupMonitorControl.CustomizingColumns;
            }
        }

        internal Size GroupMonitorSize
        {
            get { return groupMonitorControl.MinimumSize; }
            set
            {
                groupMonitorControl.MinimumSize = value;
                groupMonitorControl.MaximumSize = value;
            }
        }

        internal string GroupMonitorSettings
        {
            get
            {
                try
                {
                    // Saves the grid layout to memory, rewinds and copies the whole buffer into a
                    // byte array, then decodes it with the application-wide encoding.
                    MemoryStream layoutStream = new MemoryStream();
                    groupMonitorControl.GridView.SaveLayoutToStream(layoutStream);

                    layoutStream.Position = 0;
                    var xmlInBytes = new Byte[layoutStream.Length];
                    layoutStream.Read(xmlInBytes, 0, (int) layoutStream.Length);

                    var serializedData = GlobalConstantValues.Encoding.GetString(xmlInBytes);
                    // Cut off everything before <?xml version="1.0" encoding="..." ?>
                    var start = serializedData.IndexOf("<", StringComparison.Ordinal);

                    // For example, "ab<x/>" gives an index of 2 and returns "<x/>"; with no '<' at
                    // all the index is -1 and the text is returned whole.
                    return start >= 0 ? serializedData.Substring(start) : serializedData;
                }
                catch (Exception ex)
                {
                    // Any failure is logged and an empty string is returned, so callers always get
                    // a string.
                    Logger.ErrorException(ex);
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    // A null value or a missing grid leaves the current layout untouched.
                    if ((groupMonitorControl == null) || (groupMonitorControl.GridView == null) ||
                        (value == null)) return;

                    // Applies the same trimming as the getter, so a value with text before its
                    // first '<' is still accepted.
                    var start = value.IndexOf("<", StringComparison.Ordinal);
                    var newValue = start >= 0
                        ? value.Substring(start)
                        : value;

                    // Encodes with the same encoding the getter used to decode, so a string
                    // produced by the getter can be fed back in.
                    var layoutStream = new MemoryStream(GlobalConstantValues.Encoding.GetBytes(newValue));

                    groupMonitorControl.GridView
                        .RestoreLayoutFromStream(layoutStream);
                }
                catch (Exception ex)
                {
                    // Restore failures are logged and not rethrown.
                    Logger.ErrorException(ex);
                }
            }
        }

        internal void Init(GroupMonitorController monitorController)
        {
            groupMonitorControl.MonitorController = monitorController;
            groupMonitorControl.SetGripStyle(DockStyle.Bottom);
        }

        internal void SetGripStyle(DockStyle dockStyle)
        {
            groupMonitorControl.SetGripStyle(dockStyle);
        }

        public void StopRequery()
        {
            // Requerying is paused on the monitor controller rather than on the control; this
            // reads MonitorController, which Init assigns.
            groupMonitorControl.MonitorController.Paused = true;
        }

        public void StartRequery()
        {
            groupMonitorControl.MonitorController.Paused = false;
        }

        public string ActiveFilterString
        {
            set { groupMonitorControl.ActiveFilterString = value; }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container if present; the base forwards disposal only when
        /// disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
        #endregion
    }
}

using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout.Utils;
using AgentClient.Core.Annotations;
using AgentClient.Core.ViewProfiles;
using AgentClient.App.Resources;
using AgentClient.CrossCutting.Logger;
using WeifenLuo.WinFormsUI.Docking;

namespace AgentClient.App.Forms
{
    public partial class DockingDockContent : DockContent
    {
        private bool frozen;
        
        public DockingDockContent()
        {
            // Every construction replaces the DevExpress localizers for the whole process, not
            // only for this window.
            GridLocalizer.Active = new DevExpressGridLocalizer();
            Localizer.Active = new DevExpressLocalizer();
        }

        [UsedImplicitly]
        public bool Frozen
        {
            get { return frozen; }
            // Frozen turns off drag-and-drop and the close button, so the user cannot rearrange or
            // close the window.
            set
            {
                frozen = value;
                AllowDrop = !frozen;
                AllowEndUserDocking = !frozen;
                CloseButton = !frozen;
                CloseButtonVisible = !frozen;
            }
        }

        /// <summary>
        /// Set while the window is built ahead of its session and waits for InitPreloadForm.
        /// </summary>
        public bool IsPreLoaded { get; set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public IconOptionsSet IconOptions => new IconOptionsSet(this);

        /// <summary>
        /// The grid layout a window stores in the view profile; windows with a grid override it.
        /// </summary>
        public virtual string DataGridViewUserSettings { get; set; }

        public string DataUserViewSettings { get; set; }

        public Image BackgroundImageStore
        {
            get => BackgroundImage;
            set => BackgroundImage = value;
        }

        public ImageLayout BackgroundImageLayoutStore
        {
            get => BackgroundImageLayout;
            set => BackgroundImageLayout = value;
        }

        internal void HandleColumnSelectionChanged(string columnSelection)
        {
            DataGridViewUserSettings = columnSelection;
        }

        /// <summary>
        /// Shows the window at the bounds the view profile cached for its type; an empty cache
        /// leaves the placement to Windows.
        /// </summary>
        internal void Show(CacheForm cacheForm)
        {
            dynamic values = cacheForm?.Values;
            if (values != null && CacheForm.GetInt32(values.Width) > 0 && CacheForm.GetInt32(values.Height) > 0)
            {
                StartPosition = FormStartPosition.Manual;
                Bounds = new Rectangle(CacheForm.GetInt32(values.Left), CacheForm.GetInt32(values.Top),
                    CacheForm.GetInt32(values.Width), CacheForm.GetInt32(values.Height));
            }
            Show();
        }

        /// <summary>
        /// The window's normal bounds, for the view profile to show it there next time.
        /// </summary>
        internal CacheForm GetCacheForm()
        {
            var cacheForm = new CacheForm();
            dynamic values = cacheForm.Values;
            var bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            values.Left = bounds.Left;
            values.Top = bounds.Top;
            values.Width = bounds.Width;
            values.Height = bounds.Height;
            return cacheForm;
        }
    }

    /// <summary>
    /// The window icon as the designer parts set it.
    /// </summary>
    public class IconOptionsSet
    {
        private readonly Form form;

        internal IconOptionsSet(Form form)
        {
            this.form = form;
        }

        public Icon Icon
        {
            get => form.Icon;
            set => form.Icon = value;
        }
    }
}

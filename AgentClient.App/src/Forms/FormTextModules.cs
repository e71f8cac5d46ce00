using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Resources;
using AgentClient.Core.TextModules;
using AgentClient.Core.Ums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Lists the agent's text modules by collection; a double-click puts the module on the
    /// clipboard as text and HTML and counts its use.
    /// </summary>
    internal partial class FormTextModules : FormSettings
    {
        private readonly TextModuleController textModuleController;

        internal FormTextModules(TextModuleController textModuleController, EmsController emsController)
        {
            InitializeComponent();
            GridView = gridView;

            Text = Captions.Antwortvorlagen;
            columnCollection.Caption = Captions.Gruppe;
            columnName.Caption = Captions.Name;
            columnAttachments.Caption = Captions.Anhänge;

            this.textModuleController = textModuleController;
            textModuleController.TextModulesChanged += HandleTextModulesChanged;
            Fill(textModuleController.TextModuleCollections);
        }

        /// <summary>
        /// One grid row: a module with the name of the collection it belongs to.
        /// </summary>
        internal class TextModuleRow
        {
            internal TextModuleRow(string collection, TextModule textModule)
            {
                Collection = collection;
                TextModule = textModule;
            }

            public string Collection { get; }

            public string Name => TextModule.TextModuleName;

            public string Attachments => TextModule.AttachmentCount;

            internal TextModule TextModule { get; }
        }

        internal static List<TextModuleRow> CreateRows(IEnumerable<TextModuleCollection> collections)
        {
            return (collections ?? Enumerable.Empty<TextModuleCollection>())
                .SelectMany(c => (c.TextModules ?? new List<TextModule>()).Select(m => new TextModuleRow(c.Name, m)))
                .ToList();
        }

        private void Fill(IEnumerable<TextModuleCollection> collections)
        {
            gridControl.DataSource = CreateRows(collections);
        }

        private void HandleTextModulesChanged(object sender, TextModuleEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => HandleTextModulesChanged(sender, e)));
                return;
            }
            Fill(e.TextModuleCollections);
        }

        private void HandleGridViewDoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (!(gridView.GetRow(gridView.FocusedRowHandle) is TextModuleRow row)) return;
                var dataObject = new DataObject();
                textModuleController.CreateHtmlFormats(dataObject, row.TextModule.TextModuleContent);
                Clipboard.SetDataObject(dataObject, true);
                textModuleController.UpdateUsageStatistic(row.TextModule.Id);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            textModuleController.TextModulesChanged -= HandleTextModulesChanged;
            base.OnFormClosed(e);
        }
    }
}

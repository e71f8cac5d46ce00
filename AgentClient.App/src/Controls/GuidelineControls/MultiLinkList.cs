/*
 * Shows a guideline link list as a column of link labels, one per link, each opening its URL
 * through the Windows shell when clicked. It takes part in the element result contract only
 * formally: it produces and accepts no result, always reports a value, is read-only and never
 * raises ResultChanged. CheckForElementData answers whether an id belongs to one of its links.
 */
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.Guideline;
using AgentClient.CrossCutting.DllImports;
using System;

namespace AgentClient.App.Controls.GuidelineControls
{
    internal class MultiLinkList : TableLayoutPanel, IElementResultCodeControl
    {
        private readonly LinkListElementData elementData;
        private readonly Dictionary<int, LinkLabel> linkLabels;

        internal MultiLinkList(LinkListElementData elementData, Font font)
        {
            this.elementData = elementData;
            linkLabels = new Dictionary<int, LinkLabel>();
            // Padding on every side equals the font's line height, so a font 16 pixels high gives
            // 16 pixels of padding.
            Padding = new Padding(font.Height);
            AutoSize = true;
            ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (Link elementOption in elementData.Links)
            {
                var linkLabel = new LinkLabel();
                linkLabel.Margin = new Padding(10, 0, 10, 0);
                linkLabel.AutoEllipsis = true;
                linkLabel.Text = elementOption.Alias;
                linkLabel.Tag = elementOption;
                linkLabel.Click += OnLinkLabelClick;
                AddCheckBox(elementOption.Id, linkLabel);
            }
        }

        /// <summary>
        /// Starting with an empty handler means the event is never null; nothing in this class
        /// raises it.
        /// </summary>
        public event EventHandler ResultChanged = (a, c) => { };

        /// <summary>
        /// Static because it needs only the sender; a label without a Link in its Tag does nothing.
        /// </summary>
        private static void OnLinkLabelClick(object sender, EventArgs e)
        {
            var linkLabel = sender as LinkLabel;
            if (linkLabel == null) return;
            var link = linkLabel.Tag as Link;
            if (link != null) ShellExecute(link.Url);
        }

        /// <summary>
        /// Sealed pass-through to the base property, so no subclass can change how AutoSize
        /// behaves.
        /// </summary>
        public sealed override bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }

        private void AddCheckBox(int optionId, LinkLabel linkLabel)
        {
            // Dictionary.Add throws on a duplicate link id, which aborts construction.
            linkLabels.Add(optionId, linkLabel);
            // AutoSize rows make each row exactly as tall as its label.
            RowStyles.Add(new RowStyle(SizeType.AutoSize));
            Controls.Add(linkLabel);
        }

        /// <summary>
        /// Links carry no answer, so there is nothing to read and assignments are ignored.
        /// </summary>
        public ElementResult ElementResult
        {
            get { return null; }
            set { }
        }

        public void ResetResult()
        {
        }

        public bool HasValue
        {
            get { return true; }
        }

        public bool IsMandatory
        {
            get
            {
                return this.elementData.IsMandatory;
            }
        }

        public Control Control
        {
            get
            {
                return this;
            }
        }

        private static void ShellExecute(string file)
        {
            // Opens the URL with the shell's open verb, no owner window and empty parameters and
            // directory.
            DllImportShell32.ShellExecute(IntPtr.Zero, "open", file, "", "", 5);
        }

        public bool Readonly
        {
            get { return true; }
        }

        public bool CheckForElementData(int id)
        {
            // True when at least one link has the id.
            return elementData.Links.Count(x => x.Id == id) > 0;
        }
    }
}

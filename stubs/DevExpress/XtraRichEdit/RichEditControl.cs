// Stands in for DevExpress: the rich text editor, a RichTextBox that also takes and gives its text as HTML.
namespace DevExpress.XtraRichEdit
{
    using System;
    using System.Diagnostics;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using DevExpress.Portable;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraRichEdit.API.Native;

    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

    public enum RichEditViewType
    {
        Simple,
    }

    public class RichEditControl : RichTextBox
    {
        private string htmlText;
        private string htmlPlainText;

        public RichEditControl()
        {
            this.Document = new Document(this);
        }

        public event HyperlinkClickEventHandler HyperlinkClick;

        public RichEditViewType ActiveViewType { get; set; }

        public bool EnableToolTips { get; set; }

        public IDXMenuManager MenuManager { get; set; }

        public RichEditControlOptions Options { get; } = new RichEditControlOptions();

        public RichEditViews Views { get; } = new RichEditViews();

        public Document Document { get; }

        /// <summary>The text as HTML: what was set while the text is unchanged, else the plain text marked up.</summary>
        public string HtmlText
        {
            get => this.htmlText != null && this.Text == this.htmlPlainText ? this.htmlText : ToHtml(this.Text);
            set
            {
                this.Text = ToPlainText(value ?? string.Empty);
                this.htmlText = value;
                this.htmlPlainText = this.Text;
            }
        }

        internal static string ToPlainText(string html)
        {
            string text = Regex.Replace(html, @"<(head|style|script)[^>]*>.*?</\1\s*>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            text = Regex.Replace(text, @"\r?\n", " ");
            text = Regex.Replace(text, @"<br\s*/?>|</(p|div|tr|li|h\d)\s*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", string.Empty);
            return WebUtility.HtmlDecode(text).Trim('\n');
        }

        internal static string ToHtml(string text)
        {
            var html = new StringBuilder("<html><body>");
            html.Append(WebUtility.HtmlEncode(text).Replace("\r\n", "\n").Replace("\n", "<br>"));
            return html.Append("</body></html>").ToString();
        }

        protected override void OnLinkClicked(LinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            var args = new HyperlinkClickEventArgs(new Hyperlink(e.LinkText));
            this.HyperlinkClick?.Invoke(this, args);
            if (!args.Handled) Process.Start(e.LinkText);
        }
    }

    public class HyperlinkClickEventArgs : EventArgs
    {
        public HyperlinkClickEventArgs(Hyperlink hyperlink)
        {
            this.Hyperlink = hyperlink;
        }

        public Hyperlink Hyperlink { get; }

        public bool Handled { get; set; }
    }

    public class RichEditControlOptions
    {
        public CopyPasteOptions CopyPaste { get; } = new CopyPasteOptions();

        public FieldOptions Fields { get; } = new FieldOptions();

        public MailMergeOptions MailMerge { get; } = new MailMergeOptions();

        public class CopyPasteOptions
        {
            public bool MaintainDocumentSectionSettings { get; set; }
        }

        public class FieldOptions
        {
            public bool UseCurrentCultureDateTimeFormat { get; set; }
        }

        public class MailMergeOptions
        {
            public bool KeepLastParagraph { get; set; }
        }
    }

    public class RichEditViews
    {
        public SimpleView SimpleView { get; } = new SimpleView();
    }

    public class SimpleView
    {
        public bool AdjustColorsToSkins { get; set; }

        public PortablePadding Padding { get; set; }
    }
}

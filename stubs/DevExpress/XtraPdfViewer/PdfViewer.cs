// Stands in for DevExpress: the PDF viewer; it loads the document it is given, shows its name and page count, and opens it in the system's viewer on a click.
namespace DevExpress.XtraPdfViewer
{
    using System.Diagnostics;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public enum PdfZoomMode
    {
        FitToVisible,
    }

    public class PdfViewer : UserControl
    {
        // At the top left: Mono draws no link text aligned otherwise.
        private readonly LinkLabel link = new LinkLabel { Dock = DockStyle.Fill };
        private string documentPath;

        public PdfViewer()
        {
            this.Controls.Add(this.link);
            this.link.LinkClicked += (sender, e) => Process.Start(this.documentPath);
        }

        public PdfZoomMode ZoomMode { get; set; }

        public void LoadDocument(string filePath)
        {
            string content = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(filePath));
            if (!content.StartsWith("%PDF")) throw new InvalidDataException(filePath);
            this.documentPath = filePath;
            int pages = Regex.Matches(content, @"/Type\s*/Page\b").Count;
            this.link.Text = string.Format("{0} ({1})", Path.GetFileName(filePath), pages);
            this.link.LinkArea = new LinkArea(0, this.link.Text.Length);
        }

        public void CloseDocument()
        {
            this.documentPath = null;
            this.link.Text = string.Empty;
        }
    }
}

// Stands in for DevExpress: the document of a rich text editor, where text is inserted and the default font kept.
namespace DevExpress.XtraRichEdit.API.Native
{
    using System.Drawing;

    public class SubDocument
    {
        private readonly RichEditControl control;

        internal SubDocument(RichEditControl control)
        {
            this.control = control;
        }

        public DocumentPosition CaretPosition => new DocumentPosition(this.control.SelectionStart);

        public void InsertHtmlText(DocumentPosition position, string htmlText)
        {
            this.control.SelectionStart = position.ToInt();
            this.control.SelectionLength = 0;
            this.control.SelectedText = RichEditControl.ToPlainText(htmlText);
        }
    }

    public class Document : SubDocument
    {
        internal Document(RichEditControl control)
            : base(control)
        {
            this.DefaultCharacterProperties = new CharacterProperties(control);
        }

        public CharacterProperties DefaultCharacterProperties { get; }
    }

    public class DocumentPosition
    {
        private readonly int offset;

        internal DocumentPosition(int offset)
        {
            this.offset = offset;
        }

        public int ToInt() => this.offset;
    }

    public class CharacterProperties
    {
        private readonly RichEditControl control;

        internal CharacterProperties(RichEditControl control)
        {
            this.control = control;
        }

        public string FontName
        {
            get => this.control.Font.Name;
            set => this.control.Font = new Font(value, this.control.Font.Size);
        }

        public float? FontSize
        {
            get => this.control.Font.Size;
            set => this.control.Font = new Font(this.control.Font.FontFamily, value ?? this.control.Font.Size);
        }
    }

    public class Hyperlink
    {
        internal Hyperlink(string navigateUri)
        {
            this.NavigateUri = navigateUri;
        }

        public string NavigateUri { get; }
    }
}

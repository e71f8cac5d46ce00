/*
 * Rich edit control that handles a drop itself when the base drop leaves the document's HTML
 * unchanged, by inserting the dropped HTML. After every drop it resets the document's default font
 * to DefaultFontName and DefaultFontSize.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraRichEdit;

namespace AgentClient.App
{
    public class MyRichEditControl : RichEditControl
    {
        public string DefaultFontName { get; set; } = "Calibri";

        public float? DefaultFontSize { get; set; } = 11;

        protected override void OnDragDrop(DragEventArgs e)
        {
            var defaultProperties = this.Document.DefaultCharacterProperties;

            var fragment = (String) e.Data.GetData("HTML Format");

            // The HTML length before the drop is the only test of whether the base handler
            // inserted anything.
            var htmlLength = this.HtmlText.Length;

            base.OnDragDrop(e);

            if (htmlLength == HtmlText.Length)
            {
                Logger.Warn("RichEditController didn't add the text. Will do it manually now! fragment to be added:" +  fragment);
                fragment = extractHtmlFromFragment(fragment);
                ((DevExpress.XtraRichEdit.API.Native.SubDocument) this.Document).InsertHtmlText(this.Document.CaretPosition, fragment);
            }

            defaultProperties.FontName = DefaultFontName;
            defaultProperties.FontSize = DefaultFontSize;
        }

        /// <summary>
        /// Reads the StartHTML and EndHTML byte offsets from the second and third lines of the
        /// clipboard HTML text. For example, "StartHTML:105" and "EndHTML:300" decode the 195 UTF-8
        /// bytes starting at byte 105. A -1 in either offset, a missing line or a non-number yields
        /// an empty string.
        /// </summary>
        private string extractHtmlFromFragment(string fragment)
        {
            String extractedHtml = string.Empty;
            try
            {
                string [] lines = Regex.Split(fragment, "\r\n|\r|\n");
                string[] splittedLineString = lines[1].Split(':');
                int startHtml = Int32.Parse(splittedLineString[1]);
                splittedLineString = lines[2].Split(':');
                int endHtml = Int32.Parse(splittedLineString[1]);

                if (startHtml != -1 && endHtml != -1)
                {
                    extractedHtml = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(fragment), startHtml, endHtml - startHtml);
                }
            }
            catch ( Exception ex )
            {
                Logger.ErrorException( ex );
            }
            return extractedHtml;
        }
    }
}

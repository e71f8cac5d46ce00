/*
 * Immutable holder that pairs an image and a text with the TextImageRelation giving how the two
 * are laid out against each other, all three fixed at construction.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AgentClient.App
{
    internal class ImageTextValue
    {
        private readonly Image image;
        private readonly string text;
        private readonly TextImageRelation textImageRelation;

        internal ImageTextValue(Image image, string text, TextImageRelation textImageRelation)
        {
            this.image = image;
            this.textImageRelation = textImageRelation;
            this.text = text;
        }

        internal TextImageRelation TextImageRelation => textImageRelation;


        internal string Text => text;


        internal Image Image => image;
    }
}

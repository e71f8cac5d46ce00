namespace AgentClient.Tests.App.Controls
{
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using AgentClient.App.ToolStrips;
    using Xunit;

    public class DockToolbarPaintTests
    {
        /// <summary>The dock bar's telephony strip is transparent: it shows the window behind it, not black.</summary>
        [Fact]
        public void TransparentToolStripShowsTheWindowBehindIt()
        {
            using (var form = new Form())
            using (var toolbar = new AcdDockToolbarTelephony { Dock = DockStyle.Top })
            {
                form.Controls.Add(toolbar);
                form.Show();
                var strip = toolbar.toolStrip;
                using (var bitmap = new Bitmap(strip.Width, strip.Height))
                {
                    strip.DrawToBitmap(bitmap, new Rectangle(Point.Empty, strip.Size));
                    var pixels = Enumerable.Range(0, bitmap.Width).SelectMany(x => Enumerable.Range(0, bitmap.Height).Select(y => bitmap.GetPixel(x, y))).ToList();
                    Assert.True(pixels.Count(p => p.R + p.G + p.B == 0) < pixels.Count / 2, "the strip is painted black");
                }
            }
        }
    }
}

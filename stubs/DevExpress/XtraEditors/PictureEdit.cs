// Stands in for DevExpress: a picture editor on a WinForms PictureBox; EditValue is the image, shown by SizeMode and ZoomPercent.
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors;

public class PictureEdit : BaseEdit
{
    private readonly PictureBox pictureBox = new PictureBox();

    public PictureEdit()
    {
        this.SetInner(new Panel());
        this.Inner.Controls.Add(this.pictureBox);
        this.pictureBox.Click += (s, e) => this.OnClick(e);
        this.pictureBox.MouseDown += (s, e) => this.OnMouseDown(e);
        this.ApplyProperties();
    }

    public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;

    public Image Image
    {
        get => this.EditValue as Image ?? (this.EditValue is byte[] bytes ? Image.FromStream(new MemoryStream(bytes)) : null);
        set => this.EditValue = value;
    }

    protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPictureEdit();

    protected override void ShowEditValueCore()
    {
        this.pictureBox.Image = this.Image;
        this.LayOut();
    }

    protected override void ApplyProperties()
    {
        base.ApplyProperties();
        this.LayOut();
    }

    protected override void OnResize(System.EventArgs e)
    {
        base.OnResize(e);
        this.LayOut();
    }

    private void LayOut()
    {
        if (this.Inner is not Panel panel)
        {
            return;
        }

        var image = this.pictureBox.Image;
        var properties = this.Properties;
        bool clip = properties.SizeMode == PictureSizeMode.Clip;
        panel.AutoScroll = clip && properties.ShowScrollBars;
        this.pictureBox.Dock = clip ? DockStyle.None : DockStyle.Fill;
        this.pictureBox.SizeMode = properties.SizeMode switch
        {
            PictureSizeMode.Clip => PictureBoxSizeMode.StretchImage,
            PictureSizeMode.Stretch or PictureSizeMode.StretchHorizontal or PictureSizeMode.StretchVertical => PictureBoxSizeMode.StretchImage,
            PictureSizeMode.Squeeze when image != null && image.Width <= panel.Width && image.Height <= panel.Height => PictureBoxSizeMode.CenterImage,
            _ => PictureBoxSizeMode.Zoom,
        };
        if (clip && image != null)
        {
            this.pictureBox.Size = new Size(image.Width * properties.ZoomPercent / 100, image.Height * properties.ZoomPercent / 100);
        }
    }
}

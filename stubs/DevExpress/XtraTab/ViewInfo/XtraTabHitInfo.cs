// Stands in for DevExpress: what lies at a point of a tab control.
namespace DevExpress.XtraTab.ViewInfo;

public enum XtraTabHitTest { None, PageHeader, PageClient }

public class XtraTabHitInfo
{
    public XtraTabHitInfo(XtraTabHitTest hitTest, XtraTabPage page)
    {
        this.HitTest = hitTest;
        this.Page = page;
    }

    public XtraTabHitTest HitTest { get; }

    public XtraTabPage Page { get; }
}

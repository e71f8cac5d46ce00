// Stands in for DevExpress: the state a bar link is drawn in.
namespace DevExpress.XtraBars.ViewInfo;

public enum BarLinkState { Normal, Highlighted, Pressed, Disabled }

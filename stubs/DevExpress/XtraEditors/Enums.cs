// Stands in for DevExpress: option enums of DevExpress.XtraEditors.
namespace DevExpress.XtraEditors;

public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }

public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }

public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

public enum FindMode { Default, Always, FindClick }

public enum SplitPanelVisibility { Both, Panel1, Panel2 }

public enum SplitFixedPanel { None, Panel1, Panel2 }

public enum SplitCollapsePanel { None, Panel1, Panel2 }

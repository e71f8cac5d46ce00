// Stands in for DevExpress: the XtraLayout enumerations the forms set.
namespace DevExpress.XtraLayout;

public enum SizeConstraintsType { Default, Custom }

public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }

public enum SplitterItemFixedStyles { None, LeftTop, RightBottom }

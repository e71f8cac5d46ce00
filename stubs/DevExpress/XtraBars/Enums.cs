// Stands in for DevExpress: the XtraBars enumerations the forms set.
using System;

namespace DevExpress.XtraBars;

public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

public enum BarItemPaintStyle { Standard, Caption, CaptionGlyph }

[Flags]
public enum BarLinkUserDefines { None = 0, PaintStyle = 1 }

public enum BarItemLinkAlignment { Default, Left, Right }

public enum BarDockStyle { None, Left, Top, Right, Bottom }

[Flags]
public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, All = 31 }

public enum BarButtonStyle { Default, DropDown, Check }

public enum BarItemEventFireMode { Default, Immediate, Postponed }

public enum CheckBoxVisibility { None, BeforeText, AfterText }

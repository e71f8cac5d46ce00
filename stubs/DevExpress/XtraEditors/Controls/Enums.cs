// Stands in for DevExpress: option enums of DevExpress.XtraEditors.Controls.
namespace DevExpress.XtraEditors.Controls;

public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, OK, Plus, Minus, Redo, Undo, Delete, Search, Clear, DropDown }

public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze, StretchHorizontal, StretchVertical }

public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter, AutoSearch }

public enum ShowDropDown { SingleClick, DoubleClick, Never }

public enum FilterButtonShowMode { Default, Button, SmartTag }

public enum PopupBorderStyles { Default, NoBorder, Simple, Flat, Style3D }

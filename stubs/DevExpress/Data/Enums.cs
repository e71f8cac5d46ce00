// Stands in for DevExpress: data option enums of DevExpress.Data.
namespace DevExpress.Data;

public enum ColumnSortOrder { None, Ascending, Descending }

public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

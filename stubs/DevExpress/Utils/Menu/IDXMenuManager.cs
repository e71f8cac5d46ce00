// Stands in for DevExpress: what gives editors their menus (a bar manager is one).
namespace DevExpress.Utils.Menu;

public interface IDXMenuManager
{
}

// Stands in for DevExpress: the register of skins; it keeps the skin assemblies it is given.
using System.Collections.Generic;
using System.Reflection;

namespace DevExpress.Skins;

public class SkinManager
{
    public static SkinManager Default { get; } = new SkinManager();

    public static bool FormSkinsEnabled { get; private set; }

    public List<Assembly> Assemblies { get; } = new List<Assembly>();

    public static void EnableFormSkins() => FormSkinsEnabled = true;

    public void RegisterAssembly(Assembly assembly) => this.Assemblies.Add(assembly);
}

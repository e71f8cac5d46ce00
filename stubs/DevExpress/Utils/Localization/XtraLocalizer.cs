// Stands in for DevExpress: the base of the localizers that give the controls their texts.
using System;
using System.Collections.Generic;

namespace DevExpress.Utils.Localization;

public abstract class XtraLocalizer<T>
    where T : struct, Enum
{
    private readonly Dictionary<T, string> strings = new Dictionary<T, string>();

    protected XtraLocalizer()
    {
        this.PopulateStringTable();
    }

    public virtual string Language => "English";

    /// <summary>The text of id: a derived localizer overrides it, the base gives the default text.</summary>
    public virtual string GetLocalizedString(T id) => this.strings.TryGetValue(id, out var text) ? text : id.ToString();

    protected void AddString(T id, string text) => this.strings[id] = text;

    protected virtual void PopulateStringTable()
    {
    }
}

// Stands in for DevExpress: the editors that drop down a list or a calendar, and their popup events.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors;

public class CloseUpEventArgs : EventArgs
{
    public CloseUpEventArgs(object value, bool acceptValue)
    {
        this.Value = value;
        this.AcceptValue = acceptValue;
    }

    public object Value { get; set; }

    public bool AcceptValue { get; set; }
}

public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

public abstract class PopupBaseEdit : BaseEdit
{
    public event EventHandler Popup;

    public event CancelEventHandler QueryPopUp;

    public event CancelEventHandler QueryCloseUp;

    public event CloseUpEventHandler CloseUp;

    public event EventHandler Closed;

    public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;

    public bool IsPopupOpen { get; private set; }

    /// <summary>Opens the popup unless QueryPopUp cancels.</summary>
    public void ShowPopup()
    {
        var args = new CancelEventArgs();
        this.QueryPopUp?.Invoke(this, args);
        if (args.Cancel || this.IsPopupOpen)
        {
            return;
        }

        this.IsPopupOpen = true;
        this.OpenPopup();
        this.Popup?.Invoke(this, EventArgs.Empty);
    }

    public void ClosePopup()
    {
        if (this.IsPopupOpen)
        {
            this.ClosePopupCore();
        }
    }

    protected abstract void OpenPopup();

    protected abstract void ClosePopupCore();

    /// <summary>Called by the hosted control when its popup went: raises QueryCloseUp, CloseUp and Closed.</summary>
    protected bool OnPopupClosing(object value)
    {
        var args = new CancelEventArgs();
        this.QueryCloseUp?.Invoke(this, args);
        if (args.Cancel)
        {
            return false;
        }

        this.IsPopupOpen = false;
        var closeUp = new CloseUpEventArgs(value, true);
        this.CloseUp?.Invoke(this, closeUp);
        if (closeUp.AcceptValue)
        {
            this.ChangeEditValue(closeUp.Value, false);
        }

        this.Closed?.Invoke(this, EventArgs.Empty);
        return true;
    }
}

/// <summary>Hosts a WinForms combo box for the list editors.</summary>
public abstract class ComboBoxHostEdit : PopupBaseEdit
{
    protected ComboBoxHostEdit()
    {
        this.ComboBox = new ComboBox { IntegralHeight = false, BindingContext = new BindingContext() };
        this.ComboBox.SelectedIndexChanged += (s, e) =>
        {
            if (!this.IsUpdating && !this.IsPopupOpen)
            {
                this.ChangeEditValue(this.ValueOfIndex(this.ComboBox.SelectedIndex), false);
            }
        };
        this.ComboBox.TextUpdate += (s, e) => this.ChangeEditValue(this.ComboBox.Text, false);
        this.ComboBox.DropDown += (s, e) =>
        {
            if (!this.IsPopupOpen)
            {
                this.ShowPopup();
            }
        };
        this.ComboBox.DropDownClosed += (s, e) =>
        {
            if (!this.IsUpdating && !this.OnPopupClosing(this.ValueOfIndex(this.ComboBox.SelectedIndex)))
            {
                this.BeginInvoke(new Action(() => this.ComboBox.DroppedDown = true));
            }
        };
        this.SetInner(this.ComboBox);
        this.Height = this.ComboBox.PreferredHeight;
    }

    public override string Text
    {
        get => this.ComboBox?.Text ?? string.Empty;
        set => this.ComboBox.Text = value;
    }

    public string SelectedText => this.ComboBox.SelectedText;

    protected ComboBox ComboBox { get; }

    protected abstract object ValueOfIndex(int index);

    protected override void OpenPopup() => this.ComboBox.DroppedDown = true;

    protected override void ClosePopupCore() => this.ComboBox.DroppedDown = false;

    protected override void ApplyProperties()
    {
        if (this.ComboBox == null)
        {
            return;
        }

        var properties = this.Properties;
        this.ComboBox.DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard && !properties.ReadOnly ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
        this.ComboBox.Enabled = properties.Enabled && !properties.ReadOnly;
        this.FillList();
        base.ApplyProperties();
    }

    protected abstract void FillList();
}

/*
 * A phone-number field of a call that adds a validity state and change notifications for binding.
 * Setting Validity raises PropertyChanged for Validity and then calls InvokeChanged, whose
 * override also announces ButtonEnabled so that a bound button re-reads its state.
 */
using System.ComponentModel;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.ToGo
{
  public class NewCallPhoneNumber : NewCallFixDataItem, INotifyPropertyChanged
  {
    private PhoneNumberValidity validity;
    private bool userInputPossible;
    public event PropertyChangedEventHandler PropertyChanged;

    public NewCallPhoneNumber(string phoneNumber, FixFieldDataBaseId fixFieldDataBaseId, PhoneNumberValidity validity)
      : base(fixFieldDataBaseId, phoneNumber)
    {
      Validity = validity;
    }

    public override void InvokeChanged()
    {
      base.InvokeChanged();
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ButtonEnabled"));
    }

    public PhoneNumberValidity Validity
    {
      get
      {
        return validity;
      }
      set
      {
        if (validity == value)
          return;
        validity = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Validity"));
        InvokeChanged();
      }
    }

    /// <summary>
    /// Gives the validity as the int sent in the wrap-up message: UserBlock is always sent as 4,
    /// and every other state as its enum value.
    /// </summary>
    public int ValidityWrapUp
    {
      get
      {
        if (validity == PhoneNumberValidity.UserBlock)
          return 4;
        return (int)validity;
      }
    }

    public bool UserInputPossible
    {
      get
      {
        // Returns false under SystemBlock even when the stored user flag is true.
        return userInputPossible && SystemInputPossible;
      }
      set
      {
        if (userInputPossible == value)
          return;
        userInputPossible = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("UserInputPossible"));
      }
    }

    public bool IsEnabeled
    {
      get
      {
        // A block by either the system or the user counts as disabled, whereas SystemInputPossible
        // excludes only the system block.
        return Validity != PhoneNumberValidity.SystemBlock && Validity != PhoneNumberValidity.UserBlock;
      }
    }

    public bool SystemInputPossible
    {
      get
      {
        return Validity != PhoneNumberValidity.SystemBlock;
      }
    }

    public bool ButtonEnabled
    {
      get
      {
        return Validity != PhoneNumberValidity.SystemBlock && !string.IsNullOrEmpty(NewValue);
      }
    }

    public override void Dispose()
    {
      // Drops all PropertyChanged subscribers before the base cleanup runs.
      PropertyChanged = null;
      base.Dispose();
    }
  }
}

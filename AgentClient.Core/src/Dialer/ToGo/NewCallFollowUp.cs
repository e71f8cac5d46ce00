/*
 * Holds the follow-up scheduling for a call record: a date and time plus flags for personal,
 * appointment, not-before and except-Saturday handling. Each plain setter compares with the
 * current value and raises Changed only on a real change. NotBeforeFlags instead writes both of
 * its flags at once and always raises Changed. DateTime.MinValue marks an unset follow-up, and the
 * string properties render that state as zero-filled placeholders. Equality and hashing cover all
 * six fields, so two instances holding the same values are equal whatever their identity.
 */
using System;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.ToGo
{
  public class NewCallFollowUp : IEquatable<NewCallFollowUp>
  {
    private int toGoId;
    /// <summary>
    /// MinValue means no follow-up has been chosen; Setted and every string property test against
    /// it.
    /// </summary>
    private DateTime dateTimeValue = DateTime.MinValue;
    private bool personally;
    private bool appointment;
    private bool notBefore;
    private bool exceptSaturday;
    private const string FormatDateTimeIso = "yyyy-MM-dd HH:mm:ss";
    private const string FormatDateIso = "yyyy-MM-dd";
    private const string FormatTimeIso = "HH:mm:ss";

    public event EventHandler Changed;

    /// <summary>
    /// Going through the ToGoId setter here raises no event in practice, because nothing can
    /// subscribe to Changed before the constructor finishes.
    /// </summary>
    public NewCallFollowUp(int toGoId)
    {
        ToGoId = toGoId;
    }

    /// <summary>
    /// Writes the fields directly, so this constructor never raises Changed.
    /// </summary>
    public NewCallFollowUp(int toGoId, DateTime dateTimeValue, bool personally, bool appointment, bool notBefore,
        bool exceptSaturday)
    {
      this.toGoId = toGoId;
      this.dateTimeValue = dateTimeValue;
      this.personally = personally;
      this.appointment = appointment;
      this.notBefore = notBefore;
      this.exceptSaturday = exceptSaturday;
    }

    public int ToGoId
    {
      get
      {
        return toGoId;
      }
      // Protected, so outside code can set the id only through a constructor.
      protected set
      {
        if (toGoId == value)
          return;
        toGoId = value;
        InvokeChanged();
      }
    }

    public DateTime DateTimeValue
    {
      get
      {
        return dateTimeValue;
      }
      set
      {
        if (dateTimeValue == value)
          return;
        dateTimeValue = value;
        InvokeChanged();
      }
    }

    public string DateTimeString
    {
      get
      {
        // The placeholder has the same layout as the ISO pattern, so a receiver sees a value of
        // the same width whether or not a follow-up is set.
        return dateTimeValue == DateTime.MinValue ? "0000-00-00 00:00:00" : dateTimeValue.ToString(FormatDateTimeIso);
      }
    }

    public string DateString
    {
      get
      {
        return dateTimeValue == DateTime.MinValue ? "0000-00-00" : dateTimeValue.ToString(FormatDateIso);
      }
    }

    public string DateStringGerman
    {
      get
      {
        // The unset placeholder uses dashes, while a set value is formatted as dd.MM.yyyy with
        // dots.
        return dateTimeValue == DateTime.MinValue ? "00-00-0000" : dateTimeValue.ToString("dd.MM.yyyy");
      }
    }

    public string TimeString
    {
      get
      {
        return dateTimeValue == DateTime.MinValue ? "00:00:00" : dateTimeValue.ToString(FormatTimeIso);
      }
    }

    public string TimeShortString
    {
      get
      {
        return dateTimeValue == DateTime.MinValue ? "00:00" : dateTimeValue.ToString("HH:mm");
      }
    }

    public bool Personally
    {
      get
      {
        return personally;
      }
      set
      {
        if (personally == value)
          return;
        personally = value;
        InvokeChanged();
      }
    }

    public bool Appointment
    {
      get
      {
        return appointment;
      }
      set
      {
        if (appointment == value)
          return;
        appointment = value;
        InvokeChanged();
      }
    }

    public bool NotBefore
    {
      get
      {
        return notBefore;
      }
      set
      {
        if (notBefore == value)
          return;
        notBefore = value;
        InvokeChanged();
      }
    }

    public bool ExceptSaturday
    {
      get
      {
        return exceptSaturday;
      }
      set
      {
        if (exceptSaturday == value)
          return;
        exceptSaturday = value;
        InvokeChanged();
      }
    }

    /// <summary>
    /// Combines NotBefore and ExceptSaturday into one enum. When not-before is off the result is
    /// None, whatever ExceptSaturday holds; otherwise ExceptSaturday chooses between Active and
    /// ActiveExceptSaturday.
    /// </summary>
    public FollowUpNotBeforeFlags NotBeforeFlags
    {
      get
      {
        if (!notBefore)
          return FollowUpNotBeforeFlags.None;
        return exceptSaturday ? FollowUpNotBeforeFlags.ActiveExceptSaturday : FollowUpNotBeforeFlags.Active;
      }
      // Writes the backing fields directly, so only one Changed is raised for both flags. A value
      // outside the three cases leaves the flags untouched but still raises Changed.
      set
      {
        switch (value)
        {
          case FollowUpNotBeforeFlags.None:
            exceptSaturday = notBefore = false;
            break;
          case FollowUpNotBeforeFlags.Active:
            notBefore = true;
            exceptSaturday = false;
            break;
          case FollowUpNotBeforeFlags.ActiveExceptSaturday:
            exceptSaturday = notBefore = true;
            break;
        }
        InvokeChanged();
      }
    }

    private void InvokeChanged()
    {
      if (Changed != null)
        Changed(this, EventArgs.Empty);
    }

    /// <summary>
    /// True once any date other than MinValue is stored; the flags play no part.
    /// </summary>
    public bool Setted
    {
      get
      {
        return dateTimeValue != DateTime.MinValue;
      }
    }

    /// <summary>
    /// Copies all six fields into a new instance. Subscribers to Changed are not carried over,
    /// because the copy starts with no handlers.
    /// </summary>
    public NewCallFollowUp Clone()
    {
      NewCallFollowUp newCallFollowUp = new NewCallFollowUp(toGoId);
      newCallFollowUp.dateTimeValue = dateTimeValue;
      newCallFollowUp.personally = personally;
      newCallFollowUp.appointment = appointment;
      newCallFollowUp.notBefore = notBefore;
      newCallFollowUp.exceptSaturday = exceptSaturday;
      return newCallFollowUp;
    }

    /// <summary>
    /// Null-aware: two nulls are equal, exactly one null is not, and otherwise the field comparison
    /// in Equals decides.
    /// </summary>
    public static bool operator ==(NewCallFollowUp followUp1, NewCallFollowUp followUp2)
    {
      if (ReferenceEquals(followUp1, followUp2))
        return true;
      if (ReferenceEquals(followUp1, null))
        return false;
      return !ReferenceEquals(followUp2, null) && followUp1.Equals(followUp2);
    }

    public static bool operator !=(NewCallFollowUp followUp1, NewCallFollowUp followUp2)
    {
      if (ReferenceEquals(followUp1, followUp2))
        return false;
      if (ReferenceEquals(followUp1, null))
        return true;
      if (ReferenceEquals(followUp2, null))
        return true;
      return !followUp1.Equals(followUp2);
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // obj must have exactly the runtime type NewCallFollowUp, not a subclass, for this overload
      // to compare fields.
      return obj.GetType() == typeof(NewCallFollowUp) && Equals((NewCallFollowUp)obj);
    }

    /// <summary>
    /// All fields including ExceptSaturday are compared; GetHashCode includes the same fields to
    /// stay consistent.
    /// </summary>
    public bool Equals(NewCallFollowUp other)
    {
      if (ReferenceEquals(other, null))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.toGoId == toGoId && other.dateTimeValue.Equals(dateTimeValue) && other.personally.Equals(personally) && other.appointment.Equals(appointment) && other.notBefore.Equals(notBefore) && other.exceptSaturday.Equals(exceptSaturday);
    }

    /// <summary>
    /// Folds the six fields with the multiplier 397 in the same order Equals compares them, so
    /// equal instances hash equally. All six fields are mutable, so an instance changed after it
    /// was added to a hash-based collection gets a different hash.
    /// </summary>
    public override int GetHashCode()
    {
      return (((((toGoId * 397 ^ dateTimeValue.GetHashCode()) * 397 ^ personally.GetHashCode()) * 397 ^ appointment.GetHashCode())) * 397 ^ notBefore.GetHashCode()) * 397 ^ exceptSaturday.GetHashCode();
    }

    public override string ToString()
    {
      return string.Format("ToGoId={0}, Time={1}, Personally={2}, Appointment={3}, NotBefore={4}, ExceptSaturday={5}", toGoId, dateTimeValue, personally, appointment, notBefore, exceptSaturday);
    }
  }
}

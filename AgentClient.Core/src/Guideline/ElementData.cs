/*
 * Describes guideline page elements and the options a choice element offers, all read-only once
 * built apart from the text box formatting properties. ElementData is the abstract base holding
 * id, description, mandatory flag and element type. Its equality and hash use only the id, so two
 * elements with the same id are equal even if their types or texts differ. ElementOption describes
 * one choice with its value, text, tooltip and the id of the page it leads to, and it is also
 * compared by id alone. TextBoxElementData adds length, row count and format settings, and it
 * builds a validator once from the format and pattern.
 */
using System;
using AgentClient.Core.Common;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Guideline
{
  public abstract class ElementData : IEquatable<ElementData>
  {
    private readonly int id;
    private readonly string description;
    private readonly bool isMandatory;
    private readonly PageElementTypes elementType;

    protected ElementData(int id, string description, bool isMandatory, PageElementTypes elementType)
    {
      this.id = id;
      this.elementType = elementType;
      this.isMandatory = isMandatory;
      this.description = description;
    }

    public PageElementTypes ElementType
    {
      get { return elementType; }
    }

    public bool IsMandatory
    {
      get { return isMandatory; }
    }

    public string Description
    {
      get { return description; }
    }

    public int Id
    {
      get { return id; }
    }

    public override string ToString()
    {
      return string.Format("ElementData <{0}> {1} (Id={2}, Mandatory={3})", elementType, description, id, isMandatory);
    }

    public override bool Equals(object obj)
    {
      // Checked first so that a null argument returns false without reaching the cast.
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      // The as cast turns any non-ElementData argument into null, which the typed overload answers
      // with false.
      return Equals(obj as ElementData);
    }

    public bool Equals(ElementData other)
    {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Only ids are compared, so for example an InfoElementData and a TextBoxElementData that
      // both have id 5 are equal.
      return other.id == id;
    }

    public override int GetHashCode()
    {
      // The id itself is the hash, which keeps hashing consistent with the id-only Equals.
      return id;
    }
  }

  public class ElementOption : IEquatable<ElementOption>
  {
    private readonly int id;
    private readonly string value;
    private readonly string text;
    private readonly int nextPageId;

    /// <summary>
    /// The default option has id 0, next page 0 and empty strings; ToolTip stays null.
    /// </summary>
    public ElementOption()
    {
      id = 0;
      nextPageId = 0;
      text = string.Empty;
      value = string.Empty;
    }

    public ElementOption(int id, string value, string text, int nextPageId, string toolTip)
    {
      this.id = id;
      this.nextPageId = nextPageId;
      this.text = text;
      this.value = value;
      ToolTip = toolTip;
    }

    public string Text
    {
      get {return text;}
    }

    public string Value
    {
      get{return value;}
    }
    
    public int Id
    {
      get { return id; }
    }

    public int NextPageId
    {
      get { return nextPageId; }
    }

    public string ToolTip { get; private set; }

    public override string ToString()
    {
      return string.Format("ElementOption {0} (Id={1}, Value={2}, NextPageId={3}", text, id, value, nextPageId);
    }

    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      // Unlike ElementData, this overload demands the exact ElementOption type, so an instance of
      // a subclass never matches through it.
      return obj.GetType() == typeof (ElementOption) && Equals((ElementOption) obj);
    }

    public bool Equals(ElementOption other)
    {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equality uses the id alone, so value, text and next page are ignored.
      return other.id == id;
    }

    public override int GetHashCode()
    {
      return id;
    }
  }

  public class TextBoxElementData : ElementData
  {
    private readonly TextStringFormat format;
    private readonly int maxLength;
    private readonly int visibleRowCount;
    private readonly Validator validator;
    private readonly string customFormatDescription;

    public TextBoxElementData(int id, string description, bool isMandatory, TextStringFormat format, string regularExpressionString, string customFormatDescription, int maxLength, int visibleRowCount)
      : base(id, description, isMandatory, PageElementTypes.TextBox)
    {
      this.format = format;
      this.visibleRowCount = visibleRowCount;
      this.maxLength = maxLength;
      this.customFormatDescription = customFormatDescription;

      // The validator is created once from the format and the regular expression string, and
      // CheckValue reuses it for every check.
      validator = TextStringFormatValidator.Create(format, regularExpressionString);
    }

    public bool CheckValue(string value)
    {
      // Guideline.CheckResult relies on this to reject a text box answer, whether or not the
      // element is mandatory.
      return Validator.CheckValue(value);
    }

    public int VisibleRowCount
    {
      get { return visibleRowCount; }
    }

    public int MaxLength
    {
      get { return maxLength; }
    }

    public Validator Validator
    {
      get { return validator; }
    }

    public string CustomFormatDescription
    {
      get { return customFormatDescription; }
    }

    public TextStringFormat Format
    {
      get { return format; }
    }

    // formatting extensions
    public int BackColor { get; set; }
    public int ForeColor { get; set; }
    
    public bool Bold { get; set; }
    public bool Italic { get; set; }
    public bool Underlined { get; set; }
  }
}

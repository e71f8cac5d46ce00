/// <summary>
/// Declares three empty marker attributes that carry no data or behaviour of their own.
/// </summary>
public class SurpressFieldLog : System.Attribute
{
}

public class ExtendFieldLog : System.Attribute
{
}

public class UnlimitedLogAttribute : System.Attribute
{
}

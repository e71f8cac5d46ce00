/// <summary>
/// Helpers for text output: Limit cuts a long string down and marks the cut, and ToStringOrNull
/// turns a null reference into the fixed text "&lt;NULL&gt;".
/// </summary>
public static class Extensionmethods
{
	private const string oversizeAdd = "[...]";
	private const int maxLogSize = 1024;

	public static string Limit(this string original, int length = maxLogSize)
	{
		string ret = original;
		// With the default length, a 1500-character string becomes its first 1024 characters plus
		// "[...]", 1029 in all. Strings at or under the limit come back unchanged. The original
		// string must not be null.
		if (original.Length > length)
		{
			ret = original.Substring(0, length) + oversizeAdd;
		}

		return ret;
	}

	public static string ToStringOrNull(this object obj)
	{
		string ret = "<NULL>";

		if (obj != null)
		{
			ret = obj.ToString();
		}

		return ret;
	}
}

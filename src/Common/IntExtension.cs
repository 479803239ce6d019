using System.Globalization;

public static class IntExtension
{
	/// <summary>
	/// The number with the group separators of the named culture, e.g. 1,234,567 in en-US.
	/// </summary>
	public static string IntToStringCulture(int i, string cultureString)
	{
		return i.ToString("N0", new CultureInfo(cultureString));
	}
}

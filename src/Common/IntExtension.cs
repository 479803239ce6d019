/*
 * Formats an integer with group separators and no decimals in a named culture, e.g. 1234567 in
 * de-DE gives 1.234.567.
 */
using System.Globalization;

public static class IntExtension
{
	public static string IntToStringCulture(int i, string cultureString)
	{
		return i.ToString("N0", new CultureInfo(cultureString));
	}
}

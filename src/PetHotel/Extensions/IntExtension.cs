/*
 * Formats an int as credits text and defaults the culture to the localized "CultureInfo" entry.
 * The global:: prefix reaches the global-namespace IntExtension, which this same-named class would
 * otherwise hide.
 */
namespace PetHotel.Extensions
{
    public static class IntExtension
    {
        /*****************************************************************************/
        // Public Methods
        /*****************************************************************************/

        public static string ToCredits(this int i, string cultureString = null)
        {
            cultureString = cultureString ?? Localizer.Get("CultureInfo");

            return global::IntExtension.IntToStringCulture(i, cultureString);
        }
    }
}

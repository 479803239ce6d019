/*
 * Returns localized text from a JSON dictionary of keys to texts. The dictionary is loaded from
 * the Resources asset "Localization" on the first call and kept for later calls. A missing key
 * returns the key itself. For example, Get("A.B") gives "A.B" when the key is absent. Arguments
 * are filled in with string.Format.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace PetHotel
{
    public static class Localizer
    {
        private static Dictionary<string, string> texts;

        public static string Get(string key, params object[] args)
        {
            if (texts == null)
            {
                texts = JsonConvert.DeserializeObject<Dictionary<string, string>>(Resources.Load<TextAsset>("Localization").text);
            }

            string text;
            if (!texts.TryGetValue(key, out text))
            {
                text = key;
            }
            // Without arguments the text is not passed to string.Format, so braces in it stay as
            // they are.
            return args != null && args.Length > 0 ? string.Format(text, args) : text;
        }
    }
}

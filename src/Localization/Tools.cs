/*
 * Converts between forms of culture names using the cultures .NET knows. An English name or a
 * three-letter ISO language code becomes a culture Name such as "en-US", and a full Name can be
 * cut to its language part. Lookups take the first match from GetCultures and yield an empty
 * string when none matches.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Localization
{
    public static class Tools
    {
        #region Methods

        /// <summary>
        /// To get the UI culture name like 'en-US'. It's important to transfer the EnglishName like 'English' or 'German'.
        /// </summary>
        public static string ToUICultureName(string language)
        {
            var culture = GetCultureByEnglishName(language);
            if (culture != null)
            {
                return culture.Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the part before the first '-', trimmed: "en-US" gives "en", while "de" comes
        /// back as is; null throws.
        /// </summary>
        public static string Truncate(string ui_culture_name)
        {
            if (ui_culture_name.Contains('-'))
            {
                if (ui_culture_name.Split('-').Count() > 0)
                {
                    return ui_culture_name.Split('-')[0].Trim();
                }
                return ui_culture_name;
            }
            return ui_culture_name;
        }

        /// <summary>
        /// To get the UI culture name like 'en-US'.
        /// </summary>
        /// <param name="iso3_name">ISO3 Name, this means 'deu','eng','fra','kor',..............like this</param>
        public static string Iso3CultureToIso1Name(string iso3_name)
        {
            // Many cultures share one three-letter code ("deu" for de-DE, de-AT, de-CH and
            // others), so the result is whichever GetCultures lists first, and it is the full
            // Name, not just the two-letter code.
            var culture = GetCultureByIso3Name(iso3_name);
            if (culture != null)
            {
                return culture.Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// It's important to transfer the EnglishName like 'English' or 'German'.
        /// </summary>
        private static CultureInfo GetCultureByEnglishName(string englishName)
        {
            return CultureInfo
                .GetCultures(CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures)
                .FirstOrDefault(c => c.EnglishName.Equals(englishName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// It transfer the iso3 name like 'deu','eng','fra','kor' and so on.
        /// </summary>
        private static CultureInfo GetCultureByIso3Name(string iso3_name)
        {
            return CultureInfo
                .GetCultures(CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures)
                .FirstOrDefault(c => c.ThreeLetterISOLanguageName.Equals(iso3_name, StringComparison.InvariantCultureIgnoreCase));
        }
        #endregion
    }
}

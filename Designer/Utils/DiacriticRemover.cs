using System.Globalization;
using System.Text;

namespace Quaretix.Utils
{
    public static class DiacriticRemover
    {
        /// <summary>
        /// The text with the accents taken off its letters ("Žluťoučký" gives "Zlutoucky").
        /// </summary>
        public static string RemoveDiacritic(string text)
        {
            StringBuilder result = new StringBuilder();
            foreach (char c in text.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark) result.Append(c);
            }
            return result.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// The text made into an identifier: ASCII letters, digits, '_' and '-' stay, spaces
        /// become '_', everything else is left out ("Moje schéma 2!" gives "Moje_schma_2"). Gives
        /// an empty string when nothing stays.
        /// </summary>
        public static string NormalizeToStringIdentifier(string text)
        {
            StringBuilder result = new StringBuilder();
            foreach (char c in text.Trim())
            {
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '_' || c == '-')
                {
                    result.Append(c);
                }
                else if (char.IsWhiteSpace(c))
                {
                    result.Append('_');
                }
            }
            return result.ToString();
        }
    }
}

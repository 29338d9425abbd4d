using System;
using System.Globalization;

namespace Quaretix.InShop.Misc.General
{
    /// <summary>
    /// Conversions that the modules share.
    /// </summary>
    public static class StaticFunctions
    {
        /// <summary>
        /// The value of the text in the type, read invariantly. A boolean may be written as XML
        /// writes it ("true", "1") or as .NET does ("True"). Text that is no value of the type
        /// throws FormatException.
        /// </summary>
        public static object ConvertValueFromString(string value, Type type)
        {
            if (type == typeof(bool))
            {
                string text = value.Trim();
                if (text == "1") return true;
                if (text == "0") return false;
                return bool.Parse(text);
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}

using System.Xml;

namespace Quaretix.InShop.Misc.Xml
{
    /// <summary>
    /// Values written as XML writes them (XmlConvert), the same on every machine.
    /// </summary>
    public static class XmlFormatter
    {
        /// <summary>
        /// "true" or "false".
        /// </summary>
        public static string Format(bool value)
        {
            return XmlConvert.ToString(value);
        }
    }
}

using System;

namespace Quaretix.InShop.Designer.Modules.Settings
{
    /// <summary>
    /// Marks a settings page with the id of the agenda tree item that shows it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class TabIDAttribute : Attribute
    {
        public TabIDAttribute(int tabID)
        {
            TabID = tabID;
        }

        public int TabID { get; private set; }
    }
}

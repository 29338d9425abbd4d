/*
 * Declares the contracts that CSS setting editor controls implement. The base component carries a
 * style name, element name, default and current value, a UserControl to display, and save, reset
 * and GUI-refresh calls. Optional interfaces add allowed values, colour options, font-family
 * choices and groups of elements.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
    /// <summary>
    /// Rozhrani pro parsovani cilovych css stranek a tvoreni tzv isoalovanych 
    /// klientu pro nastaveni, ktere maji totozny nazev tridy
    /// </summary>
    public interface ICssSettingsClientComponent
    {
        DesignerInfrastructure Infrastructure { get; set; }
        LayoutModule.ModuleControl ParentWindow { get; set; }

        UserControl Control { get; }

        string StyleName { get; set; }
        string DefaultValue { get; set; }
        string Value { get; set; }
        string ElementName { get; set; }

        void SaveData();
        void SetDefaultValue();
        void UpdateGUI();

        void BeforeControlShow();
    }

    public interface ICssEnumerationSettingComponent
    {
        string[] AllowedValues { get; set; }
    }

    public interface ICssColorSettingComponent
    {
        bool TransparentEnabled { get; set; }
        string FallBackValue { get; }
        bool AutoEnabled { get; set; }
    }

    /// <summary>
    /// Font-family editors expose the current WebFontFamilyList selection and a replaceable
    /// ListWebFontFamilyList of their own fonts, which that type loads from and saves to XML.
    /// </summary>
    public interface ICssFontFamilySettingsClientComponent : ICssSettingsClientComponent
    {
        List<string> FontUrls { get; }
        CssSettingsClientComponents.WebFontFamilyList SelectedFontFamily { get; }
        ListWebFontFamilyList OwnFontFamilies { get; set; }
    }

    /// <summary>
    /// Group editors read and write a value for each extra element named in OtherElements,
    /// alongside their main element.
    /// </summary>
    public interface ICssGroupSettingsClientComponent : ICssSettingsClientComponent
    {
        string[] OtherElements { get; }
        void SetElementValue(string element, string value);
        string GetElementValue(string element);
        void SetElementDefaultValue(string element, string value);
    }
}

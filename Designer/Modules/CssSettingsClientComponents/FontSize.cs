/*
 * Edits one CSS font-size value as a number plus a unit from a fixed list. The Value property
 * turns the two controls into a string such as "12.5pt" and back, using en-US formatting in both
 * directions. While code fills the controls, disableEvents keeps the change handlers from saving.
 * A user edit refreshes the preview through ParentWindow and then asks it to save.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Modules.LayoutModule;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
  [CssElementIdentifier("font-size")]
  public partial class FontSize : UserControl, ICssSettingsClientComponent
  {
    #region CssDisplay Members
    /// <summary>
    /// True while code, not the user, changes the controls; the handlers and ShowPreview return
    /// early while it is set.
    /// </summary>
    private bool disableEvents = false;
    #endregion

    #region CssElement Members
    private DesignerInfrastructure infrastructure;
    private ModuleControl parentWindow;
    private string styleName;
    private string defaultValue;
    private string elementName;

    public FontSize()
    {
      InitializeComponent();
    }

    public System.Windows.Forms.UserControl Control
    {
      get
      {
        return this;
      }
    }

    public DesignerInfrastructure Infrastructure
    {
      get
      {
        return infrastructure;
      }
      set
      {
        infrastructure = value;
      }
    }

    public ModuleControl ParentWindow
    {
      get
      {
        return parentWindow;
      }
      set
      {
        parentWindow = value;
      }
    }

    public string StyleName
    {
      get
      {
        return styleName;
      }
      set
      {
        styleName = value;
      }
    }

    public string ElementName
    {
      get
      {
        return elementName;
      }
      set
      {
        elementName = value;
      }
    }

    public string DefaultValue
    {
      get
      {
        return defaultValue;
      }
      set
      {
        defaultValue = value;
      }
    }

    public void SaveData()
    {
      if (parentWindow != null)
        parentWindow.SaveCssValue();
    }

    public string Value
    {
      get
      {
        // Example: a size of 12.5 with "pt" selected gives "12.5pt", with a dot even when the
        // current culture uses a decimal comma.
        return ceSize.Value.ToString(CultureInfo.GetCultureInfo("en-US")) + cbUnits.SelectedItem.ToString();
      }
      set
      {
        // Set first so that assigning the number and unit below does not fire a save through the
        // change handlers.
        disableEvents = true;
        string number = string.Empty;
        string units = string.Empty;
        // Sorts the text one character at a time: digits and dots build the number and everything
        // else builds the unit. For example, "1.5 em" becomes "1.5" and, after trimming, "em".
        for (int i = 0; i <= value.Length - 1; i++)
          if (".0123456789".IndexOf(value[i]) > -1)
            number += value[i];
          else
            units += value[i];
        number = number.Trim();
        units = units.Trim().ToLower();

        double valueNum;
        // A number part that does not parse, such as an empty one, becomes a size of 0.
        if (!double.TryParse(number, NumberStyles.Float, CultureInfo.GetCultureInfo("en-US"), out valueNum))
          valueNum = 0;

        ceSize.Value = valueNum;
        cbUnits.SelectedItem = units;

        disableEvents = false;

        // Runs after the flag is cleared, so the loaded value is previewed exactly once.
        ShowPreview();
      }
    }

    public void UpdateGUI()
    {
      disableEvents = true;
      lblSize.Text = infrastructure.LanguageManager.GetString(1494);

      // Preselects points as the unit; because events are disabled, nothing is saved here.
      cbUnits.SelectedItem = "pt";
      disableEvents = false;
    }

    public void BeforeControlShow()
    {
    }

    public void SetDefaultValue()
    {
      Value = defaultValue;
    }
    #endregion

    private void ShowPreview()
    {
      if (disableEvents)
        return;
      // Needs ParentWindow and Infrastructure to be set, since both are dereferenced here.
      parentWindow.ShowPreview(HTMLPreviewCodeGenerator.GenerateCode("font-size: " + Value, infrastructure.LanguageManager.GetString(1495)));
    }

    private void cbUnits_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (disableEvents)
        return;
      ShowPreview();
      SaveData();
    }

    private void ceSize_OnValueChanged(object sender, EventArgs e)
    {
      if (disableEvents)
        return;
      ShowPreview();
      SaveData();
    }
  }
}

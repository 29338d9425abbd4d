/*
 * A WinForms control that edits a CSS width as a number box plus a unit dropdown and exposes the
 * pair as a single string such as "12.5px". The Value setter splits an incoming string into a
 * number and a unit, and the getter joins them back. A counter lock keeps change handlers from
 * reacting while the code fills the controls itself. When the user edits, the handlers refresh the
 * parent window's preview and then ask it to save.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Modules.LayoutModule;
using System.Globalization;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
  [CssElementIdentifier("width")]
  public partial class Width : UserControl, ICssSettingsClientComponent
  {
    /// <summary>
    /// Counter rather than flag, so nested lock/unlock pairs only release events once every lock is
    /// undone.
    /// </summary>
    private void lockEvents()
    {
      eventsLock++;
    }

    private void unlockEvents()
    {
      // Guarded so an extra unlock cannot push the counter below zero.
      if (eventsLock > 0) eventsLock--;
    }

    private bool eventsLocked()
    {
      return eventsLock > 0;
    }

    private int eventsLock = 0;

    #region Promenne

    private DesignerInfrastructure infrastructure;
    private ModuleControl parentWindow;
    private string styleName;
    private string defaultValue;
    private string elementName;

#endregion

    public Width()
    {
      InitializeComponent();
    }

    #region Implementace rozhrani ICssSettingsClientComponent

    public UserControl Control
    {
      get { return this; }
    }

    public DesignerInfrastructure Infrastructure
    {
      get { return infrastructure; }
      set
      {
        infrastructure = value;
      }
    }

    public ModuleControl ParentWindow
    {
      get { return parentWindow; }
      set { parentWindow = value; }
    }

    public string StyleName
    {
      get { return styleName; }
      set { styleName = value; }
    }

    public string ElementName
    {
      get { return elementName; }
      set { elementName = value; }
    }

    public string DefaultValue
    {
      get { return defaultValue; }
      set { defaultValue = value; }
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
        // No number entered means the width is reported as an empty string.
        if (ceValue.IsNull()) return ""; // spatne nacten vstup, nebo nedefinovano
        if (cbUnits.SelectedItem!=null)
        {
          // The en-US culture keeps the decimal separator a dot whatever the user's locale, e.g.
          // 12.5 with "px" gives "12.5px".
          return ceValue.Value.ToString(CultureInfo.GetCultureInfo("en-US"))+cbUnits.SelectedItem.ToString();
        }
        else
        {
          if (cbUnits.SelectedItem == null)
            Quaretix.InShop.Designer.Codebooks.ProtocolSender.Instance.LogEvent("cbUnits.SelectedItem == null !!! > 26889320-b683-11df-8d81-0800200c9a66", Infrastructure);
          return string.Empty;
        }
      }
      set
      {
        lockEvents();
        try
        {
          string valueNum = string.Empty;
          string units = string.Empty;

          // Every digit or dot goes to the number and every other character to the unit, e.g.
          // "12.5px" gives "12.5" and "px", and "auto" gives an empty number and "auto".
          for (int i = 0; i <= value.Length - 1; i++)
          {
            if (
              ".0123456789".IndexOf(value[i]) > -1
              )
              valueNum += value[i];
            else
              units += value[i];
          }
          valueNum = valueNum.Trim();
          units = units.Trim().ToLower();
          if (string.IsNullOrEmpty(valueNum))
          {
            // int.MinValue marks "no value"; the change handler also skips syncing on it.
            ceValue.Value = int.MinValue;
          }
          else
          {
            double valueParsed=0d;
            // A number that does not parse, such as "1.2.3", becomes 0.
            if (!double.TryParse(valueNum, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.GetCultureInfo("en-US"), out valueParsed))
              valueParsed = 0d;

            ceValue.Value = valueParsed;
          }

          cbUnits.SelectedItem = units;
        }
        finally
        {
          unlockEvents();
        }
        // Called after unlocking because ShowPreview returns early while events are locked.
        this.ShowPreview();
      }
    }

    public void UpdateGUI()
    {
      lockEvents();
      try
      {
        lblInfo.Text = infrastructure.LanguageManager.GetString(1503);
      }
      finally
      {
        unlockEvents();
      }
    }

    public void BeforeControlShow()
    {
      // neni treba
    }

    public void SetDefaultValue()
    {
      this.Value = defaultValue;
    }

    #endregion

    private void ShowPreview()
    {
      if (eventsLocked()) return;
      string currentValue = Value;
      // The same width string is passed for both arguments.
      parentWindow.ShowPreview(HTMLPreviewCodeGenerator.GenerateCodeForWidth(currentValue, currentValue));
    }

    #region ovladaci prvky

    private void ceValue_OnValueChanged(object sender, EventArgs e)
    {
      if (eventsLocked()) return;

      // This handler is wired to both OnValueChanged and TextChanged of ceValue.
      if (sender is GUI.Components.CurrencyEdit)
      {
        GUI.Components.CurrencyEdit cc = sender as GUI.Components.CurrencyEdit;
        // Locked so that assigning cc.Value does not re-enter this handler.
        lockEvents();
        try
        {
          try
          {
            // Copies the editor's current value into Value unless it is the int.MinValue "empty"
            // marker; any exception here is swallowed.
            if (cc.Value != cc.CurrentValue && cc.CurrentValue != int.MinValue) cc.Value = cc.CurrentValue;
          }
          catch
          { }
        }
        finally
        {
          unlockEvents();
        }
      }
      ShowPreview();
      // Preview is refreshed before the parent window is asked to save.
      SaveData();
    }

    private void cbUnits_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (eventsLocked()) return;
      ShowPreview();
      SaveData();
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private System.ComponentModel.IContainer components = null;
  }
}

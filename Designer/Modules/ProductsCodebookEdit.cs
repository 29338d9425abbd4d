/*
 * Reacts to change notifications for a product being edited: when a VAT rate, property or property
 * text value it references is reported modified, the matching loaded object is refreshed and the
 * GUI is redrawn once. Warnings from the two description editors are turned into localized text
 * and shown on a shared warning panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.GUI.Components;
using Quaretix.InShop.Modules;

namespace Quaretix.InShop.Designer.Modules {
  public partial class ProductsCodebookEdit : UserControl, IMasterEditControl, IChangesListener {

    /// <summary>
    /// Only items in the STModified state count, and their type name is compared in lower case. The
    /// list is emptied at the end, so the caller's items are consumed even when nothing matched.
    /// </summary>
    void IChangesListener.ApplyChanges(List<ChangeItem> items) {
      bool isDataChanged = false;

      foreach (ChangeItem item in items) {
        if (item.ActionState == EnumSaveState.STModified) {
          switch (item.Type.Name.ToLower()) {
            case "vatrate":
              // Refreshes only when the changed VAT rate is the one this product points to.
              if (ActualItemObject.IDVATRate == item.Key) {
                ActualItemObject.VATRate.Refresh();
                isDataChanged = true;
              }
              break;
            case "property":
              // The counter is declared once and reused by the text-value case below, since both
              // cases share one switch scope.
              int i;
              // Each of the three collections is searched on its own, and each stops at its first
              // match. A single property change can therefore refresh up to three entries.
              for (i = 0; i < ActualItemObject.ProductPropertyRefinements.Count; i++) {
                if (ActualItemObject.ProductPropertyRefinements[i].IDProperty == item.Key) {
                  ActualItemObject.ProductPropertyRefinements[i].Property.Refresh();
                  isDataChanged = true;
                  break;
                }
              }

              for (i = 0; i < ActualItemObject.SelectableProps.Count; i++) {
                if (ActualItemObject.SelectableProps[i].IDProperty == item.Key) {
                  ActualItemObject.SelectableProps[i].Property.Refresh();
                  isDataChanged = true;
                  break;
                }
              }

              for (i = 0; i < ActualItemObject.ProductParameters.Count; i++) {
                if (ActualItemObject.ProductParameters[i].IDProperty == item.Key) {
                  ActualItemObject.ProductParameters[i].Property.Refresh();
                  isDataChanged = true;
                  break;
                }
              }
              break;
            case "propertytextvalue":
              for (i = 0; i < ActualItemObject.ProductParameters.Count; i++) {
                // Text values are found through their owning property (ParentID). The inner break
                // leaves only the inner loop, so every parameter with that property is still
                // checked.
                if (ActualItemObject.ProductParameters[i].IDProperty == item.ParentID) {
                  for (int j = 0; j < ActualItemObject.ProductParameters[i].ProductPropertyTextValueRefinements.Count; j++) {
                    ProductPropertyTextValueRefinement checkedItem = ActualItemObject.ProductParameters[i].ProductPropertyTextValueRefinements[j];
                    if (checkedItem.IDPropertyTextValue == item.Key) {
                      checkedItem.Refresh();

                      isDataChanged = true;
                      break;
                    }
                  }
                }
              }
              break;
          }
        }
      }
      // UpdateGUIData runs once after the whole batch, not once per item.
      if (isDataChanged)
        UpdateGUIData();
      items.Clear();
    }

    private void tsRelations_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {

    }

    private string getText(string key) {
      // Builds the resource key from a prefix, so "DescriptionWarning.WARNING" is looked up as
      // "ProductsCodebookEdit.DescriptionWarning.WARNING".
      return InstanceInfo.Infrastructure.LanguageManager.GetString("ProductsCodebookEdit." + key);
    }

    private void weDescription_OnWarning(object sender, WYSIWYGEditor.WarningEventArgs e) {
      // The enum value's name becomes part of the resource key. Any value other than
      // STRONG_WARNING is shown as a plain warning.
      string warning = getText("DescriptionWarning." + e.warning.ToString());
      switch (e.warning) {
        case WYSIWYGEditor.WarningEnum.STRONG_WARNING:
          descWarningPanel.AddStrongWarning(warning);
          break;
        case WYSIWYGEditor.WarningEnum.WARNING:
        default:
          descWarningPanel.AddWarning(warning);
          break;
      }
    }

    private void weEnhancedDescription_OnWarning(object sender, WYSIWYGEditor.WarningEventArgs e) {
      // Writes to the same panel as the plain description, but uses its own
      // "EnhDescriptionWarning." key prefix.
      string warning = getText("EnhDescriptionWarning." + e.warning.ToString());
      switch (e.warning) {
        case WYSIWYGEditor.WarningEnum.STRONG_WARNING:
          descWarningPanel.AddStrongWarning(warning);
          break;
        case WYSIWYGEditor.WarningEnum.WARNING:
        default:
          descWarningPanel.AddWarning(warning);
          break;
      }
    }

    protected override void Dispose(bool disposing) {
      // Releases designer-created components only on explicit disposal, not during finalization.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}

using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.GUI.Components;
using Quaretix.InShop.Designer.GUI.Dialogs;
using Quaretix.InShop.Designer.Modules.Properties;
using Quaretix.InShop.Designer.WaitForm;
using Quaretix.InShop.LayoutModule;

namespace Quaretix.InShop.Designer.Modules
{
  /// <summary>
  /// Lists the skin usage conditions of one profile and skin in a grid, and opens
  /// SkinUsageConditionCodebookEdit inside a MasterEditForm to edit them. PrepareData makes Profile
  /// and Skin the active ones in the business core and loads the conditions. Both AddItem and
  /// CheckRestrictions compare the number of conditions with the "skinconditions_count" licence
  /// limit unless the installation is a demo. DeleteItem removes the selected rows through the
  /// profile and saves it. The cell callbacks fill in the column texts and mark the default
  /// condition with its own icon and colour.
  /// </summary>
  public class SkinUsageConditionCodebook : BaseCodebook
  {
    /// <summary>
    /// Created anew with Activator for each edit form.
    /// </summary>
    Type CLIENT_USER_CONTROL_TYPE = typeof(SkinUsageConditionCodebookEdit);
    Profile profile;
    Skin skin;
    Quaretix.InShop.LayoutModule.LayoutModule layoutModule;

    public Profile Profile
    {
      get { return profile; }
      set { profile = value; }
    }

    public Skin Skin
    {
      get { return skin; }
      set { skin = value; }
    }

    public Quaretix.InShop.LayoutModule.LayoutModule LayoutModule
    {
      get { return layoutModule; }
      set { layoutModule = value; }
    }

    public override string ModalWindowCaption
    {
      get
      {
        if (Infrastructure != null)
          return Infrastructure.LanguageManager.GetString(1112);
        else
          return string.Empty;
      }
    }

    public override MasterEditForm GetMasterEditFormForEdit(EditorModes editorMode, int index)
    {
      if (editorMode == EditorModes.Edit)
      {
        // Edit mode reuses a form already open for the same primary key. It restores and focuses
        // that form and returns null instead of building a second one.
        MasterEditForm form = GetOpenedMasterForm(DataCollection[index].PrimaryKey);
        if (form != null)
        {
          if (form.WindowState == FormWindowState.Minimized)
            form.WindowState = FormWindowState.Normal;
          form.Activate();
          return null;
        }
      }
        
      MasterEditForm frm = new MasterEditForm(this.GetType().Name, Infrastructure, Infrastructure.InterModuleMethodInvoker, editorMode);
      frm.Codebook = this;
      frm.DataCollection = DataCollection;
      // A new record has no index in the collection, so Index is left unset.
      if (editorMode != EditorModes.New)
        frm.Index = index;
      frm.ClientUserControl = (UserControl)Activator.CreateInstance(CLIENT_USER_CONTROL_TYPE);
      return frm;
    }

    /// <summary>
    /// All synchronisation switches are off; only SyncType is given a value.
    /// </summary>
    protected override void SetSyncStructure()
    {
      syncStructure.DownloadAll = false;
      syncStructure.UploadAll = false;
      syncStructure.UploadChanges = false;
      syncStructure.DownloadChanges = false;
      syncStructure.SyncEnabled = false;
      syncStructure.SyncType = "CATALOGUE";
    }

    public override void AddItem()
    {
      try
      {
        MSRestrictions.Instance.TryLoadData();

        // Demo mode adds without any limit.
        if (MSRestrictions.Instance.IsDemo)
        {
          base.AddItem();
        }
        else 
        {
          if (MSRestrictions.Instance.Loaded && MSRestrictions.Instance.RestrictionProxyList != null)
          {
            // Only the first "skinconditions_count" entry counts. If that entry is missing or the
            // restrictions are not loaded, nothing is added and no message is shown.
            foreach (MSRestrictionProxy restrProxy in MSRestrictions.Instance.RestrictionProxyList)
            {
              if (restrProxy.Key == "skinconditions_count")
              {
                if (DataCollection != null)
                {
                  // Adding is allowed strictly below the limit. With a limit of 5, a count of 4
                  // adds an item and a count of 5 shows the licence message.
                  if (DataCollection.Count < (int)restrProxy.Value)
                  {
                    base.AddItem();
                  }
                  else
                  {
                    StandardHTMLDialog.Show(Infrastructure.LanguageManager.GetString(0), string.Format(Infrastructure.LanguageManager.GetString(3792), Infrastructure.LanguageManager.GetString(3793), DataCollection.Count, restrProxy.Value, MSRestrictions.Instance.Licence, restrProxy.Licence), MessageBoxButtons.OK, MessageBoxIcon.Information);
                  }
                }
                break;
              }
            }            
          }
        }
      }
      catch (Exception ex)
      {
        // Errors are logged and not rethrown.
        ProtocolSender.Instance.LogException(ex, Infrastructure);
      }
    }

    public override void DeleteItem()
    {
      DeleteItem(Infrastructure.LanguageManager.GetString(2322));
    }

    public override void DeleteItem(string message)
    {
      if (StandardHTMLDialog.Show(Infrastructure.LanguageManager.GetString(70), message, MessageBoxButtons.YesNo, MessageBoxIcon.Question, Infrastructure.LanguageManager) == DialogResult.Yes)
      {
        Cursor.Current = Cursors.WaitCursor;
        WaitFormHelper progressForm = new WaitFormHelper(Infrastructure, false);
        try
        {
          // This is the active profile that PrepareData set from the Profile property, so the save
          // below applies to the same object.
          Profile profile = Infrastructure.BusinessCore.ActiveProfile as Profile;
          progressForm.SetInfoLabel(Infrastructure.LanguageManager.GetString(526));
          progressForm.SetProgressBarMaxValue(DataGrid.SelectedRows.Count);
          progressForm.Show();
          // Rows are mapped to items by grid index. The collection is rebuilt only after the loop,
          // so every index stays valid during it.
          for (int i = 0; i <= DataGrid.SelectedRows.Count - 1; i++)
          {
            BaseBusinessObject skinUsageConditions = DataCollection[DataGrid.SelectedRows[i].Index];
            // Rows that fail CanDeleteItem are skipped, but the progress bar still advances for
            // them.
            if (CanDeleteItem(skinUsageConditions))
            {
              DeletingItem(skinUsageConditions);
              profile.DeleteSkinUsageCondition(skinUsageConditions as SkinUsageCondition);

              // Nalezení a zavření formuláře pro prohlížení a editaci smazaného objektu
              MasterEditForm form = GetOpenedMasterForm(skinUsageConditions.PrimaryKey);
              if (form != null)
                form.ForceClose();
            }
            progressForm.SetProgressBarValue(i + 1);
          }
          ((BaseBusinessObject)Profile).Save();
          DataCollection.BasicCollection.Refresh();
          progressForm.SetInfoLabel(Infrastructure.LanguageManager.GetString(527));
          // Rebuilds DataCollection from the profile, which by now no longer holds the deleted
          // conditions.
          PrepareData();
          DataGrid.Refresh();
        }
        finally
        {
          Cursor.Current = Cursors.Default;
          progressForm.Dispose();
        }
        // Raised only when the user confirmed and the try block finished without an exception.
        OnItemDeleted();
      }
    }

    public override void PrepareGUI()
    {
      base.PrepareGUI();

      HeaderText = Infrastructure.LanguageManager.GetString(1111);
      // The order sets the image indexes: 0 for normal conditions and 1 for the default one, as
      // used in PaintCellBitmap.
      ImageList.Images.Add(Resources.kostka);
      ImageList.Images.Add(Resources.kostka_red);
    }

    public override void PrepareData()
    {
      try
      {
        // Needs both a skin and a profile; otherwise the grid has no collection.
        if ((skin != null) && (profile != null))
        {
          Infrastructure.BusinessCore.ActiveProfile = profile;
          Infrastructure.BusinessCore.ActiveSkin = skin;
          DataGrid.Rows.Clear();
          // Sorted view over the profile's selected skin usage conditions.
          DataCollection = new SortedCollection(profile.SelectedSkinUsageConditions);

          CheckRestrictions();
        }
        else
          DataCollection = null;
      }
      catch (Exception e)
      {
        ProtocolSender.Instance.LogException(e, Infrastructure);
      }
    }

    /// <summary>
    /// Only warns when the loaded count is above the licence limit; nothing is removed. Reaching
    /// the limit exactly gives no warning here, while AddItem already refuses at that count.
    /// </summary>
    private void CheckRestrictions()
    {
        try
        {
            MSRestrictions.Instance.TryLoadData();

            if (MSRestrictions.Instance.IsDemo)
            {
            }
            else
            {
                if (MSRestrictions.Instance.Loaded && MSRestrictions.Instance.RestrictionProxyList != null)
                {
                    foreach (MSRestrictionProxy restrProxy in MSRestrictions.Instance.RestrictionProxyList)
                    {
                        if (restrProxy.Key == "skinconditions_count")
                        {
                            int collectionCount = DataCollection.Count;
                            int maxCount = (int)restrProxy.Value;
                            if (collectionCount > maxCount)
                            {
                                StandardHTMLDialog.Show
                                    (Infrastructure.LanguageManager.GetString(0),
                                        string.Format(Infrastructure.LanguageManager.GetString(3792),
                                        Infrastructure.LanguageManager.GetString(3795),
                                        collectionCount,
                                        maxCount,
                                        MSRestrictions.Instance.Licence,
                                        restrProxy.Licence),
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            break;  //jsme jiz nalezli pozadovany radek v enumeraci
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            ProtocolSender.Instance.LogException(e, Infrastructure);
        }
    }

    protected override void PaintCellBitmap(object sender, PaintCellBitmapEventArgs e)
    {
      base.PaintCellBitmap(sender, e);
      
      // Only rows inside the collection are painted; a negative index is not a data row.
      if ((e.GridViewCellPaintingEventArgs.RowIndex < DataCollection.Count) && (e.GridViewCellPaintingEventArgs.RowIndex > -1))
      {
        if (((SkinUsageCondition)GetItemFromCollection(e.GridViewCellPaintingEventArgs.RowIndex)).IsDefault)
        {
          // The icon goes only in the column shown first. The pink background is applied to every
          // cell of the default row.
          if (DataGrid.GridDefinition.Columns[e.GridViewCellPaintingEventArgs.ColumnIndex].DisplayIndex == 0)
            e.ImageIndex = 1;

          e.GridViewCellPaintingEventArgs.CellStyle.BackColor = Color.FromArgb(255, 220, 220);
        }
        else
        {
          if (DataGrid.GridDefinition.Columns[e.GridViewCellPaintingEventArgs.ColumnIndex].DisplayIndex == 0)
            e.ImageIndex = 0;
        }
      }
    }

    protected override void CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
    {
      try
      {
        // Fills cells on request: each column is chosen by its name, and the default condition
        // shows fixed localized texts.
        SkinUsageCondition skinUsageCondition = (SkinUsageCondition)GetItemFromCollection(e.RowIndex);
        if (DataGrid.GridDefinition.Columns[e.ColumnIndex].Name == "level")
        {
          if (skinUsageCondition.IsDefault)
            e.Value = Infrastructure.LanguageManager.GetString(1117);
          else if (skinUsageCondition.Level == null)
            e.Value = string.Empty;
          else if (skinUsageCondition.Level.SelectedLevelLangAttrs != null)
            e.Value = skinUsageCondition.Level.SelectedLevelLangAttrs.Name;
          else
            e.Value = skinUsageCondition.Level.ISObject.TextID;
        }
        else if (DataGrid.GridDefinition.Columns[e.ColumnIndex].Name == "manufacturer")
        {
          if (skinUsageCondition.IsDefault)
            e.Value = Infrastructure.LanguageManager.GetString(1118);
          else if (skinUsageCondition.Manufacturer == null)
            e.Value = string.Empty;
          else
            e.Value = skinUsageCondition.Manufacturer.Name;
        }
        else if (DataGrid.GridDefinition.Columns[e.ColumnIndex].Name == "language")
        {
          if (skinUsageCondition.IsDefault)
            e.Value = Infrastructure.LanguageManager.GetString(1119);
          else if (skinUsageCondition.Language == null)
            e.Value = string.Empty;
          else
            e.Value = skinUsageCondition.Language.Name;
        }

        // The leading spaces push the text to the right in the column where PaintCellBitmap draws
        // the icon.
        if (DataGrid.GridDefinition.Columns[e.ColumnIndex].DisplayIndex == 0)
        {
          e.Value = "       " + e.Value;
        }
      }
      catch (Exception)
      {
        // Any failure, such as a row outside the collection, leaves the cell empty.
        e.Value = string.Empty;
      }
    }
  }
}

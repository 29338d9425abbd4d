/*
 * Handles the image and CSS parts of the layout module editor: replacing, removing and resizing
 * the image bound to the selected list entry, and switching schema and layout, which reloads and
 * re-parses the CSS shown in the level tree. Image edits go through the list holder's
 * ImageIdentifier and the SQL file system: a new SQLFile is created, the previous image is deleted
 * only when it is not built in and no other identifier uses it, the identifier's image is saved,
 * and ApplyChanges then commits the file system. When the current schema cannot be edited and the
 * identifier's Priority is not 1, the schema is cloned first and the list selection is found
 * again, so the edit lands on the copy. The selected layout is held in btnPosLayout.Tag; SetLayout
 * picks the parser for that layout and either loads CSS from the database or re-parses the cached
 * parser, filling the level tree and the font options.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;
using System.IO;

namespace Quaretix.InShop.Designer.Modules.LayoutModule
{
    public partial class ModuleControl : System.Windows.Forms.UserControl
    {
        #region ImageSelectResult

        /// <summary>
        /// Lets the user pick a new image for the selected identifier and stores it. The choice can
        /// be a file, a URL or an existing image number. lbImages must have a selected item,
        /// because the holder is cast directly from it.
        /// </summary>
        private void btnChangeImage_Click(object sender, EventArgs e)
        {
            ImageListBoxImageHolder holder = (ImageListBoxImageHolder)lbImages.SelectedItem;

            bool originalClonned = false;

            // The clone happens before any change. Identifiers with Priority 1 are edited in
            // place, without cloning.
            if (!CanEditActualSchema() && holder.ImageIdentifier.Priority != 1) //priorita 1 => IsIdenticalTo, nelze cachovat
            {
                this.DoCloneActualSchema();
                originalClonned = true;
            }

            // After a clone, CanEditActualSchema is checked again. If it is still false and the
            // priority is not 1, nothing is changed and only the list is repainted.
            if (CanEditActualSchema() || holder.ImageIdentifier.Priority == 1)
            {
                if (originalClonned)
                {
                    // The clone replaces the list entries, so the old holder no longer belongs to
                    // the editable schema. The matching entry is found again and the holder is
                    // re-read from it; on -1 the old holder is kept.
                    int i = this.FindImageIdentifier(holder.ImageIdentifier);
                    if (i > -1)
                    {
                        lbImages.SelectedIndex = i;
                        holder = (ImageListBoxImageHolder)lbImages.SelectedItem;
                    }
                }

                string FileName;
                bool IsURL;
                Quaretix.InShop.Designer.ImageSelector.ImageSelectorReturnType returnType;
                // SelectImage returns false when the user cancels, and then nothing below runs.
                // For a file or URL, FileName holds a path or address; in the remaining case it
                // holds the number of an existing image.
                if (Quaretix.InShop.Designer.ImageSelector.ImageSelector.SelectImage(InstanceInfo.Infrastructure, out FileName, out IsURL, out returnType, true))
                {
                    if (returnType == Quaretix.InShop.Designer.ImageSelector.ImageSelectorReturnType.srtFile)
                    {
                        // File branch: a new schema-image record is created, and a thumbnail is
                        // built from the file into a memory stream. If thumbnail creation fails,
                        // the record gets no thumbnail, but w and h are still taken from the
                        // call's out values.
                        Quaretix.InShop.Designer.SQLFS.SQLFile file = sqlFileSystem.CreateFile(Quaretix.InShop.Designer.SQLFS.SQLLevels.SchemaImage, 0);

                        int w, h, s;
                        using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                        {
                            if (Quaretix.InShop.Designer.ImageSelector.ImageProcessor.CreateThumbnailFromFile(FileName, ms, InstanceInfo.Infrastructure, out w, out h, out s))
                                file.AssignThumbnailFromStream(ms);
                        }

                        // The chosen path is split into name, extension and directory. For example
                        // C:\img\logo.png gives "logo", ".png" and "C:\img", and the image Path
                        // set below becomes "logo.png".
                        file.OriginalFileName = System.IO.Path.GetFileNameWithoutExtension(FileName);
                        file.OriginalExtension = System.IO.Path.GetExtension(FileName);
                        file.OriginalPath = System.IO.Path.GetDirectoryName(FileName);
                        sqlFileSystem.SetFileDescription(file, file.OriginalExtension);
                        file.DataAssigned = true;
                        file.AssignDataFromFile(FileName);
                        file.DataWidth = w;
                        file.DataHeight = h;
                        file.ImageType = (int)Quaretix.InShop.LayoutModule.ImageType.Image;

                        // Runs before CreateImage so that it still sees the image previously
                        // assigned to the identifier.
                        this.CheckAndDeleteSelectedImage(holder);

                        holder.ImageIdentifier.CreateImage();
                        holder.ImageIdentifier.SelectedImage.Guid = file.ID.ToString();
                        holder.ImageIdentifier.SelectedImage.Path = file.OriginalFileName + file.OriginalExtension;
                        // An image with no schema takes the schema chosen in cbSchemata.
                        if (holder.ImageIdentifier.SelectedImage.Schema == null) holder.ImageIdentifier.SelectedImage.Schema = (Quaretix.InShop.LayoutModule.Schema)cbSchemata.SelectedItem;
                        holder.ImageIdentifier.SelectedImage.Save();
                        holder.SqlFile = file;
                        // Commits the file system changes (the new file and any deletion) after
                        // the image record has been saved.
                        sqlFileSystem.ApplyChanges();

                        this.ShowSelectedImage();
                        // Only this file branch passes the new name to the CSS parser. The URL and
                        // existing-image branches do not call schemaImageChanged.
                        this.schemaImageChanged(holder.ImageIdentifier, file.OriginalFileName + file.OriginalExtension);
                    }
                    else if (returnType == Quaretix.InShop.Designer.ImageSelector.ImageSelectorReturnType.srtURL)
                    {
                        using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                        {
                            bool useFile = false;
                            // With a URL return type but IsURL false, no thumbnail is fetched and
                            // the value goes straight to the useFile block.
                            if (IsURL)
                            {
                                int w, h, s;
                                // Result codes handled here: 0 means the thumbnail and the
                                // dimensions were obtained, 1 and 2 show dialogs, and for any
                                // other value nothing is stored. Only the 0 case records width,
                                // height, size and thumbnail.
                                int ret = Quaretix.InShop.Designer.ImageSelector.ImageProcessor.CreateThumbnailFromURL(FileName, ms, InstanceInfo.Infrastructure, out w, out h, out s);
                                if (ret == 0)
                                {
                                    Quaretix.InShop.Designer.SQLFS.SQLFile newFile = sqlFileSystem.CreateFile(Quaretix.InShop.Designer.SQLFS.SQLLevels.SchemaImage, 0);
                                    newFile.OriginalFileName = FileName;
                                    newFile.OriginalExtension = ".url";

                                    newFile.DataAssigned = true;

                                    newFile.DataWidth = w;
                                    newFile.DataHeight = h;
                                    newFile.Size = s;

                                    sqlFileSystem.SetFileDescription(newFile, newFile.OriginalExtension);
                                    newFile.ImageType = (int)Quaretix.InShop.LayoutModule.ImageType.URLImage;//url

                                    newFile.AssignThumbnailFromStream(ms);

                                    this.CheckAndDeleteSelectedImage(holder);

                                    holder.ImageIdentifier.CreateImage();
                                    holder.ImageIdentifier.SelectedImage.Guid = newFile.ID.ToString();
                                    holder.ImageIdentifier.SelectedImage.Path = newFile.OriginalFileName.ToString();
                                    if (holder.ImageIdentifier.SelectedImage.Schema == null) holder.ImageIdentifier.SelectedImage.Schema = (Quaretix.InShop.LayoutModule.Schema)cbSchemata.SelectedItem;
                                    holder.ImageIdentifier.SelectedImage.Save();

                                    holder.SqlFile = newFile;
                                    sqlFileSystem.ApplyChanges();

                                    this.ShowSelectedImage();
                                }
                                else if (ret == 1)// cesta není viditelná pro server
                                {
                                    // The user is asked to confirm with localized caption and
                                    // message texts. Yes sets useFile, so the address is stored
                                    // without a thumbnail.
                                    if (Quaretix.InShop.Designer.GUI.Dialogs.StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(553), string.Format(InstanceInfo.Infrastructure.LanguageManager.GetString(552), FileName), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                        useFile = true;
                                }
                                else if (ret == 2) // chyba stažení url
                                {
                                    // musime informovat o neuspesnem stazeni
                                    Quaretix.InShop.Designer.GUI.Dialogs.StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(553), InstanceInfo.Infrastructure.LanguageManager.GetString(554), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else useFile = true;

                            // Builds the same ".url" record as the result-0 case, but with no
                            // width, height, size or thumbnail. After result 2, useFile stays
                            // false and nothing is stored.
                            if (useFile) // reseni situace pri nepovedenem nacteni URL nebo odpovedi ANO na message bozu pri cestě bez přístupu s klienta
                            {
                                Quaretix.InShop.Designer.SQLFS.SQLFile newFile = sqlFileSystem.CreateFile(Quaretix.InShop.Designer.SQLFS.SQLLevels.SchemaImage, 0);
                                newFile.OriginalFileName = FileName;
                                newFile.OriginalExtension = ".url";

                                newFile.DataAssigned = true;

                                sqlFileSystem.SetFileDescription(newFile, newFile.OriginalExtension);
                                newFile.ImageType = (int)Quaretix.InShop.LayoutModule.ImageType.URLImage;//url

                                this.CheckAndDeleteSelectedImage(holder);

                                holder.ImageIdentifier.CreateImage();
                                holder.ImageIdentifier.SelectedImage.Guid = newFile.ID.ToString();
                                holder.ImageIdentifier.SelectedImage.Path = newFile.OriginalFileName.ToString();
                                if (holder.ImageIdentifier.SelectedImage.Schema == null) holder.ImageIdentifier.SelectedImage.Schema = (Quaretix.InShop.LayoutModule.Schema)cbSchemata.SelectedItem;
                                holder.ImageIdentifier.SelectedImage.Save();

                                holder.SqlFile = newFile;
                                sqlFileSystem.ApplyChanges();

                                this.ShowSelectedImage();
                            }
                        }
                    }
                    else
                    {
                        // FileName carries an image number here. Int32.MinValue returns before
                        // btnSave is enabled, and a non-numeric value makes Int32.Parse throw.
                        int imageIdentifierNo = Int32.Parse(FileName);
                        if (imageIdentifierNo == Int32.MinValue) return;
                        Quaretix.InShop.LayoutModule.Image image = layoutModule.GetImage(Int32.Parse(FileName));
                        // An existing image is reused. No file is created, the previous image is
                        // not deleted, and the holder's SqlFile is looked up by the image's Guid.
                        holder.ImageIdentifier.UpdateImage(image);
                        if (holder.ImageIdentifier.SelectedImage.Schema == null) holder.ImageIdentifier.SelectedImage.Schema = (Quaretix.InShop.LayoutModule.Schema)cbSchemata.SelectedItem;
                        holder.ImageIdentifier.SelectedImage.Save();

                        holder.SqlFile = GetSqlFileByImageID(image.Guid);
                        sqlFileSystem.ApplyChanges();

                        this.ShowSelectedImage();
                    }
                    // Enabled for every confirmed selection, including URL attempts where nothing
                    // was stored.
                    btnSave.Enabled = true;
                }
            }

            // Repaints the list so the owner-drawn entry reflects the new state.
            lbImages.Invalidate();
        }

        /// <summary>
        /// Gives the current CSS parser the identifier's name and the new file name so it can
        /// update the matching background image reference.
        /// </summary>
        private void schemaImageChanged(Quaretix.InShop.LayoutModule.ImageIdentifier imageIdentifier, string fileName)
        {
            CurrentCssParser.UpdateBackgroundImage(imageIdentifier.Name, fileName);
        }

        /// <summary>
        /// Frees the image currently on the holder's identifier. A non-built-in image that no other
        /// identifier uses in the selected schema and active language has its file deleted, and its
        /// record marked deleted and saved. If it is used elsewhere, nothing happens. If it is
        /// built in or absent, the identifier's image is detached and SqlFile is cleared, and no
        /// file is touched. ApplyChanges is left to the caller.
        /// </summary>
        public void CheckAndDeleteSelectedImage(ImageListBoxImageHolder holder)
        {
            if (holder.ImageIdentifier.SelectedImage != null && !holder.ImageIdentifier.SelectedImage.ISObject.BuiltIn)
            { //nemazeme builtin obrazky!!!!
                if (!layoutModule.IsImageUsedByOtherIdentifier(holder.ImageIdentifier.SelectedImage,
                    holder.ImageIdentifier, (Quaretix.InShop.LayoutModule.Schema)cbSchemata.SelectedItem, InstanceInfo.Infrastructure.BusinessCore.ActiveLanguage))
                {//delete pouze pokud neni pouzit jinde
                    sqlFileSystem.DeleteFile(holder.ImageIdentifier.SelectedImage.Guid);
                    // PrepareForUpdate precedes every change and Save of an image record in this
                    // class.
                    holder.ImageIdentifier.SelectedImage.PrepareForUpdate();
                    holder.ImageIdentifier.SelectedImage.SignedAsDeleted(false);
                    holder.ImageIdentifier.SelectedImage.Save();
                }
            }
            else 
            {
                holder.ImageIdentifier.DeleteImage();
                holder.SqlFile = null;
            }
        }

        #region ImageSizeSection

        /// <summary>
        /// Width for the size editor: the image's own width when one is set, otherwise the cached
        /// SQL file's data width. Int32.MinValue means not set; for example width MinValue with
        /// file width 120 gives 120. If there is no image, SqlFile must be non-null.
        /// </summary>
        private int GetSelectedImageWidth()
        {
            int w = Int32.MinValue;
            ImageListBoxImageHolder holder = (ImageListBoxImageHolder)lbImages.SelectedItem;
            //od imageIdentifieru, pozdeji pak od schemaImage
            if (holder.ImageIdentifier.SelectedImage == null || holder.ImageIdentifier.SelectedImage.Width == Int32.MinValue) //cachovany
                w = holder.SqlFile.DataWidth;
            else
                w = holder.ImageIdentifier.SelectedImage.Width;

            return w;
        }

        /// <summary>
        /// Height counterpart of GetSelectedImageWidth, with the same fallback to the SQL file's
        /// data height.
        /// </summary>
        private int GetSelectedImageHeight()
        {
            int h = Int32.MinValue;
            ImageListBoxImageHolder holder = (ImageListBoxImageHolder)lbImages.SelectedItem;
            //od imageIdentifieru, pozdeji pak od schemaImage
            if (holder.ImageIdentifier.SelectedImage == null || holder.ImageIdentifier.SelectedImage.Height == Int32.MinValue) //cachovany
                h = holder.SqlFile.DataHeight;
            else
                h = holder.ImageIdentifier.SelectedImage.Height;

            return h;
        }

        /// <summary>
        /// Keeps only the ASCII digits. "120px" gives "120", "-5" gives "5", "1.5" gives "15", and
        /// text with no digits gives "", which TryParse rejects. Digit strings beyond Int32 range
        /// also fail TryParse.
        /// </summary>
        private string GetNumberFromText(string text)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i <= text.Length - 1; i++)
                if (text[i] >= '0' && text[i] <= '9') sb.Append(text[i]);
            return sb.ToString();
        }

        /// <summary>
        /// On focus, shows the bare number for editing, or empty text when no width is known.
        /// </summary>
        private void tbImageWidth_Enter(object sender, EventArgs e)
        {
            int w = GetSelectedImageWidth();
            if (w == Int32.MinValue) tbImageWidth.Text = string.Empty; else tbImageWidth.Text = w.ToString();
        }

        /// <summary>
        /// On leaving, the digits are saved as the image width. Unparsable text leaves the width
        /// unchanged, but UpdateImageSize still refreshes the display, and the cursor is restored
        /// even if saving throws.
        /// </summary>
        private void tbImageWidth_Leave(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                string intString = GetNumberFromText(tbImageWidth.Text);
                int intValue;
                // A negative value cannot reach here because minus signs are stripped; 0 is
                // accepted and saved.
                if (Int32.TryParse(intString, out intValue))
                {
                    ImageListBoxImageHolder holder = (ImageListBoxImageHolder)lbImages.SelectedItem;

                    if (holder.ImageIdentifier.SelectedImage != null)
                    {
                        holder.ImageIdentifier.SelectedImage.PrepareForUpdate();
                        holder.ImageIdentifier.SelectedImage.Width = intValue;
                        holder.ImageIdentifier.SelectedImage.Save();
                    }
                }
                UpdateImageSize();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Mirrors tbImageWidth_Enter for height.
        /// </summary>
        private void tbImageHeight_Enter(object sender, EventArgs e)
        {
            int h = GetSelectedImageHeight();
            if (h == Int32.MinValue) tbImageHeight.Text = string.Empty; else tbImageHeight.Text = h.ToString();
        }

        /// <summary>
        /// Mirrors tbImageWidth_Leave, storing the parsed digits as the height.
        /// </summary>
        private void tbImageHeight_Leave(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                string intString = GetNumberFromText(tbImageHeight.Text);
                int intValue;
                if (Int32.TryParse(intString, out intValue))
                {
                    ImageListBoxImageHolder holder = (ImageListBoxImageHolder)lbImages.SelectedItem;

                    if (holder.ImageIdentifier.SelectedImage != null)
                    {
                        holder.ImageIdentifier.SelectedImage.PrepareForUpdate();
                        holder.ImageIdentifier.SelectedImage.Height = intValue;
                        holder.ImageIdentifier.SelectedImage.Save();
                    }
                }
                UpdateImageSize();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Sets both sizes to Int32.MinValue, which marks them as unset, so the getters fall back
        /// to the file's data dimensions.
        /// </summary>
        private void btnSetDefaultSize_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ImageListBoxImageHolder holder = (ImageListBoxImageHolder)lbImages.SelectedItem;

                if (holder.ImageIdentifier.SelectedImage != null)
                {
                    holder.ImageIdentifier.SelectedImage.PrepareForUpdate();
                    holder.ImageIdentifier.SelectedImage.Width = Int32.MinValue;
                    holder.ImageIdentifier.SelectedImage.Height = Int32.MinValue;
                    holder.ImageIdentifier.SelectedImage.Save();
                }

                UpdateImageSize();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion ImageSizeSection

        /// <summary>
        /// Removes the selected identifier's image using the same clone rule as
        /// btnChangeImage_Click. The identifier is detached and committed first. The file and
        /// record are deleted afterwards only when the image is not built in and unused by other
        /// identifiers.
        /// </summary>
        private void btnRemoveImage_Click(object sender, EventArgs e)
        {
            ImageListBoxImageHolder holder = (ImageListBoxImageHolder)lbImages.SelectedItem;

            bool originalClonned = false;

            if (!CanEditActualSchema() && holder.ImageIdentifier.Priority != 1) //priorita 1  => IsIdenticalTo, nelze cachovat
            {
                this.DoCloneActualSchema();
                originalClonned = true;
            }

            if (CanEditActualSchema() || holder.ImageIdentifier.Priority == 1)
            {
                if (originalClonned)
                {
                    int i = this.FindImageIdentifier(holder.ImageIdentifier);
                    // Unlike btnChangeImage_Click, the holder is re-read from the current
                    // selection even when no match is found.
                    if (i > -1) lbImages.SelectedIndex = i;
                    holder = (ImageListBoxImageHolder)lbImages.SelectedItem;
                }

                if (holder.ImageIdentifier.SelectedImage != null) holder.ImageIdentifier.SelectedImage.PrepareForUpdate();

                // Kept in a local so the image can still be checked and deleted after DeleteImage
                // clears it from the identifier.
                Quaretix.InShop.LayoutModule.Image currentImage = holder.ImageIdentifier.SelectedImage;
                holder.ImageIdentifier.DeleteImage();
                holder.SqlFile = null;
                // This commit covers only the detachment; the deletion below runs in its own
                // transaction.
                sqlFileSystem.ApplyChanges();

                if (currentImage != null && !currentImage.ISObject.BuiltIn)
                {
                    if (!this.layoutModule.IsImageUsedByOtherIdentifier(currentImage,
                        holder.ImageIdentifier, (Quaretix.InShop.LayoutModule.Schema)cbSchemata.SelectedItem, InstanceInfo.Infrastructure.BusinessCore.ActiveLanguage))
                    {//delete pouze pokud neni pouzit jinde
                        currentImage.PrepareForUpdate();
                        // The file deletion and the deleted mark on the record happen together
                        // inside one transaction. A failure part way rolls back the steps
                        // already done.
                        InstanceInfo.Infrastructure.DbEngine.BeginTransaction();
                        try
                        {
                            sqlFileSystem.DeleteFile(currentImage.Guid);
                            currentImage.SignedAsDeleted(false);
                            currentImage.Save();
                            sqlFileSystem.ApplyChanges();
                            InstanceInfo.Infrastructure.DbEngine.CommitTransaction();
                        }
                        catch
                        {
                            InstanceInfo.Infrastructure.DbEngine.RollbackTransaction();
                            // Rethrown after rollback, so btnSave is not enabled and the list is
                            // not refreshed by this handler.
                            throw;
                        }
                    }
                }
                btnSave.Enabled = true;
            }

            // Runs whether or not the schema was editable, so the display always matches the
            // current identifier.
            ShowSelectedImage();
            lbImages.Invalidate();
        }
        #endregion ImageSelectResult

        /// <summary>
        /// Paints a horizontal gradient (angle 0, left to right) from a pale red to the window
        /// colour across the warning panel.
        /// </summary>
        private void pnlImageWarning_Paint(object sender, PaintEventArgs e)
        {
            using (LinearGradientBrush brush = new LinearGradientBrush(pnlImageWarning.ClientRectangle, Color.FromArgb(255, 220, 220),
                SystemColors.Window, 0f))
            {
                e.Graphics.FillRectangle(brush, pnlImageWarning.ClientRectangle);
            }
        }

        #region Schema

        /// <summary>
        /// Applies the layout stored on the selected schema; does nothing when no schema is
        /// selected.
        /// </summary>
        private void ShowSelectedLayout()
        {
            Quaretix.InShop.LayoutModule.Schema actualSchema = (Quaretix.InShop.LayoutModule.Schema)cbSchemata.SelectedItem;
            if (actualSchema != null)
            {
                SetLayout(actualSchema.SelectedLayout);
            }
        }

        /// <summary>
        /// The import and export buttons are enabled only while a schema is selected. The skin
        /// takes the new schema only when eventsLock is zero. The selected schema is assumed
        /// non-null for PrepareForUpdate.
        /// </summary>
        private void cbSchemata_SelectedIndexChanged(object sender, EventArgs e)
        {

            this.btnImportCss.Enabled=this.btnExportCss.Enabled=this.cbSchemata.SelectedIndex >= 0;

            if (lbSkins.SelectedItem != null && eventsLock == 0)
            {
                ((Quaretix.InShop.LayoutModule.Skin)lbSkins.SelectedItem).Schema = (Quaretix.InShop.LayoutModule.Schema)cbSchemata.SelectedItem;
                btnSave.Enabled = true;
            }

            ((Quaretix.InShop.LayoutModule.Schema)cbSchemata.SelectedItem).PrepareForUpdate();

            // If no layout has been chosen, the schema's own layout is applied. Otherwise the
            // current layout is kept, save is enabled only when it differs from the schema's, and
            // the CSS is reloaded from the database.
            if (!this.SelectedLayout.HasValue)
            {
                ShowSelectedLayout();
            }
            else
            {
                if (this.SelectedLayout.Value != (this.cbSchemata.SelectedItem as Quaretix.InShop.LayoutModule.Schema).SelectedLayout) //jen pokud je schema skutecne jine
                {
                    btnSave.Enabled = true;
                }
                LoadLayoutCssFromDatabase();
            }

            // Images are reloaded last, after the schema and layout are settled.
            LoadImages();
        }

        /// <summary>
        /// Sets the given layout as the selected one
        /// </summary>
        /// <param name="layout">Layout to select</param>
        private void SetLayout(Quaretix.InShop.LayoutModule.Layout layout)
        {
            // A..F map to title strings and to image indexes 0..5 in ilLayouts, for example D
            // gives index 3. Any other value leaves index 0 and an empty title.
            int iSkinSchemeItemIndex = 0;
            string sSkinSchemeTitle = string.Empty;

            switch (layout)
            {
                case Quaretix.InShop.LayoutModule.Layout.A:
                    sSkinSchemeTitle = InstanceInfo.Infrastructure.LanguageManager.GetString(1477);
                    iSkinSchemeItemIndex = 0;
                    break;
                case Quaretix.InShop.LayoutModule.Layout.B:
                    sSkinSchemeTitle = InstanceInfo.Infrastructure.LanguageManager.GetString(1478);
                    iSkinSchemeItemIndex = 1;
                    break;
                case Quaretix.InShop.LayoutModule.Layout.C:
                    sSkinSchemeTitle = InstanceInfo.Infrastructure.LanguageManager.GetString(1479);
                    iSkinSchemeItemIndex = 2;
                    break;
                case Quaretix.InShop.LayoutModule.Layout.D:
                    sSkinSchemeTitle = InstanceInfo.Infrastructure.LanguageManager.GetString(1480);
                    iSkinSchemeItemIndex = 3;
                    break;
                case Quaretix.InShop.LayoutModule.Layout.E:
                    sSkinSchemeTitle = InstanceInfo.Infrastructure.LanguageManager.GetString(1481);
                    iSkinSchemeItemIndex = 4;
                    break;
                case Quaretix.InShop.LayoutModule.Layout.F:
                    sSkinSchemeTitle = InstanceInfo.Infrastructure.LanguageManager.GetString(1482);
                    iSkinSchemeItemIndex = 5;
                    break;
            }
            btnPosLayout.Text = sSkinSchemeTitle;
            btnPosLayout.Image = this.ilLayouts.Images[iSkinSchemeItemIndex];
            // The Tag is the only store of the selected layout; SelectedLayout reads it back from
            // here.
            btnPosLayout.Tag = layout;

            // Parsers are cached per layout. A missing entry loads CSS from the database, and an
            // existing one is re-parsed without a database trip.
            this.EnsureCssParsersForSkin();
            if (!this.cssParsers.ContainsKey(layout))
                LoadLayoutCssFromDatabase();
            else
            {
                this.ParseAndShowCSSXmlElements();
                this.ParseCSSOptions();
            }
        }

        /// <summary>
        /// Setting null clears only the Tag, leaving the button's text, image and the parsed CSS as
        /// they were.
        /// </summary>
        public Quaretix.InShop.LayoutModule.Layout? SelectedLayout
        {
            get { return this.getSelectedLayout(); }

            set
            {
                if (value.HasValue)
                    SetLayout(value.Value);
                else
                    this.btnPosLayout.Tag = null;
            }
        }

        /// <summary>
        /// Returns null when no layout has been set, otherwise the Tag unboxed as a Layout.
        /// </summary>
        private Quaretix.InShop.LayoutModule.Layout? getSelectedLayout()
        {
            if (this.btnPosLayout.Tag == null)
                return null;

            return (Quaretix.InShop.LayoutModule.Layout)this.btnPosLayout.Tag;
        }
        #endregion Schema

        #region Parse CSS case 1 - new css

        /// <summary>
        /// Parse input parameter to CSS Tree
        /// </summary>
        private void ParseCSSFile(string originalText, string ownText)
        {
            // With no layout selected, nothing is parsed.
            if (!this.SelectedLayout.HasValue || !this.SelectedLayout.HasValue) return;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                try
                {
                    // An exception while assigning the CSS shows a localized error dialog. The
                    // tree is still rebuilt from whatever the parser holds afterwards.
                    this.CurrentCssParser.OriginalCss = originalText;
                    this.CurrentCssParser.OwnCss = ownText;
                }
                catch (Exception ex)
                {
                    Quaretix.InShop.Designer.GUI.Dialogs.StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(2449), InstanceInfo.Infrastructure.LanguageManager.GetString(2450), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                ParseAndShowCSSXmlElements();
                ParseCSSOptions();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Parse input parameter to CSS Tree
        /// </summary>
        private void ParseCSSFile(Quaretix.InShop.Designer.DesignerUtilities.EnhCSSParser cssParser, string originalText, string ownText)
        {
            // Overload for an explicit parser. It only assigns the CSS, so the caller must rebuild
            // the tree and options itself.
            if (cssParser == null) throw new Exception("cssParser is null");
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                try
                {
                    cssParser.OriginalCss = originalText;
                    cssParser.OwnCss = ownText;
                }
                catch (Exception ex)
                {
                    Quaretix.InShop.Designer.GUI.Dialogs.StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(2449), InstanceInfo.Infrastructure.LanguageManager.GetString(2450), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region Common CSS menthods

        /// <summary>
        /// Rebuilds tvLevels from the current parser's config XML. Invalid or empty XML leaves an
        /// empty document, so no level nodes are found and the tree stays empty.
        /// </summary>
        private void ParseAndShowCSSXmlElements()
        {
            bool hasChanges = false;
            tvLevels.BeginUpdate();
            try
            {
                this.tvLevels.Nodes.Clear();
                System.Xml.XmlDocument xmlCssConfigDocument = new System.Xml.XmlDocument();
                try
                {
                    xmlCssConfigDocument.LoadXml(this.CurrentCssParser.ConfigXMLInnerText.Trim());
                }
                catch { }

                // Cleared before ProcessLevel fills the tree again.
                this.cachedCssParser = null;
                // ProcessLevel reports through hasChanges whether any CSS differs. After EndUpdate
                // that decides whether the "changed" filter item exists.
                this.ProcessLevel(xmlCssConfigDocument.SelectNodes("css/levels/level"), null, false, out hasChanges);
                this.ExpandLevels();

                //Najit předchozí
                if (selectedCssElement != null)
                    selectCssElement(selectedCssElement);

                // If the previous element is not found, the first root node is selected.
                if (tvLevels.SelectedNode == null)
                {
                    if (tvLevels.Nodes.Count > 0) tvLevels.SelectedNode = tvLevels.Nodes[0];
                }

                if (tvLevels.SelectedNode != null) tvLevels.SelectedNode.EnsureVisible();
                // The settings panel is refreshed for the new selection before the tree redraws.
                this.ShowSelectedSettings();
            }
            finally
            {
                tvLevels.EndUpdate();
            }
            showCssHasChanges(hasChanges);
        }

        /// <summary>
        /// Reads the parser's options XML. An /OPTIONS/FONTS node loads the own font families
        /// against predefinedFonts; a missing node or invalid XML clears them.
        /// </summary>
        private void ParseCSSOptions()
        {
            //parse options
            System.Xml.XmlDocument optionsXmlDoc = new System.Xml.XmlDocument();
            try
            {
                optionsXmlDoc.LoadXml(this.CurrentCssParser.OptionsXMLInnerText.Trim());
            }
            catch { }

            System.Xml.XmlNode fontsNode = optionsXmlDoc.SelectSingleNode("/OPTIONS/FONTS");
            if (fontsNode != null)
                this.OwnFontFamilies.LoadFromXml(fontsNode, this.predefinedFonts);
            else
                OwnFontFamilies.Clear();

        }

        /// <summary>
        /// Searches each root subtree in turn and stops at the first match.
        /// </summary>
        private void selectCssElement(CssXmlElement selectedCssElement)
        {
            foreach (TreeNode treeNode in this.tvLevels.Nodes)
            {
                if (selectCssElement(selectedCssElement, treeNode)) break;
            }
        }

        /// <summary>
        /// Depth-first search. Element nodes match on StyleName and ElementName, level nodes match
        /// on LevelPath and Name, and an element never matches a level. A match is selected,
        /// expanded and scrolled into view.
        /// </summary>
        private bool selectCssElement(CssXmlElement cssElement, TreeNode currentNode)
        {
            if (currentNode != null && currentNode.Tag != null && currentNode.Tag is CssXmlElement)
            {
                CssXmlElement currNodeElement = currentNode.Tag as CssXmlElement;
                if (!currNodeElement.IsLevel && !cssElement.IsLevel && currNodeElement.StyleName == cssElement.StyleName &&
                    currNodeElement.ElementName == cssElement.ElementName)
                {
                    this.tvLevels.SelectedNode = currentNode;
                    this.tvLevels.SelectedNode.Expand();
                    this.tvLevels.SelectedNode.EnsureVisible();
                    return true;
                }
                else if (currNodeElement.IsLevel && cssElement.IsLevel && currNodeElement.LevelPath == cssElement.LevelPath && currNodeElement.Name ==
                    cssElement.Name)
                {
                    this.tvLevels.SelectedNode = currentNode;
                    currentNode.Expand();
                    this.tvLevels.SelectedNode.EnsureVisible();
                    return true;
                }
            }

            foreach (TreeNode childNode in currentNode.Nodes)
            {
                if ( selectCssElement(cssElement, childNode) ) return true;
            }

            return false;
        }

        /// <summary>
        /// cbSelCss has two fixed items, and the item count (2 or 3) records whether the "changed"
        /// entry is present. When it is removed while selected, the selection moves to index 1.
        /// </summary>
        private void showCssHasChanges(bool value)
        {
            if (value)
            {
                if (this.cbSelCss.Items.Count == 2) this.cbSelCss.Items.Add(getText("cbSelCss.Items:changed"));
            }
            else
            {
                if (this.cbSelCss.Items.Count == 3)
                {
                    int idx = this.cbSelCss.SelectedIndex;
                    this.cbSelCss.Items.RemoveAt(2);
                    if (idx == 2) this.cbSelCss.SelectedIndex = 1;
                }
            }
        }

        /// <summary>
        /// Expands only the root nodes; deeper nodes keep their state.
        /// </summary>
        public void ExpandLevels()
        {
            foreach (TreeNode tn in this.tvLevels.Nodes)
                tn.Expand();
        }

        /// <summary>
        /// Maps the filter combo index: 0 is all, 1 is basic, 2 is changed, and -1 or any other
        /// value falls back to basic.
        /// </summary>
        private CssFilterEnum getSelectedCssFilter()
        {
            switch (cbSelCss.SelectedIndex)
            {
                case 0: return CssFilterEnum.all;
                case 1: return CssFilterEnum.basic;
                case 2: return CssFilterEnum.changed;
                default: return CssFilterEnum.basic;
            }
        }
        #endregion
    }
}

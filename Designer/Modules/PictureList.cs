/*
 * Shows a pop-up, owner-drawn list of the images defined for one skin, and lets the user pick one.
 * Setting SelectedSkin or changing the filter combo runs LoadImages. LoadImages takes the image
 * identifiers from the layout module, filters them by the priority for the combo index, and pairs
 * each with its stored file through a database cache that is loaded once and reloaded on a miss.
 * Each row is painted in two steps: lbImages_DrawItem paints a header strip, then DrawImage paints
 * a framed thumbnail with file details. A click or Enter raises OnImageSelected and then usually
 * hides the list; Escape, the close button or a press outside the control hide it. Callers read or
 * set the choice through SelectedName and SelectedImageId.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Quaretix.InShop.Designer.Modules.LayoutModule;
using Quaretix.InShop.Designer.SQLFS;
using Quaretix.InShop.LayoutModule;
using Image = System.Drawing.Image;
using Quaretix.InShop.Designer.Modules.Properties;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.GUI.Components;

namespace Quaretix.InShop.Designer.Modules
{
    public partial class PictureList : UserControl
    {
        /// <summary>
        /// Becomes true once the database level has been loaded into sqlFileSystem.
        /// GetSqlFileByImageID clears it to force one reload when a lookup misses.
        /// </summary>
        private bool imagesLoaded = false;
        /// <summary>
        /// Size of the thumbnail cell in DrawImage. Images are centred in it, and the rounded frame
        /// adds 8 px on each side, giving 96x76.
        /// </summary>
        private const int THUMBNAIL_WIDTH = 80;
        private const int THUMBNAIL_HEIGHT = 60;
        /// <summary>
        /// Takes width, height and file size string in that order. UpdateGUI replaces it with a
        /// language string that must keep these three placeholders.
        /// </summary>
        private string strSizeFormat = "{0}x{1} pixelu, {2}";
        /// <summary>
        /// Raised on a list click or Enter, before the control hides. Handlers read the choice
        /// through SelectedName or SelectedImageId.
        /// </summary>
        public event EventHandler OnImageSelected;
        private SQLFileSystem sqlFileSystem;
        private Quaretix.InShop.LayoutModule.LayoutModule layoutModule;
        /// <summary>
        /// Decides whether a click, Enter or the close button hide the list. Escape and presses
        /// outside hide it regardless.
        /// </summary>
        private bool closeOnClick = true;
        private bool selectOnLeave = false;
        private int selectLock = 0;
        /// <summary>
        /// While this is nonzero, tsPictureSel_SelectedIndexChanged does not reload. LoadImages
        /// raises it around its own change of the combo index.
        /// </summary>
        private int loadLock = 0;
        private Skin selectedSkin;
        /// <summary>
        /// Hidden together with this control by Hide when it is not null.
        /// </summary>
        private Panel defocusPanel = null;

        public PictureList()
        {
            // The designer controls must exist before the rest runs, because UpdateGUI fills
            // tsPictureSel.
            InitializeComponent();
            CreateComponentsEx();
            // Each row is 115 px: a 22 px header plus 93 px for the thumbnail area. The 76 px
            // frame starts 7 px into that area and ends at 83, so it fits.
            lbImages.ItemHeight = 115;
            UpdateGUI();
        }

        /// <summary>
        /// Positions the control at a point given in relativeTo's client coordinates. The point
        /// goes to screen coordinates and then to the parent form's client coordinates. Top and
        /// Left are relative to the parent, so the placement is right only when the parent is the
        /// form itself.
        /// </summary>
        public void PopUp(Point position, Control relativeTo)
        {
            Point p = relativeTo.PointToScreen(position);
            Point o = this.ParentForm.PointToClient(p);
            this.Top = o.Y;
            this.Left = o.X;

            // Capturing the mouse sends presses outside the control to OnMouseDown, which hides
            // the pop-up. Focusing the list makes Enter and Escape reach lbImages_KeyDown.
            this.Capture = true;
            this.Show();
            this.BringToFront();
            this.lbImages.Focus();
        }

        /// <summary>
        /// Appends the five filter entries without clearing the combo. Their order fixes the index
        /// values that LoadImages switches on.
        /// </summary>
        public void UpdateGUI()
        {
            tsPictureSel.Items.Add(InstanceInfo.Infrastructure.LanguageManager.GetString(1210)); // minimalni
            tsPictureSel.Items.Add(InstanceInfo.Infrastructure.LanguageManager.GetString(2241)); // pouze nadpisy
            tsPictureSel.Items.Add(InstanceInfo.Infrastructure.LanguageManager.GetString(1211)); // stredni
            tsPictureSel.Items.Add(InstanceInfo.Infrastructure.LanguageManager.GetString(1212)); // rozsirene
            tsPictureSel.Items.Add(InstanceInfo.Infrastructure.LanguageManager.GetString(1213)); // vse
            tsShowPictsLabel.Text = " " + InstanceInfo.Infrastructure.LanguageManager.GetString(1209); // Zobrazit: 
            strSizeFormat = InstanceInfo.Infrastructure.LanguageManager.GetString(551);
        }

        public Skin SelectedSkin
        {
            get { return selectedSkin; }
            // Every assignment reloads the list, even when the same skin is set again.
            set
            {
                selectedSkin = value;
                LoadImages();
            }
        }

        /// <summary>
        /// Because PopUp captures the mouse, presses anywhere arrive here. A location outside
        /// 0..Width and 0..Height means the user pressed outside, so the pop-up hides instead of
        /// handling it.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Rectangle clientRect = new Rectangle(0, 0, this.Width, this.Height);
            if (clientRect.Contains(e.Location))
                base.OnMouseDown(e);
            else
                Hide();
        }

        /// <summary>
        /// Retrieves and sets currently selected image based on name.
        /// </summary>
        public string SelectedName
        {
            get { return getSelectedName(); }
            set { setSelectedName(value); }
        }

        /// <summary>
        /// Gets and sets the identifier's Name, not the stored file's Guid.
        /// </summary>
        public string SelectedImageId
        {
            get { return getSelectedId(); }
            set { setSelectedId(value); }
        }
        /// <summary>
        /// Builds the layout module and file system from the shared InstanceInfo.Infrastructure
        /// services. LoadImages and the file lookups depend on both, so this must run first.
        /// </summary>
        private void CreateComponentsEx()
        {
            layoutModule = new Quaretix.InShop.LayoutModule.LayoutModule(
                    InstanceInfo.Infrastructure.DbEngine,
                    InstanceInfo.Infrastructure.LogObject,
                    InstanceInfo.Infrastructure.CacheManager,
                    InstanceInfo.Infrastructure.BusinessCore);
            sqlFileSystem = new SQLFileSystem(InstanceInfo.Infrastructure);
        }

        /// <summary>
        /// Loads images from database.
        /// </summary>
        public void LoadImages()
        {
            // With no skin, the list keeps whatever rows it already holds.
            if (selectedSkin == null) return;
            // The skin is assigned to the shared business core ahead of the identifier fetch
            // below. This changes state that other users of InstanceInfo.Infrastructure also see.
            InstanceInfo.Infrastructure.BusinessCore.ActiveSkin = selectedSkin;
            // Suspends repainting while rows are added. The finally block calls EndUpdate, so
            // drawing resumes even if loading throws.
            lbImages.BeginUpdate();
            try
            {
                lbImages.Items.Clear();
                ImageIdentifierCollection imageIdentifierList = layoutModule.GetAllImageIdentifiers();
                imageIdentifierList.OrderByPriority = true;
                // Maps the combo index, in the order UpdateGUI added the entries, to a priority
                // filter on the collection.
                switch (tsPictureSel.SelectedIndex)
                {
                    case 2:
                        imageIdentifierList.Priority = (int)Priority.BezOdkazu; // stredni
                        break;
                    case 1:
                        imageIdentifierList.Priority = (int)Priority.SOdkazem; // nadpisy
                        break;
                    case 3:
                        imageIdentifierList.Priority = (int)Priority.Video; // rozsirene
                        break;
                    case 0:
                    case 4:
                        // Priority int.MinValue means "show everything", so index 0 (text 1210, as in
                        // the layout agenda's list) and index 4 apply no priority filter at all.
                        imageIdentifierList.Priority = (int)Priority.VsechnyObrazky; // vsechny
                        break;
                    // Nothing chosen yet loads priority 4 and moves the combo to index 3 so the
                    // display matches the list.
                    default:
                        imageIdentifierList.Priority = (int)Priority.Video;
                        // Setting SelectedIndex raises SelectedIndexChanged at once. The raised
                        // loadLock stops that handler from starting a second LoadImages inside
                        // this one, and the finally block restores it.
                        loadLock = loadLock + 1;
                        try
                        {
                            tsPictureSel.SelectedIndex = 3;
                        }
                        finally
                        {
                            loadLock = loadLock - 1;
                        }
                        break;
                }
                for (int i = 0; i <= imageIdentifierList.Count - 1; i++)
                {
                    ImageListBoxImageHolder holder = new ImageListBoxImageHolder();
                    // toto je pouze odkaz
                    holder.ImageIdentifier = (ImageIdentifier)imageIdentifierList[i];

                    try
                    {
                        // Only identifiers whose selected image has a non-empty Guid get a file.
                        // The others keep SqlFile null, draw as "no image", and are skipped by the
                        // name and id lookups.
                        if (holder.ImageIdentifier.SelectedImage != null
                            && holder.ImageIdentifier.SelectedImage.Guid != string.Empty)
                        {
                            // toto nacte z databaze
                            holder.SqlFile = GetSqlFileByImageID(holder.ImageIdentifier.SelectedImage.Guid);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }

                    lbImages.Items.Add(holder);
                }
                // Selects the first row, so SelectedName and SelectedImageId have a row to read
                // straight after loading.
                if (lbImages.Items.Count > 0) lbImages.SelectedIndex = 0;
            }
            finally
            {
                lbImages.EndUpdate();
            }
        }

        private void lbImages_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The background is drawn before the index check, so a call with index -1 still clears
            // its area.
            e.DrawBackground();

            if (e.Index < 0)
                return;

            ImageListBoxImageHolder holder = (ImageListBoxImageHolder)lbImages.Items[e.Index];

            // The top 22 px of each row hold an icon and the identifier's description. The rest
            // goes to DrawImage as pRect, which is 115 - 22 = 93 px high.
            int RowHeight = 22;
            {
                if (e.Index >= 0 && lbImages.Items.Count > 0)
                {
                    Rectangle rowRec = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, RowHeight);
                    if (rowRec.Width > 0 && rowRec.Height > 0)
                    {
                        // An unselected header gets a light horizontal gradient, and a selected
                        // one a highlight gradient. The text brush below switches the same way.
                        if ((e.State & DrawItemState.Selected) != DrawItemState.Selected)
                        {
                            using (System.Drawing.Drawing2D.LinearGradientBrush headRecBrush =
                                new System.Drawing.Drawing2D.LinearGradientBrush(
                                rowRec,
                                ControlPaint.LightLight(SystemColors.ControlLight),
                                SystemColors.ControlLightLight,
                                0f))
                            {
                                e.Graphics.FillRectangle(headRecBrush, rowRec);
                            }
                        }
                        else
                        {
                            using (System.Drawing.Drawing2D.LinearGradientBrush headRecBrush =
                                new System.Drawing.Drawing2D.LinearGradientBrush(
                                rowRec,
                                ControlPaint.Light(SystemColors.Highlight),
                                SystemColors.Highlight,
                                0f))
                            {
                                e.Graphics.FillRectangle(headRecBrush, rowRec);
                            }
                        }

                        // row ends
                        e.Graphics.DrawLine(SystemPens.ControlDark, new Point(e.Bounds.X, e.Bounds.Bottom - 1), new Point(e.Bounds.Right, e.Bounds.Bottom - 1));
                        using (StringFormat sf = new StringFormat())
                        {
                            sf.Alignment = StringAlignment.Near;
                            sf.LineAlignment = StringAlignment.Center;
                            sf.Trimming = StringTrimming.EllipsisCharacter;
                            sf.FormatFlags = StringFormatFlags.NoWrap;
                            using (Font font = new Font(lbImages.Font, FontStyle.Bold))
                            {
                                // The text starts 23 px in, clear of the 16 px icon drawn at 5 px
                                // (5 + 16 = 21, leaving a 2 px gap).
                                Rectangle textRec = new Rectangle(e.Bounds.X + 23, e.Bounds.Y, e.Bounds.Width - 10, RowHeight);
                                e.Graphics.DrawImage(Quaretix.InShop.Designer.Modules.Properties.Resources.kostka, e.Bounds.X + 5, e.Bounds.Y + 3, 16, 16); // NATVRDO 16x16
                                e.Graphics.DrawString(holder.ImageIdentifier.Description, font, ((e.State & DrawItemState.Selected) != DrawItemState.Selected) ? SystemBrushes.ControlText : SystemBrushes.HighlightText, textRec, sf);
                            }
                        }
                        Rectangle pRect = new Rectangle(e.Bounds.X, e.Bounds.Y + RowHeight, e.Bounds.Width, e.Bounds.Height - RowHeight);
                        // The thumbnail is used only when the file has one. Otherwise DrawImage
                        // gets null and picks a stock icon itself.
                        if (holder.SqlFile != null && holder.SqlFile.IsThumbnailAssigned())
                        {
                            using (Image img = holder.SqlFile.GetThumbnailAsImage())
                                this.DrawImage(e.Graphics, e.State, holder.SqlFile, pRect, img);
                        }
                        else this.DrawImage(e.Graphics, e.State, holder.SqlFile, pRect, null);
                    }
                }
            }
        }

        private void DrawImage(Graphics graphics, DrawItemState state, SQLFile file, Rectangle bounds, Image image)
        {
            // Frame placed 5 px right and 7 px below the area's corner. Its size is the 80x60 cell
            // plus 8 px padding on each side, 96x76.
            Rectangle r = new Rectangle(bounds.X + 5, bounds.Y + 7, 8 + THUMBNAIL_WIDTH + 8, 8 + THUMBNAIL_HEIGHT + 8);

            // A file with data but no thumbnail shows the globe48 resource instead.
            if (image == null && file != null && file.DataAssigned == true)
                image = Resources.globe48;

            using (Pen p = new Pen(Color.Gray))
            using (System.Drawing.Drawing2D.LinearGradientBrush br =
                new System.Drawing.Drawing2D.LinearGradientBrush(r,
                SystemColors.ControlLightLight, SystemColors.ControlLight, 90f))
            {
                GUI.Components.GraphicUtils.DrawRoundRectangle(graphics, p, br, 
                                                                r.X, r.Y, r.Width, r.Height, 8);

                if (file != null && file.DataAssigned == true)
                {
                    if (image != null)
                    {
                        {
                            // Centres the image in the cell. For a 48x48 icon: x = bounds.X + 13 +
                            // (80 - 48) / 2 = bounds.X + 29, and y = bounds.Y + 15 + (60 - 48) / 2
                            // = bounds.Y + 21.
                            int x = bounds.X + 8 + 5 + (THUMBNAIL_WIDTH - image.Width) / 2;
                            int y = bounds.Y +15 + (THUMBNAIL_HEIGHT - image.Height) / 2;
                            graphics.DrawImage(image, x, y, image.Width, image.Height);

                            StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
                            sf.Trimming = StringTrimming.EllipsisCharacter;

                            // Text column to the right of the frame: it starts 110 px in and is
                            // 120 px narrower than the row. Each next line moves down
                            // THUMBNAIL_HEIGHT / 3 = 20 px.
                            r = new Rectangle(
                                bounds.X + THUMBNAIL_WIDTH + 30,
                                bounds.Y + 7,
                                bounds.Width - THUMBNAIL_WIDTH - 40,
                                30);

                            using (Font font = new Font(this.Font, FontStyle.Bold))
                            using (SolidBrush b = new SolidBrush((state & DrawItemState.Selected) == DrawItemState.Selected ? SystemColors.HighlightText : SystemColors.ControlText))
                            {
                                graphics.DrawString(file.OriginalFileName, font, b, r, sf);

                                r = new Rectangle(r.X, r.Y + THUMBNAIL_HEIGHT / 3, r.Width, r.Height);
                                graphics.DrawString(file.FileDescription, this.Font, b, r, sf);

                                r = new Rectangle(r.X, r.Y + THUMBNAIL_HEIGHT / 3, r.Width, r.Height);
                                // The dimension line appears only when both sizes are positive.
                                // Otherwise the path moves up into its place.
                                if (file.DataWidth > 0 && file.DataHeight > 0)
                                {
                                    graphics.DrawString(
                                        string.Format(strSizeFormat,
                                        file.DataWidth,
                                        file.DataHeight,
                                        file.GetFileSizeString()),
                                        this.Font, b, r, sf);
                                    r = new Rectangle(r.X, r.Y + THUMBNAIL_HEIGHT / 3, r.Width, r.Height);
                                }

                                graphics.DrawString(file.OriginalPath, this.Font, b, r, sf);
                            }
                            image.Dispose();
                        }
                    }
                    else
                    {
                        using (Font font = new Font(this.Font, FontStyle.Bold))
                        using (SolidBrush b = new SolidBrush((state & DrawItemState.Selected) == DrawItemState.Selected ? SystemColors.HighlightText : SystemColors.ControlText))
                        {
                            StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
                            sf.Trimming = StringTrimming.EllipsisCharacter;

                            r = new Rectangle(
                                bounds.X + THUMBNAIL_WIDTH + 30,
                                bounds.Y + 7,
                                bounds.Width - THUMBNAIL_WIDTH - 40,
                                30);

                            graphics.DrawString(file.OriginalFileName, font, b, r, sf);

                            r = new Rectangle(r.X, r.Y + THUMBNAIL_HEIGHT / 3, r.Width, r.Height);
                            graphics.DrawString(file.FileDescription, this.Font, b, r, sf);

                            r = new Rectangle(r.X, r.Y + THUMBNAIL_HEIGHT / 3, r.Width, r.Height);
                            if (file.DataWidth > 0 && file.DataHeight > 0)
                            {
                                graphics.DrawString(
                                    string.Format(strSizeFormat,
                                    file.DataWidth,
                                    file.DataHeight,
                                    file.GetFileSizeString()),
                                    this.Font, b, r, sf);
                                r = new Rectangle(r.X, r.Y + THUMBNAIL_HEIGHT / 3, r.Width, r.Height);
                            }
                        }
                    }

                }
                else
                {
                    // no image assigned
                    image = Resources.none48;
                    int x = bounds.X + 8 + 5 + (THUMBNAIL_WIDTH - image.Width) / 2;
                    int y = bounds.Y + 15 + (THUMBNAIL_HEIGHT - image.Height) / 2;
                    graphics.DrawImage(image, x, y, image.Width, image.Height);

                    StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
                    sf.Trimming = StringTrimming.EllipsisCharacter;

                    r = new Rectangle(
                        bounds.X + THUMBNAIL_WIDTH + 30,
                        bounds.Y + 7,
                        bounds.Width - THUMBNAIL_WIDTH - 40,
                        30);

                    using (Font font = new Font(this.Font, FontStyle.Bold))
                    using (SolidBrush b = new SolidBrush((state & DrawItemState.Selected) == DrawItemState.Selected ? SystemColors.HighlightText : SystemColors.ControlText))
                    {
                        graphics.DrawString(InstanceInfo.Infrastructure.LanguageManager.GetString(1423), font, b, r, sf);
                    }
                    image.Dispose();
                }
            }
        }

        /// <summary>
        /// Makes sure the cache is loaded, then looks the file up. On a miss it clears imagesLoaded
        /// and reloads once, for files added since the first load. If the second lookup also fails,
        /// it returns null.
        /// </summary>
        private SQLFile GetSqlFileByImageID(string imageID)
        {
            LoadImagesFromDatabase();
            SQLFile file = sqlFileSystem.GetFileByID(imageID);

            if (file == null)
            {
                // reload db files
                imagesLoaded = false;
                LoadImagesFromDatabase();
                file = sqlFileSystem.GetFileByID(imageID);
            }

            return file;
        }

        /// <summary>
        /// Loads the database level only while imagesLoaded is false, showing a wait cursor
        /// meanwhile. The flag is set only after the load returns, so a load that throws is tried
        /// again on the next call.
        /// </summary>
        private void LoadImagesFromDatabase()
        {
            if (imagesLoaded) return;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                sqlFileSystem.LoadFilesFromLevel(SQLLevels.Database, 0);
                imagesLoaded = true;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        
        /// <summary>
        /// Raises OnImageSelected first, so handlers read the selection while the control is still
        /// shown. Only then does it hide, if closeOnClick allows.
        /// </summary>
        private void lbImages_MouseClick(object sender, MouseEventArgs e)
        {
            if (OnImageSelected != null) OnImageSelected(this, EventArgs.Empty);
            if (closeOnClick)
            {
                selectLock++;
                try
                {
                    Hide();
                }
                finally
                {
                    selectLock--;
                }
            }
        }

        /// <summary>
        /// Returns the stored file name plus its extension for the selected row. Returns an empty
        /// string when nothing is selected or the row has no file.
        /// </summary>
        private string getSelectedName()
        {
            int index = lbImages.SelectedIndex;
            if (index >= 0 && index < lbImages.Items.Count)
            {
                ImageListBoxImageHolder h = (ImageListBoxImageHolder)lbImages.Items[index];
                if (h != null &&
                    h.SqlFile != null)
                    return h.SqlFile.OriginalFileName + h.SqlFile.OriginalExtension;
            }
            return String.Empty;
        }

        /// <summary>
        /// Returns the identifier's Name, but only for rows that have a file. A row without an
        /// image yields an empty string like no selection.
        /// </summary>
        private string getSelectedId()
        {
            int index = lbImages.SelectedIndex;
            if (index >= 0 && index < lbImages.Items.Count)
            {
                ImageListBoxImageHolder h = (ImageListBoxImageHolder)lbImages.Items[index];
                if (h != null &&
                    h.SqlFile != null)
                    return h.ImageIdentifier.Name;
            }
            return String.Empty;
        }

        /// <summary>
        /// Removes any directory from value, then selects the first row whose file name plus
        /// extension matches exactly (case-sensitive). For example, "c:\img\logo.png" is compared
        /// as "logo.png". With no match, the selection stays as it was.
        /// </summary>
        private void setSelectedName(string value)
        {
            string thisFileName = Path.GetFileName(value);
            for (int i = 0; i < lbImages.Items.Count; i++)
            {
                ImageListBoxImageHolder h = (ImageListBoxImageHolder)lbImages.Items[i];
                if (h != null &&
                    h.SqlFile != null)
                {
                    string otherFileName = Path.GetFileName(h.SqlFile.OriginalFileName) +
                        h.SqlFile.OriginalExtension;
                    if (thisFileName == otherFileName)
                    {
                        lbImages.SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Selects the first row whose identifier Name equals value exactly. Rows without a file
        /// are never matched, so their identifiers cannot be selected this way.
        /// </summary>
        private void setSelectedId(string value)
        {
            string thisId = value;
            for (int i = 0; i < lbImages.Items.Count; i++)
            {
                ImageListBoxImageHolder h = (ImageListBoxImageHolder)lbImages.Items[i];
                if (h != null &&
                    h.SqlFile != null)
                {
                    string otherId = h.ImageIdentifier.Name;
                    if (thisId == otherId)
                    {
                        lbImages.SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike setSelectedName, this does not strip a directory from name. It must be a bare
        /// file name with extension, and the first matching row's file is returned, or null.
        /// </summary>
        public SQLFile getFileByName(string name)
        {
            for (int i = 0; i < lbImages.Items.Count; i++)
            {
                ImageListBoxImageHolder h = (ImageListBoxImageHolder)lbImages.Items[i];
                if (h != null && 
                    h.SqlFile != null)
                {
                    string otherFileName = Path.GetFileName(h.SqlFile.OriginalFileName) +
                        h.SqlFile.OriginalExtension;
                    if (name == otherFileName)
                    {
                        return h.SqlFile;
                    }
                }
            }
            return null;
        }

        private void lbImages_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Enter acts like a click: it raises the event, then hides if closeOnClick allows. Escape
        /// hides without raising the event.
        /// </summary>
        private void lbImages_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (OnImageSelected != null) OnImageSelected(this, EventArgs.Empty);
                if (closeOnClick)
                {
                    Hide();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Hide();
            }
        }

        private void lbImages_Leave(object sender, EventArgs e)
        {
        }

        private void tsPictureSel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads for the newly chosen filter, except while LoadImages is changing the index
        /// itself.
        /// </summary>
        private void tsPictureSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loadLock == 0) LoadImages();
        }

        private void tsBtnClose_Click(object sender, EventArgs e)
        {
            if (closeOnClick)
            {
                Hide();
            }
        }

        /// <summary>
        /// Declared with new, not as an override, so a call made through a Control reference runs
        /// base Hide and skips this code. Releasing the capture taken in PopUp returns mouse input
        /// to the rest of the form.
        /// </summary>
        public new void Hide()
        {
            if (defocusPanel != null) defocusPanel.Hide();
            selectLock++;
            try
            {
                this.Capture = false;
                base.Hide();
            }
            finally
            {
                selectLock--;
            }
        }

        /// <summary>
        /// A press on the defocus panel closes the pop-up through the same Hide.
        /// </summary>
        private void defocusPanel_MouseDown(object sender, MouseEventArgs e)
        {
            Hide();
        }

        private void lbImages_Enter(object sender, EventArgs e)
        {
        }

    }
}

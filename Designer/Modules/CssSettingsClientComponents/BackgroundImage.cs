/*
 * Edits a CSS background (image, repeat, position, attachment) for a designer host and keeps a
 * live HTML preview in sync. The host assigns Infrastructure and ParentWindow, calls UpdateGUI to
 * localize texts, then feeds values through Value and SetElementValue and reads them back through
 * Value and GetElementValue. Images come from a database-backed file system: identifiers from the
 * layout module are paired with their stored files, and the chosen image is written to a temp file
 * that the preview HTML points at. An eventsLock counter suppresses previews while the controls
 * are filled in code. Combo changes and picture-list picks refresh the preview and save through
 * the parent window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.IO;


using Quaretix.InShop.Designer.DesignerUtilities;
using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Designer.Modules.LayoutModule;
using Quaretix.InShop.Designer.Modules.Properties;


namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
    [CssElementIdentifier("background-image")]
    public partial class BackgroundImage : UserControl, ICssGroupSettingsClientComponent
    {
        #region Declarations

        /// <summary>
        /// Nesting counter; while above zero ShowPreview returns at once. The combo handlers still
        /// call SaveData while it is raised.
        /// </summary>
        int eventsLock = 0;

        private DesignerInfrastructure infrastructure;
        private ModuleControl parentWindow;

        /// <summary>
        /// Created lazily by LoadImages and reused afterwards.
        /// </summary>
        private Quaretix.InShop.LayoutModule.LayoutModule layoutModule;
        /// <summary>
        /// Created lazily by LoadImages; holds the background-level file cache that imagesLoaded
        /// guards.
        /// </summary>
        private Quaretix.InShop.Designer.SQLFS.SQLFileSystem sqlFileSystem;

        private string styleName;
        private string defaultValue;

        /// <summary>
        /// Defaults for the companion elements named by OtherElements, keyed by element name; null
        /// until the first SetElementDefaultValue.
        /// </summary>
        private Dictionary<string, string> otherDefaultValues;

        /// <summary>
        /// Same order as the cbRepeat items and the indexes used by showRepeatValue and
        /// acceptRepeatValue.
        /// </summary>
        private string[] repeatValues = new string[] { "repeat", "repeat-x", "repeat-y", "no-repeat", "inherit" };

        private string elementName;

        /// <summary>
        /// Image name without the "images/" prefix; empty means no image, which makes
        /// GetElementValue return empty for every element.
        /// </summary>
        private string imageFileName;
        /// <summary>
        /// Temp-folder path of the image copy the preview loads; falls back to the placeholder from
        /// getEmptyImagePath.
        /// </summary>
        private string fullImageFileName;
        private string imageId;

        private PictureList pictureList;
        private List<ImageListBoxImageHolder> allImages;

        /// <summary>
        /// Set only after a successful load of the background level, so a failed load is retried on
        /// the next call.
        /// </summary>
        bool imagesLoaded = false;

        #endregion

        public BackgroundImage()
        {
            // Only builds the controls. Infrastructure and ParentWindow must be set before
            // UpdateGUI, Value, or any preview, since those dereference them.
            InitializeComponent();
        }

        #region My Methods

        private Quaretix.InShop.Designer.SQLFS.SQLFile GetSqlFileByImageID(string imageID)
        {
            // The first lookup uses the cached load. If it misses, the level is re-read and the
            // lookup tried once more; a second miss returns null.
            LoadImagesFromDatabase();
            Quaretix.InShop.Designer.SQLFS.SQLFile result = sqlFileSystem.GetFileByID(imageID);
            if (result == null)
            {
                imagesLoaded = false;
                LoadImagesFromDatabase();
                result = sqlFileSystem.GetFileByID(imageID);
            }
            return result;
        }

        private void LoadImagesFromDatabase()
        {
            if (imagesLoaded) return;
            // The wait cursor is restored in finally even when loading throws.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                sqlFileSystem.LoadFilesFromLevel(Quaretix.InShop.Designer.SQLFS.SQLLevels.Background, 0);
                imagesLoaded = true;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds allImages on every call, pairing each image identifier with its stored file.
        /// </summary>
        void LoadImages()
        {
            if (layoutModule == null)
                layoutModule = new Quaretix.InShop.LayoutModule.LayoutModule(
                   InstanceInfo.Infrastructure.DbEngine,
                   InstanceInfo.Infrastructure.LogObject,
                   InstanceInfo.Infrastructure.CacheManager,
                   InstanceInfo.Infrastructure.BusinessCore);

            if (sqlFileSystem == null)
                sqlFileSystem = new Quaretix.InShop.Designer.SQLFS.SQLFileSystem(InstanceInfo.Infrastructure);

            // The active skin is switched to the parent window's skin before the identifiers are
            // read.
            InstanceInfo.Infrastructure.BusinessCore.ActiveSkin = getSelectedSkin();

            Quaretix.InShop.LayoutModule.ImageIdentifierCollection iic = layoutModule.GetAllImageIdentifiers();
            iic.OrderByPriority = true;
            iic.Priority = int.MinValue;
            allImages = new List<ImageListBoxImageHolder>();
            for (int i = 0; i <= iic.Count - 1; i++)
            {
                ImageListBoxImageHolder t = new ImageListBoxImageHolder();
                t.ImageIdentifier = (Quaretix.InShop.LayoutModule.ImageIdentifier)iic[i];
                try
                {
                    // A holder gets a SqlFile only when the identifier has a selected image with a
                    // non-empty Guid; others are kept with SqlFile null.
                    if ((t.ImageIdentifier.SelectedImage != null) && (t.ImageIdentifier.SelectedImage.Guid != string.Empty))
                        t.SqlFile = GetSqlFileByImageID(t.ImageIdentifier.SelectedImage.Guid);
                }
                catch (Exception)
                {
                    throw;
                }
                allImages.Add(t);
            }
        }

        #endregion

        #region ICssClientComponent Members

        /// <summary>
        /// The control itself is what the host places in its layout.
        /// </summary>
        public UserControl Control
        {
            get { return this; }
        }

        public DesignerInfrastructure Infrastructure
        {
            get
            {
                return this.infrastructure;
            }
            set
            {
                this.infrastructure = value;
            }
        }

        public ModuleControl ParentWindow
        {
            get
            {
                return this.parentWindow;
            }
            set
            {
                this.parentWindow = value;
            }
        }

        public string StyleName
        {
            get
            {
                return this.styleName;
            }
            set
            {
                this.styleName = value;
            }
        }

        public string DefaultValue
        {
            get
            {
                return this.defaultValue;
            }
            set
            {
                this.defaultValue = value;
            }
        }

        public string ElementName
        {
            get
            {
                return this.elementName;
            }
            set
            {
                this.elementName = value;
            }
        }

        /// <summary>
        /// Persistence is delegated to the parent window; without a parent this does nothing.
        /// </summary>
        public void SaveData()
        {
            if (this.ParentWindow != null)
                this.ParentWindow.SaveCssValue();
        }

        #endregion

        public string Value
        {
            get
            {

                // Only the URL part is returned. Repeat, position and attachment reach the host
                // separately through GetElementValue.
                BackgroundElement v = new BackgroundElement();
                v.ImageUrl = acceptImageUrl();
                v.Repeat = acceptRepeatValue();
                v.Position = acceptPosition();
                return BackgroundElement.urlToString(v.ImageUrl);
            }
            set
            {
                eventsLock++;
                try
                {
                    string trimmedValue = value.Trim();
                    if ((trimmedValue != null) && (trimmedValue.EndsWith("*/")))
                    {
                        int idx = trimmedValue.ToLower().IndexOf("/* imageid:");
                        if (idx > 0)
                        {
                            imageId = trimmedValue.Substring(idx + 11);
                            imageId = imageId.Substring(0, imageId.Length - 2).Trim();
                        }
                    }
                    BackgroundElement v = new BackgroundElement();
                    v.RawValue = trimmedValue;

                    imageFileName = v.ImageUrl;
                    // The 7-character "images/" prefix is stripped, so "images/a.png" is stored as
                    // "a.png"; acceptImageUrl adds it back.
                    if ((imageFileName != null) && (imageFileName.StartsWith("images/"))) imageFileName = imageFileName.Substring(7);

                    if (!String.IsNullOrEmpty(imageFileName))
                        this.fullImageFileName = Path.Combine(infrastructure.DesignerPaths.Temp, imageFileName);
                    else
                    {
                        this.fullImageFileName = getEmptyImagePath();
                        // With no image the id is cleared too, so a stale id is not reported
                        // later.
                        imageId = string.Empty;
                    }
                    showImage(imageFileName);

                    showRepeatValue(v.Repeat);
                    showPosition(v.Position);
                }
                finally
                {
                    eventsLock--;
                }
                // Runs after the lock is released so one preview reflects all the fields just set,
                // unless an outer caller still holds the lock.
                ShowPreview();
            }
        }

        /// <summary>
        /// Any value outside the five listed, including an unrecognized one, selects index 0
        /// (repeat).
        /// </summary>
        private void showRepeatValue(BackgroundElement.RepeatEnum repeat)
        {
            int idx;
            switch (repeat)
            {
                case BackgroundElement.RepeatEnum.repeat:
                    idx = 0;
                    break;
                case BackgroundElement.RepeatEnum.repeatX:
                    idx = 1;
                    break;
                case BackgroundElement.RepeatEnum.repeatY:
                    idx = 2;
                    break;
                case BackgroundElement.RepeatEnum.norepeat:
                    idx = 3;
                    break;
                case BackgroundElement.RepeatEnum.inherit:
                    idx = 4;
                    break;
                default:
                    idx = 0;
                    break;
            }
            cbRepeat.SelectedIndex = idx;
        }

        /// <summary>
        /// Inverse of showRepeatValue; no selection (-1) maps to repeat.
        /// </summary>
        private BackgroundElement.RepeatEnum acceptRepeatValue()
        {
            switch (cbRepeat.SelectedIndex)
            {
                case 0:
                    return BackgroundElement.RepeatEnum.repeat;
                case 1:
                    return BackgroundElement.RepeatEnum.repeatX;
                case 2:
                    return BackgroundElement.RepeatEnum.repeatY;
                case 3:
                    return BackgroundElement.RepeatEnum.norepeat;
                case 4:
                    return BackgroundElement.RepeatEnum.inherit;
                default:
                    return BackgroundElement.RepeatEnum.repeat;
            }
        }

        /// <summary>
        /// Maps combo indexes to CSS keywords; indexes 2 and 0 give "right top". Both combos need a
        /// selection, since -1 is not a valid array index.
        /// </summary>
        private string acceptPosition()
        {
            string[] posX = "left;center;right".Split(';');
            string[] posY = "top;center;bottom".Split(';');

            string posXvalue = posX[cbPositionX.SelectedIndex];
            string posYvalue = posY[cbPositionY.SelectedIndex];

            return posXvalue + ' ' + posYvalue;
        }

        static int getIndexInArray(string value, string[] array)
        {
            return Array.IndexOf(array, value);
        }

        private void showPosition(string position)
        {
            if (!String.IsNullOrEmpty(position))
            {
                string[] vals = position.ToLower().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string posX = vals.Length > 0 ? vals[0] : "left";
                string posY = "center";
                if (vals.Length > 1) posY = vals[1];
                // Accepts the keywords in either order. "top left" becomes X "left", Y "top". A
                // lone "top" starts as X "top", Y "center" and is swapped to X "center", Y "top".
                if (posX == "top" || posX == "bottom" || posY == "left" || posY == "right")
                {
                    string swap = posX;
                    posX = posY;
                    posY = swap;
                }

                string[] posXitems = "left;center;right".Split(';');
                string[] posYitems = "top;center;bottom".Split(';');

                // A word not in the list selects the first item, so the combo always has a
                // selection. A single word such as "left" uses "center" for the vertical part.
                int idxX = getIndexInArray(posX, posXitems);
                int idxY = getIndexInArray(posY, posYitems);
                cbPositionX.SelectedIndex = idxX < 0 ? 0 : idxX;
                cbPositionY.SelectedIndex = idxY < 0 ? 0 : idxY;
            }
            else
            {
                // An empty or null position selects left and top.
                cbPositionX.SelectedIndex = 0;
                cbPositionY.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Index 0 means scroll; any other index, including no selection, means fixed.
        /// </summary>
        private BackgroundElement.AttachmentEnum acceptAttachment()
        {
            if (cbAttachment.SelectedIndex == 0)
                return BackgroundElement.AttachmentEnum.scroll;
            else
                return BackgroundElement.AttachmentEnum.fixed_;
        }

        /// <summary>
        /// Comparison ignores case; any value other than "scroll" selects fixed. The value must not
        /// be null.
        /// </summary>
        private void showAttachment(string value)
        {
            if (value.ToLower() == "scroll")
                cbAttachment.SelectedIndex = 0;
            else
                cbAttachment.SelectedIndex = 1;
        }

        private string acceptImageUrl()
        {
            if (!string.IsNullOrEmpty(imageFileName))
                return "images/" + imageFileName;
            else
                return string.Empty;
        }

        /// <summary>
        /// Loads the image list only when it is empty. A file matches when OriginalFileName
        /// followed by OriginalExtension equals the name exactly, case included; the first match
        /// wins.
        /// </summary>
        private Quaretix.InShop.Designer.SQLFS.SQLFile getFileByName(string imageName)
        {
            if ((allImages == null) || (allImages.Count == 0)) LoadImages();
            foreach (ImageListBoxImageHolder h in allImages)
            {
                if (h.SqlFile != null)
                    if (h.SqlFile.OriginalFileName + h.SqlFile.OriginalExtension == imageName)
                    {
                        return h.SqlFile;
                    }
            }
            return null;
        }

        /// <summary>
        /// Unlike getFileByName this reloads the list on every call, and it matches the identifier
        /// Name rather than the file Guid.
        /// </summary>
        private Quaretix.InShop.Designer.SQLFS.SQLFile getFileById(string imageId)
        {
            LoadImages();
            foreach (ImageListBoxImageHolder h in allImages)
            {
                if (h.SqlFile != null)
                    if (h.ImageIdentifier.Name == imageId)
                    {
                        return h.SqlFile;
                    }
            }
            return null;
        }

        /// <summary>
        /// Prefers the stored thumbnail over the full image. The shown image is also saved to
        /// fullImageFileName, replacing any older copy, so the preview's file URL loads the current
        /// picture.
        /// </summary>
        private void showImage(string imageUrl)
        {
            Quaretix.InShop.Designer.SQLFS.SQLFile sqlFile = getFileByName(imageUrl);
            if (sqlFile != null)
            {
                Image i = null;
                if (sqlFile.IsThumbnailAssigned())
                    i = sqlFile.GetThumbnailAsImage();
                else
                    i = sqlFile.GetImageAsImage();
                if (i != null)
                    pictureBox1.Image = i;
                else
                    pictureBox1.Image = null;

                if (File.Exists(this.fullImageFileName)) File.Delete(this.fullImageFileName);
                i.Save(this.fullImageFileName);

            }
            else
            {
                pictureBox1.Image = null;
                this.fullImageFileName = getEmptyImagePath();
            }
            // The clear button shows only when an image file was found.
            btnClearImage.Visible = sqlFile != null;
        }

        /// <summary>
        /// One PictureList per control, so the selection handler is attached only once.
        /// </summary>
        private void EnsurePictureList()
        {
            if (pictureList == null)
            {
                pictureList = new PictureList();
                pictureList.OnImageSelected += new EventHandler(pictureList_OnImageSelected);
            }
        }

        /// <summary>
        /// Takes the name and id chosen in the list, redirects the preview copy to the temp folder
        /// under that name, then shows, previews and saves.
        /// </summary>
        private void pictureList_OnImageSelected(object sender, EventArgs e)
        {
            imageFileName = pictureList.SelectedName;
            imageId = pictureList.SelectedImageId;
            this.fullImageFileName = Path.Combine(infrastructure.DesignerPaths.Temp, imageFileName);
            showImage(imageFileName);
            ShowPreview();
            SaveData();
        }

        /// <summary>
        /// Case-sensitive match against repeatValues; no match selects index 0.
        /// </summary>
        private void setRepeatValue(string repeatValue)
        {
            bool ok = false;
            for (int idx = 0; idx <= repeatValues.Length - 1; idx++)
                if (string.Compare(repeatValues[idx], repeatValue, false) == 0)
                {
                    ok = true;
                    cbRepeat.SelectedIndex = idx;
                    break;
                }
            if (!ok) cbRepeat.SelectedIndex = 0;
        }

        private string getRepeatValue()
        {
            // Requires a selection in cbRepeat; -1 is not a valid index.
            return repeatValues[cbRepeat.SelectedIndex];
        }

        /// <summary>
        /// The lock keeps the many text changes from producing previews.
        /// </summary>
        public void UpdateGUI()
        {
            eventsLock++;
            try
            {
                lblRepeat.Text = infrastructure.LanguageManager.GetString("Normal", "BackgroundImage.lblRepeat");

                imageFileName = string.Empty;
                // Resets to the placeholder image and writes the bundled placeholder into the temp
                // folder if it is not there yet.
                fullImageFileName = getEmptyImagePath();

                if (!File.Exists(this.fullImageFileName)) Resources.back_box50.Save(this.fullImageFileName);

                string s = infrastructure.LanguageManager.GetString("Normal", "BackgroundImage.btnClearImage.ToolTip");
                toolTip1.SetToolTip(btnClearImage, s);
                s = infrastructure.LanguageManager.GetString("Normal", "BackgroundImage.pictureBox1.ToolTip");
                toolTip1.SetToolTip(pictureBox1, s);
                lblPosition.Text = infrastructure.LanguageManager.GetString("Normal", "BackgroundImage.lblPosition");

                // Items are replaced in place, so selected indexes keep meaning the same CSS
                // values; the combos must hold five, three and three items as built by the
                // designer.
                cbRepeat.Items[0] = infrastructure.LanguageManager.GetString("Normal", "BackgroundImage.cbRepeat.Items:repeat");
                cbRepeat.Items[1] = infrastructure.LanguageManager.GetString("Normal", "BackgroundImage.cbRepeat.Items:repeat-x");
                cbRepeat.Items[2] = infrastructure.LanguageManager.GetString("Normal", "BackgroundImage.cbRepeat.Items:repeat-y");
                cbRepeat.Items[3] = infrastructure.LanguageManager.GetString("Normal", "BackgroundImage.cbRepeat.Items:no-repeat");
                cbRepeat.Items[4] = infrastructure.LanguageManager.GetString("Normal", "BackgroundImage.cbRepeat.Items:inherit");

                cbPositionX.Items[0] = infrastructure.LanguageManager.GetString("Normal", "BackgroundImage.cbPositionX.Items:left");
                cbPositionX.Items[1] = infrastructure.LanguageManager.GetString("Normal", "BackgroundImage.cbPositionX.Items:center");
                cbPositionX.Items[2] = infrastructure.LanguageManager.GetString("Normal", "BackgroundImage.cbPositionX.Items:right");

                cbPositionY.Items[0] = infrastructure.LanguageManager.GetString("Normal", "BackgroundImage.cbPositionY.Items:top");
                cbPositionY.Items[1] = infrastructure.LanguageManager.GetString("Normal", "BackgroundImage.cbPositionY.Items:center");
                cbPositionY.Items[2] = infrastructure.LanguageManager.GetString("Normal", "BackgroundImage.cbPositionY.Items:bottom");
            }
            finally
            {
                eventsLock--;
            }
        }

        private string getEmptyImagePath()
        {
            // Fixed placeholder name in the designer's temp folder, shared by every empty state.
            return Path.Combine(infrastructure.DesignerPaths.Temp, "backpos_box.png");
        }

        public void BeforeControlShow()
        {
        }

        public void SetDefaultValue()
        {
            // The default background value is applied first, then repeat, position and attachment
            // are forced to repeat, left top and scroll.
            Value = this.defaultValue;
            SetElementValue("background-repeat", "repeat");
            SetElementValue("background-position", "left top");
            SetElementValue("background-attachment", "scroll");
            if (otherDefaultValues != null)
            {
                // Each companion element gets its stored default or, when none is stored, an empty
                // string, which SetElementDefaultValue writes back into the same dictionary.
                foreach (string s in OtherElements)
                {
                    string val = string.Empty;
                    if (otherDefaultValues.ContainsKey(s))
                    {
                        val = otherDefaultValues[s];
                    }
                    SetElementDefaultValue(s, val);
                }
            }
        }

        #region ICssGroupClientComponent Members

        public string[] OtherElements
        {
            get
            {
                // Each call returns a fresh four-element array.
                string s = "background-image-ident;background-repeat;background-position;background-attachment";
                return s.Split(';');
            }
        }

        public void SetElementValue(string element, string value)
        {
            // Element names are compared case-insensitively; unknown names are ignored.
            switch (element.ToLower())
            {
                case "background-repeat":
                    showRepeatValue(BackgroundElement.repeatFromString(value));
                    break;
                case "background-position":
                    showPosition(value);
                    break;
                case "background-attachment":
                    {
                        BackgroundElement.AttachmentEnum at = acceptAttachment();
                        showAttachment(value);
                        break;
                    }
                case "background-image-ident":
                    // Only stores the id; the shown image does not change.
                    imageId = value;
                    break;
            }
        }

        /// <summary>
        /// Insert or overwrite; the dictionary is created on first use.
        /// </summary>
        public void SetElementDefaultValue(string element, string value)
        {
            if (otherDefaultValues == null)
                otherDefaultValues = new Dictionary<string, string>();
            if (otherDefaultValues.ContainsKey(element))
                otherDefaultValues[element] = value;
            else
                otherDefaultValues.Add(element, value);
        }

        public string GetElementValue(string element)
        {
            // Without an image every element, including the image id, reads as empty, so repeat,
            // position and attachment are not emitted on their own.
            if (string.IsNullOrEmpty(imageFileName))
            {
                return string.Empty;
            }
            switch (element.ToLower())
            {
                case "background-repeat":
                    {
                        BackgroundElement.RepeatEnum repeat = acceptRepeatValue();
                        return BackgroundElement.repeatToString(repeat);
                    }
                case "background-position":
                    {
                        return acceptPosition();
                    }
                case "background-attachment":
                    {
                        BackgroundElement.AttachmentEnum attachment = acceptAttachment();
                        return BackgroundElement.attachmentToString(attachment);
                    }
                case "background-image-ident":
                    return imageId;
            }
            // Unknown element names read as empty.
            return string.Empty;
        }

        #endregion

        private void ShowPreview()
        {
            if (eventsLock > 0) return;
            string position = acceptPosition();
            string repeat = BackgroundElement.repeatToString(acceptRepeatValue());
            string attachment = BackgroundElement.attachmentToString(acceptAttachment());

            string imageUrl = "file:///" + fullImageFileName.Replace("\\", "/");
            string html = HTMLPreviewCodeGenerator.GenerateCodeForBackgroundImage(imageUrl, position, repeat, attachment);
            // Requires parentWindow; the generated HTML is handed to it for display.
            parentWindow.ShowPreview(html);
        }

        private void cbAlign_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            showPictureList();
        }

        private Quaretix.InShop.LayoutModule.Skin getSelectedSkin()
        {
            // Requires parentWindow to be set.
            return this.parentWindow.SelectedSkin;
        }

        private void showPictureList()
        {
            EnsurePictureList();
            pictureList.SelectedSkin = this.getSelectedSkin();
            pictureList.Parent = this.ParentForm;
            // The popup anchor lies at the picture box's horizontal centre, raised by half the
            // list height. With Left 3, Width 134, Top 7 and a list height of 200 it is (70, -93).
            Point location = new Point(pictureBox1.Left + pictureBox1.Width / 2, pictureBox1.Top - pictureList.Height / 2);
            pictureList.SelectedName = imageFileName;
            pictureList.PopUp(location, this);
        }

        /// <summary>
        /// Each combo handler refreshes the preview and then saves, so the host sees every change
        /// at once.
        /// </summary>
        private void cbRepeat_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowPreview();
            SaveData();
        }

        private void cbPositionX_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowPreview();
            SaveData();
        }

        private void cbPositionY_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowPreview();
            SaveData();
        }

        private void cbAttachment_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowPreview();
            SaveData();
        }

        private void btnClearImage_Click(object sender, EventArgs e)
        {
            // Only the file name is cleared; imageId stays, but GetElementValue reports empty for
            // every element while the name is empty.
            imageFileName = string.Empty;
            this.fullImageFileName = getEmptyImagePath();
            showImage(imageFileName);
            btnClearImage.Visible = false;
            ShowPreview();
            SaveData();
        }
    }
}

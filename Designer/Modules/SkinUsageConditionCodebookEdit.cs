/*
 * Lets a designer user edit a skin usage condition: one `UserControl` with three paired rows
 * (department level, manufacturer, language), each made of a checkbox, a read-only text box and a
 * "…" picker button. The hosting `MasterEditForm` drives it through `IMasterEditControl`. It
 * assigns `Infrastructure`, `MasterEditForm` and `ActualItem`, then calls `IndexChanged` to load
 * the item into the controls, and later calls `UpdateObject` to push the item into the active
 * `Profile` and save it. Checkbox and picker handlers write straight into the edited
 * `SkinUsageCondition` and raise `DataChanged`, which flags the panel dirty and notifies the
 * master form. `UpdateGUIData` is the single routine that rebuilds every row from the item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.GUI.Dialogs;
using Quaretix.InShop.LayoutModule;
using Quaretix.InShop.Misc.Exceptions;

namespace Quaretix.InShop.Designer.Modules
{
    /// <summary>
    /// Designer control for editing SkinUsageConditions
    /// </summary>
    public class SkinUsageConditionCodebookEdit : UserControl, IMasterEditControl
    {
        /// <summary>
        /// Controls come in three rows of checkbox, text box and picker button, one row each for
        /// level, manufacturer and language; a checked box means that condition field is set on the
        /// item.
        /// </summary>
        private Button btnSelectLanguage;
        private TextBox tbLanguage;
        private CheckBox cbLanguage;
        private Button btnSelectManufacturer;
        private TextBox tbManufacturer;
        private CheckBox cbManufacturer;
        private Button btnSelectLevel;
        private TextBox tbLevel;
        private CheckBox cbLevel;

        /// <summary>
        /// Designer component container; it is disposed in `Dispose` only when it is not null.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Tato promenna drzi stav dat (nebo vlasnosti), ktere jsou v tomto panelu. Pokud je promenna nastavena na true, data
        /// nebo vlastnosti jsou v panelu bud novy (jeste se neulozily do kolekce), nebo se zmenily oproti ulozenym datum (nebo prave ulozenym vlastnostem)
        /// </summary>
        private bool dataChanged = false;

        /// <summary>
        /// Shared designer state, supplying the language manager for every string shown here and
        /// the business core whose active profile is saved; it must be assigned before `UpdateGUI`,
        /// `UpdateGUIData` or `UpdateObject` run.
        /// </summary>
        private DesignerInfrastructure infrastructure;
        private InterModuleMethodInvoker invoker;
        private EditorModes editorMode;
        /// <summary>
        /// Host form that receives dirty notifications, provides the codebook used by
        /// `CreateNewItem`, and is refreshed when a save is declined.
        /// </summary>
        private MasterEditForm masterEditForm;
        /// <summary>
        /// While true, `DataChanged` still marks the panel dirty but does not forward the
        /// notification to the master form; `IndexChanged` raises it around the reload.
        /// </summary>
        private bool disableEvents = false;
        /// <summary>
        /// Edited object, held as the base type; `ActualItemObject` casts it to
        /// `SkinUsageCondition` on every access.
        /// </summary>
        private BaseBusinessObject actualItem;
        #region constructor ans destructor
        /// <summary>
        /// Creates new object of panel, which displays detail of SkinUsageCondition
        /// </summary>
        public SkinUsageConditionCodebookEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion constructor ans destructor

        #region Component Designer generated code
        /// <summary>
        /// Lays the rows out top to bottom at y = 15 (level), 42 (manufacturer) and 69 (language).
        /// The checkbox captions set here are replaced by localized strings in `UpdateGUI`.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSelectLanguage = new System.Windows.Forms.Button();
            this.tbLanguage = new System.Windows.Forms.TextBox();
            this.cbLanguage = new System.Windows.Forms.CheckBox();
            this.btnSelectManufacturer = new System.Windows.Forms.Button();
            this.tbManufacturer = new System.Windows.Forms.TextBox();
            this.cbManufacturer = new System.Windows.Forms.CheckBox();
            this.btnSelectLevel = new System.Windows.Forms.Button();
            this.tbLevel = new System.Windows.Forms.TextBox();
            this.cbLevel = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnSelectLanguage
            // 
            this.btnSelectLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectLanguage.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectLanguage.Location = new System.Drawing.Point(360, 69);
            this.btnSelectLanguage.Name = "btnSelectLanguage";
            this.btnSelectLanguage.Size = new System.Drawing.Size(18, 21);
            this.btnSelectLanguage.TabIndex = 23;
            this.btnSelectLanguage.Text = "…";
            this.btnSelectLanguage.UseVisualStyleBackColor = false;
            this.btnSelectLanguage.Click += new System.EventHandler(this.btnSelectLanguage_Click);
            // 
            // tbLanguage
            // 
            this.tbLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLanguage.Location = new System.Drawing.Point(195, 69);
            this.tbLanguage.Name = "tbLanguage";
            this.tbLanguage.ReadOnly = true;
            this.tbLanguage.Size = new System.Drawing.Size(162, 21);
            this.tbLanguage.TabIndex = 22;
            // 
            // cbLanguage
            // 
            this.cbLanguage.AutoSize = true;
            this.cbLanguage.BackColor = System.Drawing.Color.Transparent;
            this.cbLanguage.Location = new System.Drawing.Point(18, 72);
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Size = new System.Drawing.Size(158, 17);
            this.cbLanguage.TabIndex = 21;
            this.cbLanguage.Text = "Pokud je aktivní tento jazyk";
            this.cbLanguage.UseVisualStyleBackColor = false;
            this.cbLanguage.CheckedChanged += new System.EventHandler(this.cbLanguage_CheckedChanged);
            // 
            // btnSelectManufacturer
            // 
            this.btnSelectManufacturer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectManufacturer.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectManufacturer.Location = new System.Drawing.Point(360, 42);
            this.btnSelectManufacturer.Name = "btnSelectManufacturer";
            this.btnSelectManufacturer.Size = new System.Drawing.Size(18, 21);
            this.btnSelectManufacturer.TabIndex = 20;
            this.btnSelectManufacturer.Text = "…";
            this.btnSelectManufacturer.UseVisualStyleBackColor = false;
            this.btnSelectManufacturer.Click += new System.EventHandler(this.btnSelectManufacturer_Click);
            // 
            // tbManufacturer
            // 
            this.tbManufacturer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbManufacturer.Location = new System.Drawing.Point(195, 42);
            this.tbManufacturer.Name = "tbManufacturer";
            this.tbManufacturer.ReadOnly = true;
            this.tbManufacturer.Size = new System.Drawing.Size(162, 21);
            this.tbManufacturer.TabIndex = 19;
            // 
            // cbManufacturer
            // 
            this.cbManufacturer.AutoSize = true;
            this.cbManufacturer.BackColor = System.Drawing.Color.Transparent;
            this.cbManufacturer.Location = new System.Drawing.Point(18, 45);
            this.cbManufacturer.Name = "cbManufacturer";
            this.cbManufacturer.Size = new System.Drawing.Size(166, 17);
            this.cbManufacturer.TabIndex = 18;
            this.cbManufacturer.Text = "Pokud je výrobek od výrobce";
            this.cbManufacturer.UseVisualStyleBackColor = false;
            this.cbManufacturer.CheckedChanged += new System.EventHandler(this.cbManufacturer_CheckedChanged);
            // 
            // btnSelectLevel
            // 
            this.btnSelectLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectLevel.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectLevel.Location = new System.Drawing.Point(360, 15);
            this.btnSelectLevel.Name = "btnSelectLevel";
            this.btnSelectLevel.Size = new System.Drawing.Size(18, 21);
            this.btnSelectLevel.TabIndex = 17;
            this.btnSelectLevel.Text = "…";
            this.btnSelectLevel.UseVisualStyleBackColor = false;
            this.btnSelectLevel.Click += new System.EventHandler(this.btnSelectLevel_Click);
            // 
            // tbLevel
            // 
            this.tbLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLevel.Location = new System.Drawing.Point(195, 15);
            this.tbLevel.Name = "tbLevel";
            this.tbLevel.ReadOnly = true;
            this.tbLevel.Size = new System.Drawing.Size(162, 21);
            this.tbLevel.TabIndex = 16;
            // 
            // cbLevel
            // 
            this.cbLevel.AutoSize = true;
            this.cbLevel.BackColor = System.Drawing.Color.Transparent;
            this.cbLevel.Location = new System.Drawing.Point(18, 18);
            this.cbLevel.Name = "cbLevel";
            this.cbLevel.Size = new System.Drawing.Size(167, 17);
            this.cbLevel.TabIndex = 15;
            this.cbLevel.Text = "Pokud je aktivní toto oddělení";
            this.cbLevel.UseVisualStyleBackColor = false;
            this.cbLevel.CheckedChanged += new System.EventHandler(this.cbLevel_CheckedChanged);
            // 
            // SkinUsageConditionCodebookEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnSelectLanguage);
            this.Controls.Add(this.tbLanguage);
            this.Controls.Add(this.cbLanguage);
            this.Controls.Add(this.btnSelectManufacturer);
            this.Controls.Add(this.tbManufacturer);
            this.Controls.Add(this.cbManufacturer);
            this.Controls.Add(this.btnSelectLevel);
            this.Controls.Add(this.tbLevel);
            this.Controls.Add(this.cbLevel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "SkinUsageConditionCodebookEdit";
            this.Size = new System.Drawing.Size(398, 113);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region public functions
        /// <summary>
        /// Update some GUI properties according to the current language
        /// </summary>
        public void UpdateGUI()
        {
            // The header and `CurrentWindowText` use the same rule: one string ID in `emEdit`
            // mode, another in every other mode.
            this.masterEditForm.HeaderText =
                this.editorMode == EditorModes.emEdit
                    ? this.infrastructure.LanguageManager.GetString(1100)
                    : this.infrastructure.LanguageManager.GetString(1104);
            this.cbLevel.Text = this.infrastructure.LanguageManager.GetString(1107);
            this.cbManufacturer.Text = this.infrastructure.LanguageManager.GetString(1108);
            this.cbLanguage.Text = this.infrastructure.LanguageManager.GetString(1109);
            // All three boxes get the same string ID 73 that `UpdateGUIData` shows for an unset
            // field, so this wipes any displayed item names until the next `UpdateGUIData`.
            this.tbLanguage.Text = this.tbLevel.Text = this.tbManufacturer.Text =
                                                           this.infrastructure.LanguageManager.GetString(73);
        }

        #region IMasterEditControl Members
        /// <summary>
        /// Returns item being edited
        /// </summary>
        public SkinUsageCondition ActualItemObject
        {
            // A null `actualItem` yields null here, and a non-`SkinUsageCondition` object throws
            // `InvalidCastException`; the handlers below dereference this result directly.
            get { return (SkinUsageCondition)this.actualItem; }
        }

        /// <summary>
        /// Returns the text which identifies currently active window
        /// </summary>
        public string CurrentWindowText
        {
            get
            {
                return this.editorMode == EditorModes.emEdit
                           ? this.infrastructure.LanguageManager.GetString(1100)
                           : this.infrastructure.LanguageManager.GetString(1104);
            }
        }

        /// <summary>
        /// Must be called when some user changes anything in the master edit window
        /// </summary>
        public void DataChanged()
        {
            // The dirty flag is set even when `disableEvents` suppresses the form notification.
            this.dataChanged = true;

            // abychom zabranili vyvolavani udalosti pri nastaveni masky atd
            if (!this.disableEvents)
                this.masterEditForm.DataChanged();
        }

        /// <summary>
        /// Must be called when the master editor form is closing
        /// </summary>
        public void MasterFormClosing()
        {
        }

        /// <summary>
        /// Centrall point which holds the actual designer state
        /// </summary>
        public DesignerInfrastructure Infrastructure
        {
            get { return infrastructure; }
            set
            {
                infrastructure = value;
            }
        }

        public InterModuleMethodInvoker Invoker
        {
            get { return invoker; }
            set
            {
                invoker = value;
            }
        }

        /// <summary>
        /// Must be called when the selected item is changed to another item in the codebook
        /// </summary>
        public void IndexChanged()
        {
            // With no item loaded, the controls and the dirty flag are left as they were.
            if (this.actualItem == null) return;

            this.disableEvents = true;
            this.UpdateGUIData();
            this.disableEvents = false;
            // Cleared after the reload so that a freshly shown item counts as unchanged.
            this.dataChanged = false;
        }

        /// <summary>
        /// Called when a new language is designated as the active language
        /// </summary>
        public void ActiveLanguageChanged() { }

        /// <summary>
        /// Called when a new currency is designated as the default currency
        /// </summary>
        public void DefaultCurrencyChanged() { }

        /// <summary>
        /// Rebuilds all three rows from the item. Setting `Checked` here fires the `CheckedChanged`
        /// handlers, but each checkbox is made to match whether its field is null, so neither
        /// handler branch applies. Unchecking with a null field does not clear anything, and
        /// checking with a set field does not open a picker; only the picker buttons' enabled state
        /// is touched.
        /// </summary>
        void UpdateGUIData()
        {
            if (this.actualItem == null) return;
            if (this.ActualItemObject.Level == null)
            {
                this.cbLevel.Checked = false;
                this.tbLevel.Text = this.infrastructure.LanguageManager.GetString(73);
            }
            else
            {
                this.cbLevel.Checked = true;
                // The level name comes from its selected-language attributes when they exist, and
                // from the object's text ID otherwise.
                this.tbLevel.Text = this.ActualItemObject.Level.SelectedLevelLangAttrs != null ?
                    this.ActualItemObject.Level.SelectedLevelLangAttrs.Name : this.ActualItemObject.Level.ISObject.TextID;
            }
            if (this.ActualItemObject.Manufacturer == null)
            {
                this.cbManufacturer.Checked = false;
                this.tbManufacturer.Text = this.infrastructure.LanguageManager.GetString(73);
            }
            else
            {
                this.cbManufacturer.Checked = true;
                this.tbManufacturer.Text = this.ActualItemObject.Manufacturer.Name;
            }
            if (this.ActualItemObject.Language == null)
            {
                this.cbLanguage.Checked = false;
                this.tbLanguage.Text = this.infrastructure.LanguageManager.GetString(73);
            }
            else
            {
                this.cbLanguage.Checked = true;
                this.tbLanguage.Text = this.ActualItemObject.Language.Name;
            }
            // A row's text box and picker are enabled only while its checkbox is ticked. For
            // example, an item with only Manufacturer set leaves the level and language rows
            // disabled and showing string 73.
            this.tbLanguage.Enabled = this.btnSelectLanguage.Enabled = this.cbLanguage.Checked;
            this.tbManufacturer.Enabled = this.btnSelectManufacturer.Enabled = this.cbManufacturer.Checked;
            this.tbLevel.Enabled = this.btnSelectLevel.Enabled = this.cbLevel.Checked;
        }
        /// <summary>
        /// Item with actual data
        /// </summary>
        public BaseBusinessObject ActualItem
        {
            get
            {
                return this.actualItem;
            }
            set
            {
                this.actualItem = value;
            }
        }

        /// <summary>
        /// Tries to save the data shown in the panel to the object
        /// </summary>
        /// <param name="showMessage">Show messages to user?</param>
        /// <param name="checkVersion">Check for old version of the save data</param>
        /// <returns>True if the object was saved successfuly, false otherwize</returns>
        public bool UpdateObject(bool showMessage, bool checkVersion)
        {
            // Pokud se zmenily data. Pokud jsou jejich zmeny, ale nemohou se ulozit z puvodnimu chovani je zahodit.
            if (showMessage && this.dataChanged)
            {
                // With unsaved edits and `showMessage` set, the user is asked first. Answering No
                // returns true without saving and without clearing the edits already written into
                // the item.
                DialogResult dr = StandardHTMLDialog.Show(this.infrastructure.LanguageManager.GetString(69),
                                                          this.infrastructure.LanguageManager.GetString(68),
                                                          System.Windows.Forms.MessageBoxButtons.YesNo,
                                                          System.Windows.Forms.MessageBoxIcon.Question,
                                                          this.infrastructure.LanguageManager);

                if (dr == DialogResult.No)
                    return true;
            }
            // At least one of the three conditions must be ticked; with all three unticked, a
            // warning is shown and false is returned before anything reaches the profile.
            if (!(this.cbLanguage.Checked || this.cbLevel.Checked || this.cbManufacturer.Checked))
            {
                StandardHTMLDialog.Show(this.infrastructure.LanguageManager.GetString(1123),
                                                  this.infrastructure.LanguageManager.GetString(1122),
                                                  MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            try
            {
                // A new item is added to the active profile and an existing one is edited in
                // place. In both cases the whole profile is then saved with the requested version
                // check.
                if (this.actualItem.GetTotalSaveState() == EnumSaveState.STNew)
                    ((Profile)this.infrastructure.BusinessCore.ActiveProfile).AddNewSkinUsageCondition((SkinUsageCondition)actualItem);
                else
                    ((Profile)this.infrastructure.BusinessCore.ActiveProfile).EditSkinUsageCondition((SkinUsageCondition)actualItem);
                ((Profile)this.infrastructure.BusinessCore.ActiveProfile).Save(checkVersion);
                // Reached only after a save that did not throw, so the dirty flag reflects the
                // persisted state.
                this.dataChanged = false;
                return true;
            }
            catch (EObjectOldVersion)
            {
                // The stored data is newer than the copy being saved, and the user chooses whether
                // to save anyway.
                DialogResult dr = StandardHTMLDialog.Show(this.infrastructure.LanguageManager.GetString(204), this.infrastructure.LanguageManager.GetString(205), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    // Retries with the version check off. `dataChanged` is still true at this
                    // point, so when `showMessage` is set the confirmation question appears again.
                    return this.UpdateObject(showMessage, false);
                }
                else
                    this.masterEditForm.RefreshActualItem();
                // Declining reloads the item through the master form, and the save counts as
                // failed.
                return false;
            }
        }

        /// <summary>
        /// Indicates if some data were changed in the index control or not
        /// </summary>
        public bool IsDataChanged
        {
            get
            {
                return this.dataChanged;
            }
        }
        /// <summary>
        /// Returns this control
        /// </summary>
        public System.Windows.Forms.UserControl ClientUserControl
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Gets or sets editor mode
        /// </summary>
        public EditorModes EditorMode
        {
            get
            {
                return this.editorMode;
            }
            set
            {
                this.editorMode = value;
            }
        }

        /// <summary>
        /// Sets the master edit form containing this control
        /// </summary>
        public MasterEditForm MasterEditForm
        {
            set
            {
                this.masterEditForm = value;
            }
        }
        /// <summary>
        /// Creates new item which is automaticaly added to appropriate code book
        /// </summary>
        /// <returns>Newly created item to add</returns>
        public BaseBusinessObject CreateNewItem()
        {
            // The new condition is created by the codebook's layout module and is tied to that
            // codebook's profile and skin; the master form's codebook must therefore be a
            // `SkinUsageConditionCodebook`.
            SkinUsageCondition skinUsageCondition = ((SkinUsageConditionCodebook)this.masterEditForm.Codebook).LayoutModule.CreateSkinUsageCondition();
            skinUsageCondition.Profile = ((SkinUsageConditionCodebook)this.masterEditForm.Codebook).Profile;
            skinUsageCondition.Skin = ((SkinUsageConditionCodebook)this.masterEditForm.Codebook).Skin;
            return skinUsageCondition;
        }

        /// <summary>
        /// Sets the input focus to the default edit control
        /// </summary>
        public void FocusDefaultControl() { }

        /// <summary>
        /// Called by the master edit form when the actual item is changing.
        /// </summary>
        /// <param name="item">Next item to be shown.</param>
        public BaseBusinessObject OnActualItemChanging(BaseBusinessObject item)
        {
            // Accepts the next item unchanged; this panel never swaps or vetoes it.
            return item;
        }

        /// <summary>
        /// Refresh item in collection
        /// </summary>
        /// <param name="index">Item index.</param>
        /// <param name="dataCollection">Profile collection.</param>
        /// <returns>True when collection has been refreshed.</returns>
        public bool RefreshItemInCollection(int index, SortedCollection dataCollection)
        {
            // Always reports that it did not refresh the collection, leaving that work to the
            // caller.
            return false;
        }
        #endregion //IMasterEditControl Members
        #endregion public functions

        #region Event Handlers
        #region GUI
        /// <summary>
        /// Level
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void cbLevel_CheckedChanged(object sender, System.EventArgs e)
        {
            // Unticking clears the level on the item and refreshes the row. Ticking while no level
            // is set opens the picker at once, so the box is never left ticked with an empty
            // field.
            this.btnSelectLevel.Enabled = this.cbLevel.Checked;
            if (!this.cbLevel.Checked && this.ActualItemObject.Level != null)
            {
                this.ActualItemObject.Level = null;
                this.DataChanged();
                this.UpdateGUIData();
                return;
            }
            if (this.cbLevel.Checked && this.ActualItemObject.Level == null)
                this.btnSelectLevel_Click(sender, e);
        }

        /// <summary>
        /// Manufacturer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void cbManufacturer_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same pattern as the level row: unticking clears the manufacturer, and ticking an
            // empty field opens the manufacturer picker.
            this.btnSelectManufacturer.Enabled = this.cbManufacturer.Checked;
            if (!this.cbManufacturer.Checked && this.ActualItemObject.Manufacturer != null)
            {
                this.ActualItemObject.Manufacturer = null;
                this.DataChanged();
                this.UpdateGUIData();
                return;
            }
            if (this.cbManufacturer.Checked && this.ActualItemObject.Manufacturer == null)
                this.btnSelectManufacturer_Click(sender, e);
        }

        /// <summary>
        /// Language
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void cbLanguage_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same pattern as the level row, applied to the item's language.
            this.btnSelectLanguage.Enabled = this.cbLanguage.Checked;
            if (!this.cbLanguage.Checked && this.ActualItemObject.Language != null)
            {
                this.ActualItemObject.Language = null;
                this.DataChanged();
                this.UpdateGUIData();
                return;
            }
            if (this.cbLanguage.Checked && this.ActualItemObject.Language  == null)
                this.btnSelectLanguage_Click(sender, e);
        }

        /// <summary>
        /// Shared by the ellipsis button and by ticking the level checkbox.
        /// </summary>
        void btnSelectLevel_Click(object sender, System.EventArgs e)
        {
            Level selected = CategorySelectorHelper.ShowDialog();
                
            // A null result means nothing was chosen. If the item still has no level, the box is
            // unticked; that re-enters `cbLevel_CheckedChanged`, which only disables the picker
            // because the field is already null.
            if (selected != null)
            {
                this.ActualItemObject.Level = selected;
                this.DataChanged();
            }
            else
            {
                if (this.ActualItemObject.Level == null)
                    this.cbLevel.Checked = false;
            }
            // Runs in both branches so the text and enabled state match the item, for example
            // showing the new level's name after a pick.
            this.UpdateGUIData();
        }

        void btnSelectManufacturer_Click(object sender, System.EventArgs e)
        {
            // The codebook is opened for single selection (first argument false) and returns a
            // list of the chosen objects.
            List<BaseBusinessObject> selected = CodebookHelper.ShowCodebookForSelection(false,
                                                                                         new ManufacturersCodebook(),
                                                                                         this.infrastructure,
                                                                                 this.infrastructure.InterModuleMethodInvoker);
            // Only a result of exactly one object is applied. An empty result counts as a cancel
            // and unticks the box if no manufacturer was set before.
            if (selected.Count == 1)
            {
                this.ActualItemObject.Manufacturer = (Manufacturer)selected[0];
                this.DataChanged();
            }
            else
            {
                if (this.ActualItemObject.Manufacturer == null)
                    this.cbManufacturer.Checked = false;
            }
            this.UpdateGUIData();
        }

        void btnSelectLanguage_Click(object sender, System.EventArgs e)
        {
            // Mirrors the manufacturer picker, but uses the languages codebook and stores the
            // result as the item's `Language`.
            List<BaseBusinessObject> selected = CodebookHelper.ShowCodebookForSelection(false,
                                                                                         new LanguagesCodebook(),
                                                                                         this.infrastructure,
                                                                                 this.infrastructure.InterModuleMethodInvoker);
            // A result other than one selection keeps any existing language. If there was none,
            // the box is unticked and the row disabled.
            if (selected.Count == 1)
            {
                this.ActualItemObject.Language = (Language)selected[0];
                this.DataChanged();
            }
            else
            {
                if (this.ActualItemObject.Language == null)
                    this.cbLanguage.Checked = false;
            }
            this.UpdateGUIData();
        }
        #endregion
        #endregion Event Handlers
    }
}

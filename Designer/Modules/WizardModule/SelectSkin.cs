/*
 * Lists every skin in a wizard page and hands the chosen one to the layout wizard. When the page
 * loads, it builds a layout module from the shared infrastructure, loads the profiles and fills
 * the list box with skin names. Each skin is tagged by comparing it with the first profile's skin
 * usage conditions. If no skin turns out to be the default, a default condition is saved for the
 * first skin. Changing the selection writes the skin to LayoutWizard.Instance.skin, and
 * ValidAndSave only lets the wizard continue once some skin is set there.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.LayoutModule;
using Quaretix.InShop.Modules;

#endregion

namespace Quaretix.InShop.Designer.Modules.WizardModule
{
	public class SelectSkin : UserControl, IWizardPage
	{
        public SelectSkin()
        {
            InitializeComponent();
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblSkinHelper;
        private System.Windows.Forms.Button btnSetAsDefaultSkin;
        private System.Windows.Forms.Label lblSkinList;
        private System.Windows.Forms.ListBox lbSkins;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblSkinHelper = new System.Windows.Forms.Label();
            this.btnSetAsDefaultSkin = new System.Windows.Forms.Button();
            this.lblSkinList = new System.Windows.Forms.Label();
            this.lbSkins = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lblSkinHelper
            // 
            this.lblSkinHelper.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSkinHelper.BackColor = System.Drawing.SystemColors.Info;
            this.lblSkinHelper.Location = new System.Drawing.Point(3, 134);
            this.lblSkinHelper.Name = "lblSkinHelper";
            this.lblSkinHelper.Size = new System.Drawing.Size(500, 108);
            this.lblSkinHelper.TabIndex = 10;
            this.lblSkinHelper.Text = "Popis pruvodce";
            // 
            // btnSetAsDefaultSkin
            // 
            this.btnSetAsDefaultSkin.Location = new System.Drawing.Point(3, 108);
            this.btnSetAsDefaultSkin.Name = "btnSetAsDefaultSkin";
            this.btnSetAsDefaultSkin.Size = new System.Drawing.Size(239, 23);
            this.btnSetAsDefaultSkin.TabIndex = 11;
            this.btnSetAsDefaultSkin.Text = "Nastavit jako vychozi skin";
            this.btnSetAsDefaultSkin.UseVisualStyleBackColor = true;
            // 
            // lblSkinList
            // 
            this.lblSkinList.AutoSize = true;
            this.lblSkinList.Location = new System.Drawing.Point(0, 12);
            this.lblSkinList.Name = "lblSkinList";
            this.lblSkinList.Size = new System.Drawing.Size(180, 13);
            this.lblSkinList.TabIndex = 12;
            this.lblSkinList.Text = "Seznam skinu, ktere jsou k dispozici:";
            // 
            // lbSkins
            // 
            this.lbSkins.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSkins.FormattingEnabled = true;
            this.lbSkins.Location = new System.Drawing.Point(3, 33);
            this.lbSkins.Name = "lbSkins";
            this.lbSkins.Size = new System.Drawing.Size(500, 69);
            this.lbSkins.TabIndex = 13;
            this.lbSkins.SelectedIndexChanged += new System.EventHandler(this.lbSkins_SelectedIndexChanged);
            // 
            // SelectSkin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbSkins);
            this.Controls.Add(this.lblSkinList);
            this.Controls.Add(this.btnSetAsDefaultSkin);
            this.Controls.Add(this.lblSkinHelper);
            this.Name = "SelectSkin";
            this.Size = new System.Drawing.Size(506, 282);
            this.Load += new System.EventHandler(this.SelectSkin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region IWizardPage Members

        public string PageKey
        {
            // The static Key, so the wizard can look this page up by the same string that other
            // pages use to point at it.
            get { return SelectSkin.Key; }
        }

        public string MainNextPageKey
        {
            // Moves on to the schema selection page.
            get { return SelectSchema.Key; }
        }

        public string NextPageKey
        {
            // There is no branching, so the next page is always the main next page.
            get { return this.MainNextPageKey; }
        }

        public string PageCaption
        {
            get { return string.Empty; }
        }

        private DefaultWizard _wizard;
        public DefaultWizard Wizard
        {
            get
            {
                return _wizard;
            }
            set
            {
                _wizard = value;
            }
        }

        public bool ValidAndSave()
        {
            try
            {
                // Blocks moving on only when the wizard has no skin and nothing is selected here.
                if (LayoutWizard.Instance.skin == null && selectedSkin == null)
                    return false;

                // A skin already held by the wizard is kept. The selection is copied only when the
                // wizard has none.
                if (LayoutWizard.Instance.skin == null && selectedSkin != null)
                    LayoutWizard.Instance.skin = selectedSkin;

                return true;
            }
            catch (Exception ex)
            {
                Codebooks.ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
                return false;
            }
        }

        public static string Key
        {
            get { return "SelectSkin"; } // $LANGUAGE$
        }

        public string HelpKeyword
        {
            get { return string.Empty; }
        }

        public void Shown()
        {
        }

        public bool CanClose
        {
            get { return true; }
        }


        public void WizardClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }

        #endregion

        #region Private Members

        SkinCollection skins;
        Skin selectedSkin = null;
        ProfileCollection profiles = null;
        Quaretix.InShop.LayoutModule.LayoutModule layoutModule = null;

        #endregion

        private void SelectSkin_Load(object sender, EventArgs e)
        {
            this.Dock = DockStyle.Fill;
            // The profiles must be loaded before ShowSkinsInSelectedProfile, which reads
            // profiles[0].
            layoutModule = new Quaretix.InShop.LayoutModule.LayoutModule(InstanceInfo.Infrastructure.DbEngine, InstanceInfo.Infrastructure.LogObject, InstanceInfo.Infrastructure.CacheManager, InstanceInfo.Infrastructure.BusinessCore);
            profiles = layoutModule.GetProfiles();
            lblSkinList.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(3633); // $LANGUAGE$
            lblSkinHelper.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(3634);
            btnSetAsDefaultSkin.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(3635);
            // Gives Dispose a container to release.
            components = new Container();
            ShowSkinsInSelectedProfile();
        }

        /// <summary>
        /// Zobrazi vsechny skiny v profilu
        /// </summary>
        private void ShowSkinsInSelectedProfile()
        {
            // Saved before Items.Clear(), which drops the selection, so it can be restored
            // afterwards.
            int index = lbSkins.SelectedIndex;
            skins = layoutModule.GetAllSkins();
            lbSkins.BeginUpdate();
            try
            {
                lbSkins.Items.Clear();
                bool isSkinDefault = false;
                // List items are added in the same order as skins, so a list index can be used
                // directly as an index into skins.
                for (int i = 0; i < skins.Count; i++)
                {
                    Skin skin = skins[i] as Skin;

                    lbSkins.Items.Add(skin.Name);
                    // Sets the shared business core's active profile to the first profile.
                    // SetFirstSkinAsDefault depends on this being set, because it reads
                    // ActiveProfile.
                    InstanceInfo.Infrastructure.BusinessCore.ActiveProfile = profiles[0] as Profile;

                    SkinUsageConditionCollection skinUsages = (InstanceInfo.Infrastructure.BusinessCore.ActiveProfile as Profile).AllSkinUsageConditions;
                    bool isDefault = SetSkinTag(skin, skinUsages);
                    if (isDefault)
                        isSkinDefault = true;
                }

                if (isSkinDefault == false)
                {
                    // With an empty skin collection, skins[0] throws here, and the catch below
                    // logs the exception.
                    SetFirstSkinAsDefault();
                }
                if (index >= 0)
                {
                    // The old index is restored only if it is still in range. For example, with
                    // index 3 and only 3 items it is not restored, the selection stays at -1 and
                    // the button is disabled. Setting SelectedIndex raises SelectedIndexChanged,
                    // which passes the skin on to the wizard.
                    if (lbSkins.Items.Count - 1 >= index)
                        lbSkins.SelectedIndex = index;
                }
                else
                {
                    if (lbSkins.Items.Count > 0)
                        lbSkins.SelectedIndex = 0;
                }

                // The Tag values come from SetSkinTag, so every listed skin has an int Tag at this
                // point.
                btnSetAsDefaultSkin.Enabled = (lbSkins.SelectedIndex >= 0 && ((int)((skins[lbSkins.SelectedIndex] as Skin).Tag) != 2)); // 2 je pro defaultni skin
            }
            catch (Exception ex)
            {
                Codebooks.ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
            finally
            {
                lbSkins.EndUpdate();
            }
        }

        /// <summary>
        /// Nastavi skinu tagem: 0 - neni dostupny pro profil, 1 - je dostupny pro profil, 2 - je defaultni pro profil
        /// </summary>
        /// <returns>True pokud je skin defaultni</returns>
        private static bool SetSkinTag(Skin skin, SkinUsageConditionCollection cond)
        {
            bool ret = false; //default
            // A skin whose Tag is already set is left as it is, and the method returns false
            // whatever that Tag is.
            if (skin.Tag == null)
            {
                if (cond.Count == 0)
                    skin.Tag = 0;
                else
                {
                    skin.Tag = 0; // neni k dispozici pro profil - default hodnota
                    // The loop keeps going after a non-default match. For example, if the
                    // conditions are (skin 5, not default) and (skin 5, default), skin 5 first
                    // gets Tag 1, then Tag 2, and the method returns true.
                    for (int i = 0; i <= cond.Count - 1; i++)
                    {
                        if ((cond[i] as SkinUsageCondition).IDSkin == skin.PrimaryKey)
                        {
                            skin.Tag = 1; // je k dostupny profil
                            if ((cond[i] as SkinUsageCondition).IsDefault)
                            {
                                ret = true;
                                skin.Tag = 2; // je defaultni skin
                                break;
                            }
                        }
                    }
                }
            }

            return ret;
        }

        private void SetFirstSkinAsDefault()
        {
            // Creates a usage condition that marks the first skin as the default for the active
            // profile, then saves it through the skin.
            SkinUsageCondition usCond = new SkinUsageCondition(InstanceInfo.Infrastructure.BusinessCore);
            usCond.Profile = InstanceInfo.Infrastructure.BusinessCore.ActiveProfile as Profile;

            usCond.Skin = skins[0] as Skin;
            usCond.IsDefault = true;

            (skins[0] as Skin).AllSkinUsageConditions.Add(usCond);

            (skins[0] as Skin).Save();
        }

        private void lbSkins_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // If SelectedIndex is -1, the indexing throws and the exception is only logged, so
                // selectedSkin keeps its previous value.
                selectedSkin = skins[lbSkins.SelectedIndex] as Skin;
                LayoutWizard.Instance.skin = selectedSkin;
            }
            catch (Exception ex)
            {
                Codebooks.ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }
	}
}

/*
 * Fills a checked list and a default drop-down with every language the business core knows,
 * marking those the profile already offers and selecting its current default. On OK the chosen
 * default must be among the checked languages; then checked languages missing from the profile are
 * added, unchecked ones it holds are marked deleted, IsDefault is set on the rest, and the profile
 * is saved. The Profile setter must run before OK is pressed, because the save works on the stored
 * profile.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.LayoutModule;

namespace Quaretix.InShop.Designer.Modules.LayoutModule
{
    /// <summary>
    /// The languages a profile offers, and its default one: checked languages are offered, the
    /// chosen default must be one of them. OK saves the profile.
    /// </summary>
    public class ProfileSupportedLanguages : Form
    {
        private readonly CheckedListBox clbLanguages = new CheckedListBox();
        private readonly ComboBox cbDefault = new ComboBox();
        private Profile profile;

        public ProfileSupportedLanguages()
        {
            Languages.LanguageManager texts = InstanceInfo.Infrastructure.LanguageManager;
            Text = texts.GetString(1613);
            ClientSize = new System.Drawing.Size(300, 280);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            clbLanguages.SetBounds(10, 10, 280, 170);
            clbLanguages.CheckOnClick = true;
            Label lblDefault = new Label();
            lblDefault.Text = texts.GetString("ProfileSupportedLanguages.Default");
            lblDefault.SetBounds(10, 192, 120, 20);
            cbDefault.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDefault.SetBounds(130, 190, 160, 21);
            Button ok = new Button();
            ok.Text = "OK";
            ok.SetBounds(130, 240, 75, 24);
            // OK has no DialogResult of its own, so the form closes only when SaveLanguages sets
            // one; a failed check leaves the dialog open.
            ok.Click += (s, e) => SaveLanguages();
            Button cancel = new Button();
            cancel.Text = texts.GetString("ImageSelector.Cancel");
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(215, 240, 75, 24);
            Controls.AddRange(new Control[] { clbLanguages, lblDefault, cbDefault, ok, cancel });
            CancelButton = cancel;
        }

        public Profile Profile
        {
            // Write-only. Both lists get their own Item wrappers, added in the same order. When
            // the profile has no default, or its default is not in the language list, the
            // drop-down stays unselected and OK warns until one is chosen.
            set
            {
                profile = value;
                clbLanguages.Items.Clear();
                cbDefault.Items.Clear();
                ProfileLanguage defaultLanguage = profile.ProfileLanguages.FindDefaultInProfile();
                foreach (Language language in InstanceInfo.Infrastructure.BusinessCore.GetLanguages())
                {
                    // A language counts as offered when its IDLanguage matches a profile entry.
                    bool offered = profile.ProfileLanguages.Cast<ProfileLanguage>().Any(l => l.IDLanguage == language.IDLanguage);
                    clbLanguages.Items.Add(new Item(language), offered);
                    cbDefault.Items.Add(new Item(language));
                    if (defaultLanguage != null && defaultLanguage.IDLanguage == language.IDLanguage) cbDefault.SelectedIndex = cbDefault.Items.Count - 1;
                }
            }
        }

        private void SaveLanguages()
        {
            Item chosen = cbDefault.SelectedItem as Item;
            if (chosen == null || !clbLanguages.CheckedItems.Cast<Item>().Any(i => i.Language.IDLanguage == chosen.Language.IDLanguage))
            {
                GUI.Dialogs.StandardHTMLDialog.Show(Text, InstanceInfo.Infrastructure.LanguageManager.GetString("ProfileSupportedLanguages.DefaultNotOffered"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Example: the profile offers languages 1 and 2 with 1 as default; the user unchecks
            // 2, checks 3 and picks 3. Then 3 is created with IsDefault true, 2 is marked deleted,
            // and 1 gets IsDefault false.
            for (int i = 0; i < clbLanguages.Items.Count; i++)
            {
                int id = ((Item)clbLanguages.Items[i]).Language.IDLanguage;
                ProfileLanguage existing = profile.ProfileLanguages.Cast<ProfileLanguage>().FirstOrDefault(l => l.IDLanguage == id);
                if (clbLanguages.GetItemChecked(i) && existing == null)
                {
                    existing = (ProfileLanguage)profile.ProfileLanguages.CreateItem();
                    existing.IDLanguage = id;
                    profile.ProfileLanguages.Add(existing);
                }
                else if (!clbLanguages.GetItemChecked(i) && existing != null)
                {
                    existing.SignedAsDeleted(false);
                    // Skips the IsDefault step, so an entry marked deleted keeps its old flag.
                    continue;
                }
                // Here existing is null only for a language that is unchecked and not in the
                // profile.
                if (existing != null) existing.IsDefault = id == chosen.Language.IDLanguage;
            }
            profile.Save();
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }

        private class Item
        {
            public readonly Language Language;

            public Item(Language language)
            {
                Language = language;
            }

            public override string ToString()
            {
                // This is the text both lists display for each language.
                return Language.Name;
            }
        }
    }
}

/*
 * Lists profiles in a combo box and, for the chosen profile, shows all skins in an owner-drawn
 * list box marked by how that profile uses them. A profile change reloads its properties and
 * skins. A skin change may first ask to save pending edits, then syncs the template set, the
 * schema list, the usage condition codebook and the business core's active skin. Skin.Tag holds 0,
 * 1 or 2 (no usage, usage, default usage for the profile) and drives drawing and the default
 * button. The eventsLock and isRetry fields stop handlers from reacting to selections the code
 * makes itself, and btnSave.Enabled serves as the unsaved-changes flag.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.GUI.Components;
using Quaretix.InShop.Designer.GUI.Dialogs;
using Quaretix.InShop.LayoutModule;
using Quaretix.InShop.BusinessLayer;

namespace Quaretix.InShop.Designer.Modules.LayoutModule
{
	public partial class ModuleControl : UserControl
	{
		/// <summary>
		/// Vraci prelozenou hodnotu z jazykoveho souboru
		/// </summary>
		private string getText(string key)
		{
			// Delegates with an empty default, so a missing translation yields String.Empty.
			return getText(key, String.Empty);
		}
		/// <summary>
		/// Vraci prelozenou hodnotu z jazykoveho souboru
		/// </summary>
		private string getText(string key, string defValue)
		{
			string result = String.Empty;
			if (InstanceInfo.Infrastructure.LanguageManager != null)
			{
				// Keys get a fixed prefix in the "Normal" section, e.g. "QuerySaveChanges" is
				// looked up as "LayoutModuleConfigSkins.ModuleControl.QuerySaveChanges".
				result = InstanceInfo.Infrastructure.LanguageManager.GetString("Normal", "LayoutModuleConfigSkins.ModuleControl." + key);
			}
			// Both a missing language manager and an empty lookup fall back to defValue.
			if (String.IsNullOrEmpty(result)) return defValue;
			else return result;
		}
		/// <summary>
		/// Nacte seznam profilu pro zobrazeni do comboboxu
		/// </summary>
		private void LoadProfiles()
		{
			// The skin code indexes this profiles field by cbProfiles.SelectedIndex, so the combo
			// items must keep the same order as the collection.
			profiles = layoutModule.GetProfiles();
			cbProfiles.BeginUpdate();
			try
			{
				cbProfiles.Items.Clear();
				for (int isIndex = 0; isIndex <= profiles.Count - 1; isIndex++)
				{
					cbProfiles.Items.Add((profiles[isIndex] as Profile).ISObject.TextID);
				}
				// Clear resets the selection to -1, so selecting 0 raises SelectedIndexChanged,
				// which loads the first profile's properties and skins; with no profiles nothing
				// is selected.
				if (profiles.Count > 0) cbProfiles.SelectedIndex = 0;
			}
			finally
			{
				cbProfiles.EndUpdate();
			}
		}
		public void ShowSkinsInSelectedProfile()
		{
			// Remembered before Clear resets the selection, so the same position can be selected
			// again after the reload.
			int lastIndex = lbSkins.SelectedIndex;
			skins = layoutModule.GetAllSkins();
			lbSkins.BeginUpdate();
			try
			{
				lbSkins.Items.Clear();
				bool defaultUsageFound = false;
				for (int isIndex = 0; isIndex <= skins.Count - 1; isIndex++)
				{
					lbSkins.Items.Add(skins[isIndex]);
					Skin skin = (skins[isIndex] as Skin);
					// Each skin is checked against the conditions of the profile chosen in
					// cbProfiles, which also becomes the business core's active profile.
					InstanceInfo.Infrastructure.BusinessCore.ActiveProfile = (profiles[cbProfiles.SelectedIndex] as Profile);
					SkinUsageConditionCollection cond = (InstanceInfo.Infrastructure.BusinessCore.ActiveProfile as Profile).AllSkinUsageConditions;
					// SetSkinTag only evaluates skins whose Tag is still null; a skin already
					// tagged keeps its value and does not count toward defaultUsageFound.
					if (SetSkinTag(skin, cond)) defaultUsageFound = true;
				}
				// If no skin has a default usage, the first listed skin is given one and saved.
				if (!defaultUsageFound) SetFirstSkinAsDefault();
				if (lastIndex >= 0)
				{
					// E.g. with lastIndex 3 and five skins, index 3 is selected again; if the list
					// shrank to three items, nothing is selected.
					if (lbSkins.Items.Count - 1 >= lastIndex) lbSkins.SelectedIndex = lastIndex;
				}
				else
				{
					if (lbSkins.Items.Count > 0) lbSkins.SelectedIndex = 0;
				}
				// The button state depends on the Tag of the newly selected skin, so it is updated
				// after tagging.
				UpdateSetDefaultUsageCondidionButton();
			}
			finally
			{
				lbSkins.EndUpdate();
			}
		}
		/// <summary>
		/// Nastavene defaultniho pouziti skinu
		/// <remarks>
		/// Nastavi se pouziti prvniho skinu v seznamu na default, aby bylo aspon 1 schema pouzitelne
		/// </remarks>
		/// </summary>
		private void SetFirstSkinAsDefault()
		{
			// An empty list has no skin to make default.
			if (lbSkins.Items.Count == 0) return;
			// The condition ties the first listed skin to the business core's active profile,
			// which the caller sets beforehand.
			SkinUsageCondition c = new SkinUsageCondition(InstanceInfo.Infrastructure.BusinessCore);
			c.Profile = InstanceInfo.Infrastructure.BusinessCore.ActiveProfile as Profile;
			c.Skin = lbSkins.Items[0] as Skin;
			c.IsDefault = true;
			(lbSkins.Items[0] as Skin).AllSkinUsageConditions.Add(c);
			(lbSkins.Items[0] as Skin).Save();
		}
		/// <summary>
		/// Returns the list box selection, which is null when nothing is selected.
		/// </summary>
		public Skin SelectedSkin
		{
			get
			{
				return getSelectedSkin();
			}
		}
		/// <summary>
		/// Nastavi skinu tag a vraci true pokud je tag = 2 (defaultni)
		/// </summary>
		private static bool SetSkinTag(Skin skin, SkinUsageConditionCollection cond)
		{
			bool isDefaultUsageFound = false;
			// Only untagged skins are evaluated, so callers set Tag to null to force a recount.
			if (skin.Tag == null)
			{
				if (cond.Count == 0) skin.Tag = 0;
				else
				{
					skin.Tag = 0;
					// Tag becomes 1 when a condition for this skin exists and 2 as soon as a
					// matching one is default. E.g. conditions [A normal, A default] give skin A
					// Tag 2 and return true, while [A normal] gives 1 and false.
					for (int k = 0; k <= cond.Count - 1; k++)
					{
						if ((cond[k] as SkinUsageCondition).IDSkin == skin.PrimaryKey)
						{
							skin.Tag = 1;
							if ((cond[k] as SkinUsageCondition).IsDefault)
							{
								isDefaultUsageFound = true;
								skin.Tag = 2;
								break;
							}
						}
					}
				}
			}
			// Also false when the skin already had a Tag and was skipped.
			return isDefaultUsageFound;
		}
		private void cbProfiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowSelectedProfileProperties();
			// Skins are loaded after the properties and read the new cbProfiles.SelectedIndex.
			ShowSkinsInSelectedProfile();
		}
		private void urlReferenceControl_DataChanged(object sender, EventArgs e)
		{
			// Any edit in the URL control marks the form dirty.
			btnSave.Enabled = true;
		}
		private void lbSkins_Format(object sender, ListControlConvertEventArgs e)
		{
			// Shows the skin's TextID as the list text.
			e.Value = (e.ListItem as Skin).ISObject.TextID;
		}
		/// <summary>
		/// Zobrazí podmínky použití aktuálního skinu nad aktuálním profilem
		/// </summary>
		private void ShowSkinUsageConditions()
		{
			if (skins.Count == 0) return;
			Skin skin = lbSkins.SelectedItem as Skin;
			// The codebook is created and embedded in tpSkinUsageCondition only on first use, then
			// reused for later skins.
			if (skinUsageConditionCodebook == null)
			{
				skinUsageConditionCodebook = new SkinUsageConditionCodebook();
				skinUsageConditionCodebook.LayoutModule = layoutModule;
				CodebookHelper.InstantiateCodebook(tpSkinUsageCondition, false, skinUsageConditionCodebook, InstanceInfo.Infrastructure, InstanceInfo.Infrastructure.InterModuleMethodInvoker);
			}
			// Skin and profile are set before PrepareData so it loads the conditions for that
			// pair.
			skinUsageConditionCodebook.Skin = skin;
			skinUsageConditionCodebook.Profile = profiles[cbProfiles.SelectedIndex] as Profile;
			skinUsageConditionCodebook.PrepareData();
		}
		private void lbSkins_SelectedIndexChanged(object sender, EventArgs e)
		{
			// isRetry is true only while the Cancel branch below puts back the previous skin; the
			// event that change raises ends here.
			if (isRetry)
			{
				isRetry = false;
				return;
			}
			// Asks only when there are unsaved edits and the change did not come from code running
			// under eventsLock.
			if (btnSave.Enabled == true && eventsLock == 0)
			{
				switch (StandardHTMLDialog.Show(ParentForm.Text + " - " + InstanceInfo.Infrastructure.LanguageManager.GetString(1506), this.getText("QuerySaveChanges"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
				{
					// Yes saves the edits before the new skin loads; No falls through and the
					// edits are dropped.
					case System.Windows.Forms.DialogResult.Yes:
						btnSave_Click(btnSave, EventArgs.Empty);
						break;
					// Cancel reselects activeSkin and returns, so nothing is reloaded and the
					// edits stay pending.
					case DialogResult.Cancel:
						isRetry = true;
						lbSkins.SelectedItem = activeSkin;
						isRetry = false;
						return;
				}
			}
			// While eventsLock is above zero, the combo handlers treat selection changes as
			// loading, not as user edits.
			eventsLock += 1;
			try
			{
				btnPosLayout.Tag = null;
				UpdateSetDefaultUsageCondidionButton();
				// The template set is selected first so ShowPrefferedSchemata builds the list from
				// the skin's set.
				SelectTemplateSet();
				ShowPrefferedSchemata();
				activeSkin = lbSkins.SelectedItem as Skin;
				SelectSchema();
				InstanceInfo.Infrastructure.BusinessCore.ActiveSkin = activeSkin;
				ShowSkinUsageConditions();
				// Loading values is not an edit, so the dirty flag is cleared.
				btnSave.Enabled = false;
			}
			finally
			{
				eventsLock -= 1;
			}
			isRetry = false;
		}
		/// <summary>
		/// Vybere spravnou sadu podle toho co je nastaveno jako pouzivane ve skinu
		/// </summary>
		private bool SelectTemplateSet()
		{
			// Returns false when no skin is selected or its template set is not in the combo.
			if (lbSkins.SelectedItem == null) return false;
			for (int i = 0; i <= cbTemplateSets.Items.Count - 1; i++)
			{
				if ((cbTemplateSets.Items[i] as TemplateSet).PrimaryKey == (lbSkins.SelectedItem as Skin).TemplateSet.PrimaryKey)
				{
					// SelectedIndex is set only when it differs, so no extra change event is
					// raised.
					if (cbTemplateSets.SelectedIndex != i) cbTemplateSets.SelectedIndex = i;
					return true;
				}
			}
			return false;
		}
		private void lbSkins_DrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			// Index -1 is drawn for an empty list, so only the background is painted.
			if (e.Index == -1) return;
			Skin skin = (Skin)lbSkins.Items[e.Index];
			using (System.Drawing.SolidBrush br = new System.Drawing.SolidBrush((e.State & DrawItemState.Selected) == DrawItemState.Selected ? System.Drawing.SystemColors.HighlightText : this.ForeColor))
			{
				// A default skin (Tag 2) gets a light red background unless it is selected and
				// keeps the highlight colour.
				if ((int)skin.Tag == 2 & (e.State & DrawItemState.Selected) != DrawItemState.Selected)
				{
					using (SolidBrush fbr = new SolidBrush(Color.FromArgb(255, 220, 220))) e.Graphics.FillRectangle(fbr, e.Bounds);
				}
				// Tag indexes ilImages directly, so images 0 to 2 match the three tag values.
				e.Graphics.DrawImage(ilImages.Images[(int)skin.Tag], e.Bounds.X + 2, e.Bounds.Y + 1);
				using (System.Drawing.StringFormat sf = new System.Drawing.StringFormat())
				{
					sf.Alignment = System.Drawing.StringAlignment.Near;
					sf.LineAlignment = System.Drawing.StringAlignment.Center;
					sf.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
					sf.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
					// Text starts 20 px in, leaving room for the icon drawn at X + 2.
					System.Drawing.Rectangle rc = new System.Drawing.Rectangle(e.Bounds.X + 20, e.Bounds.Y, e.Bounds.Width - 20, e.Bounds.Height);
					// The default skin is drawn in bold.
					using (System.Drawing.Font nft = new System.Drawing.Font(this.Font, ((int)skin.Tag == 2 ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular)))
					{
						e.Graphics.DrawString(skin.ISObject.TextID, nft, br, rc, sf);
					}
				}
			}
			e.DrawFocusRectangle();
		}
		private void UpdateSetDefaultUsageCondidionButton()
		{
			// Enabled only when a skin is selected and it is not already the default for the
			// profile.
			tsbSetDefaultSkin.Enabled = (lbSkins.SelectedIndex >= 0 && (int)(lbSkins.Items[lbSkins.SelectedIndex] as Skin).Tag != 2);
		}
		private void tsbSetDefaultSkin_Click(object sender, EventArgs e)
		{
			SetDefaultSkinUsageCondition();
		}
		/// <summary>
		/// Nastavi vybrany skin jako defaultni pro pouziti u vybraneho profilu
		/// </summary>
		private void SetDefaultSkinUsageCondition()
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// The selected profile and skin become active before their conditions change.
				InstanceInfo.Infrastructure.BusinessCore.ActiveProfile = (profiles[cbProfiles.SelectedIndex] as Profile);
				InstanceInfo.Infrastructure.BusinessCore.ActiveSkin = (Skin)lbSkins.SelectedItem;
				SkinUsageConditionCollection conds = (profiles[cbProfiles.SelectedIndex] as Profile).AllSkinUsageConditions;
				// The first default condition found is deleted and saved, so the new condition
				// below replaces it.
				for (int ncond = 0; ncond <= conds.Count - 1; ncond++)
				{
					if ((conds[ncond] as SkinUsageCondition).IsDefault)
					{
						(profiles[cbProfiles.SelectedIndex] as Profile).DeleteSkinUsageCondition((conds[ncond] as SkinUsageCondition));
						(profiles[cbProfiles.SelectedIndex] as Profile).Save(false);
						break;
					}
				}
				// The new condition comes from layoutModule and is tied to the selected profile
				// and skin as their default.
				SkinUsageCondition cond = layoutModule.CreateSkinUsageCondition();
				cond.PrepareForUpdate();
				cond.IsDefault = true;
				cond.Profile = profiles[cbProfiles.SelectedIndex] as Profile;
				cond.Skin = lbSkins.SelectedItem as Skin;
				(profiles[cbProfiles.SelectedIndex] as Profile).AddNewSkinUsageCondition(cond);
				(profiles[cbProfiles.SelectedIndex] as Profile).Save();
				// Every Tag is cleared first, because SetSkinTag skips skins that already have
				// one.
				bool isDefaultUsageFound = false;
				for (int i = 0; i < lbSkins.Items.Count; i++)
				{
					(lbSkins.Items[i] as Skin).Tag = null;
					if (SetSkinTag(lbSkins.Items[i] as Skin, conds)) isDefaultUsageFound = true;
				}
				if (!isDefaultUsageFound) SetFirstSkinAsDefault();
				// Repaints the list so icons, background and bold text show the new tags.
				lbSkins.Refresh();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		/// <summary>
		/// Označí že na formulári se něco změnilo co ještě není uloženo
		/// </summary>
		public void DataChange()
		{
			// The lbSkins handler reads btnSave.Enabled to decide whether to ask about saving.
			btnSave.Enabled = true;
		}
		private void cbSchemata_Format(object sender, ListControlConvertEventArgs e)
		{
			// The skin's default schema gets a localized suffix after three spaces.
			if (lbSkins.SelectedItem != null && (e.ListItem as Schema).PrimaryKey == (lbSkins.SelectedItem as Skin).DefaultSchema.PrimaryKey) e.Value = (e.ListItem as Schema).ISObject.TextID + "   " + InstanceInfo.Infrastructure.LanguageManager.GetString(1523);
			else e.Value = (e.ListItem as Schema).ISObject.TextID;
		}
		private void ShowTemplateSets()
		{
			cbTemplateSets.BeginUpdate();
			try
			{
				cbTemplateSets.Items.Clear();
				TemplateSetCollection coll = layoutModule.GetTemplateSets();
				for (int j = 0; j <= coll.Count - 1; j++)
				{
					cbTemplateSets.Items.Add(coll[j]);
				}
				// Selecting the first set raises cbTemplateSets_SelectedIndexChanged, which fills
				// the schema list.
				if (cbTemplateSets.Items.Count > 0) cbTemplateSets.SelectedIndex = 0;
			}
			finally
			{
				cbTemplateSets.EndUpdate();
			}
		}
		private void cbTemplateSets_Format(object sender, ListControlConvertEventArgs e)
		{
			// The skin's default template set gets the same localized suffix.
			if (lbSkins.SelectedItem != null && (e.ListItem as TemplateSet).PrimaryKey == (lbSkins.SelectedItem as Skin).DefaultTemplateSet.PrimaryKey) e.Value = (e.ListItem as TemplateSet).Name + "   " + InstanceInfo.Infrastructure.LanguageManager.GetString(1523);
			else e.Value = (e.ListItem as TemplateSet).Name;
		}
		private void cbTemplateSets_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only user choices (eventsLock 0) assign the set to the skin and mark the form dirty;
			// the schema list is rebuilt either way.
			if (lbSkins.SelectedItem != null && eventsLock == 0)
			{
				(lbSkins.SelectedItem as Skin).TemplateSet = (cbTemplateSets.SelectedItem as TemplateSet);
				btnSave.Enabled = true;
			}
			ShowPrefferedSchemata();
		}
		private void ShowPrefferedSchemata()
		{
			cbSchemata.BeginUpdate();
			try
			{
				cbSchemata.Items.Clear();
				SchemaCollection all = layoutModule.GetSchemata();
				// Needs a selected template set, whose Schemata are the preferred ones.
				SchemaForTemplateSetCollection pref = (cbTemplateSets.SelectedItem as TemplateSet).Schemata;
				for (int isIndex = 0; isIndex <= all.Count - 1; isIndex++)
				{
					cbSchemata.Items.Add(all[isIndex]);
					(all[isIndex] as Schema).Tag = 0;
					// A schema is tagged 1 if its primary key is in the preferred list, else 0;
					// e.g. three schemata with only the second preferred get tags 0, 1, 0.
					for (int ipIndex = 0; ipIndex <= pref.Count - 1; ipIndex++)
					{
						if ((pref[ipIndex] as Schema).PrimaryKey == (all[isIndex] as Schema).PrimaryKey)
						{
							(all[isIndex] as Schema).Tag = 1;
							break;
						}
					}
				}
				// Falls back to the first schema when the selected skin has no schema or no skin
				// is selected.
				if (!SelectSchema())
				{
					if (cbSchemata.Items.Count > 0) cbSchemata.SelectedIndex = 0;
				}
				// CSS import and export need a selected schema.
				btnImportCss.Enabled = btnExportCss.Enabled = (cbSchemata.SelectedIndex >= 0);
			}
			finally
			{
				cbSchemata.EndUpdate();
			}
		}
		private bool SelectSchema()
		{
			// Returns true whenever the skin has a schema, even if no combo item matches it; the
			// selection then stays as it was.
			if (!(lbSkins.SelectedItem != null && (lbSkins.SelectedItem as Skin).Schema != null)) return false;
			int pk = (lbSkins.SelectedItem as Skin).Schema.PrimaryKey;
			for (int i = 0; i <= cbSchemata.Items.Count - 1; i++)
			{
				if ((cbSchemata.Items[i] as Schema).PrimaryKey == pk)
				{
					if (cbSchemata.SelectedIndex != i) cbSchemata.SelectedIndex = i;
					break;
				}
			}
			return true;
		}
		private void cbTemplateSets_NeedBitmap(object sender, int index, object listItem, ref System.Drawing.Image image)
		{
			// The skin's default template set shows image 5, every other set image 1.
			if (lbSkins.SelectedItem != null && (listItem as TemplateSet).PrimaryKey == (lbSkins.SelectedItem as Skin).DefaultTemplateSet.PrimaryKey) image = ilImages.Images[5];
			else image = ilImages.Images[1];
		}
		private void cbSchemata_NeedBitmap(object sender, int index, object listItem, ref System.Drawing.Image image)
		{
			// The skin's default schema shows image 5; the others show image 1 if preferred by the
			// set (Tag 1), else image 0.
			if (lbSkins.SelectedItem == null || (listItem as Schema).PrimaryKey != (lbSkins.SelectedItem as Skin).DefaultSchema.PrimaryKey)
			{
				if ((int)(listItem as Schema).Tag == 1) image = ilImages.Images[1];
				else image = ilImages.Images[0];
			}
			else image = ilImages.Images[5];
		}
		/// <summary>
		/// Načte seznam obrázků/videí a zobrazí jejich náhledy
		/// </summary>
		public void LoadImages()
		{
			if (lbSkins.SelectedItem == null) return;
			// The active skin is set before the image identifiers are fetched.
			InstanceInfo.Infrastructure.BusinessCore.ActiveSkin = getSelectedSkin();
			lbImages.BeginUpdate();
			try
			{
				lbImages.Items.Clear();
				ImageIdentifierCollection images = layoutModule.GetAllImageIdentifiers();
				// Tab 0 and any unknown tab show all images; tabs 1 to 4 select other Priority
				// values.
				images.OrderByPriority = true;
				switch (tsPictureSel.SelectedIndex)
				{
					case 2:
						images.Priority = (int)Priority.BezOdkazu;
						break;
					case 1:
						images.Priority = (int)Priority.SOdkazem;
						break;
					case 3:
						images.Priority = (int)Priority.Video;
						break;
					case 4:
						images.Priority = (int)Priority.NenahraneNaWeb;
						break;
					default:
						images.Priority = (int)Priority.VsechnyObrazky;
						break;
				}
				for (int i = 0; i <= images.Count - 1; i++)
				{
					ImageListBoxImageHolder holder = new ImageListBoxImageHolder();
					holder.ImageIdentifier = images[i] as ImageIdentifier;
					try
					{
						// A SqlFile is looked up only when the identifier has a selected image
						// with a non-empty Guid.
						if (holder.ImageIdentifier.SelectedImage != null && holder.ImageIdentifier.SelectedImage.Guid != String.Empty)
							holder.SqlFile = GetSqlFileByImageID(holder.ImageIdentifier.SelectedImage.Guid);
					}
					catch (Exception ex)
					{
						throw ex;
					}
					lbImages.Items.Add(holder);
				}
				// The first image is selected when the list is not empty.
				if (lbImages.Items.Count > 0) lbImages.SelectedIndex = 0;
			}
			finally
			{
				lbImages.EndUpdate();
			}
		}
		/// <summary>
		/// Vrátí nastavený aktivní skin
		/// </summary>
		private Skin getSelectedSkin()
		{
			// The cast returns null when nothing is selected.
			return (Skin)lbSkins.SelectedItem;
		}
	}
}

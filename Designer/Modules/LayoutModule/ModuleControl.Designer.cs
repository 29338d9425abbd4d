using System.Drawing;
using System.Windows.Forms;
using Quaretix.InShop.Designer.GUI.Components;
using Quaretix.InShop.Designer.Modules.Properties;

namespace Quaretix.InShop.Designer.Modules.LayoutModule
{
	/// <summary>
	/// The controls of the layout agenda: the skins of a profile with their template set, colour
	/// schema and page layout; the layout's CSS tree with the editor of the chosen element and its
	/// preview; the schema's images; the skin's usage conditions.
	/// </summary>
	public partial class ModuleControl
	{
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
			this.components = new System.ComponentModel.Container();
			this.toolTip1 = new ToolTip(this.components);
			this.ilImages = new ImageList(this.components);
			this.ilLayouts = new ImageList(this.components);
			this.toolStrip2 = new ToolStrip();
			this.btnSave = new ToolStripButton();
			this.btnExportCss = new ToolStripButton();
			this.btnImportCss = new ToolStripButton();
			this.tsAdmin = new ToolStripDropDownButton();
			this.tsAdminUpdateOtherLayouts = new ToolStripMenuItem();
			this.tsAdminRemoveChangesOfUndefined = new ToolStripMenuItem();
			this.tsAdminSetChangesAsDefault = new ToolStripMenuItem();
			this.menuRemoveImportDirektives = new ToolStripMenuItem();
			this.menuRemoveOwnFonts = new ToolStripMenuItem();
			this.infoPanel1 = new InfoPanel();
			this.avGradientPanel2 = new AVGradientPanel();
			this.tcMain = new TabControl();
			this.tpStructure = new TabPage();
			this.tabPage1 = new Panel();
			this.tpColors = new TabPage();
			this.tpImages = new TabPage();
			this.tpSkinUsageCondition = new TabPage();
			this.tpSlimStructure = new AVGradientPanel();
			this.cbProfiles = new ComboBox();
			this.btnProfLanguages = new Button();
			this.leDefaultPriceList = new AVLabeledEdit();
			this.leDefaultCategory = new AVLabeledEdit();
			this.tpSlimSkins = new AVGradientPanel();
			this.tsSkins = new ToolStrip();
			this.tsbSetDefaultSkin = new ToolStripButton();
			this.tsCloneSkin = new ToolStripButton();
			this.tsDeleteSkin = new ToolStripButton();
			this.lbSkins = new DoubleBufferedListBox();
			this.avThickPanel1 = new AVThickPanel();
			this.pnlRightMain = new Panel();
			this.tpTemplatesSet = new AVGradientPanel();
			this.cbTemplateSets = new ImageComboBox();
			this.panelSchemaMain = new Panel();
			this.tpScheme = new AVGradientPanel();
			this.avSchemaPanel = new AVThinPanel();
			this.cbSchemata = new ImageComboBox();
			this.tsCloneSchema = new Button();
			this.tsDeleteSchema = new Button();
			this.pnlLayoutMain = new Panel();
			this.avLayout = new AVThickPanel();
			this.panel16 = new Panel();
			this.btnPosLayout = new Button();
			this.ulLayout = new UnderlineLabel();
			this.tpCssSettingsTitle = new AVGradientPanel();
			this.cssSplitContainer = new SplitContainer();
			this.panelCssLevels = new Panel();
			this.tpTemplateStruct = new AVGradientPanel();
			this.tsCssFilter = new ToolStrip();
			this.tsSelCssLabel = new ToolStripLabel();
			this.tsSelCssCombo = new ToolStripComboBox();
			this.cbSelCss = new ComboBox();
			this.tvLevels = new TreeView();
			this.pnlElementSettings = new Panel();
			this.tpElementSettings = new AVGradientPanel();
			this.pnlElementSettingsName = new Panel();
			this.lblElementSettingsName = new Label();
			this.btnSetDefaultCss = new Button();
			this.pnlElementSettingsClientArea = new Panel();
			this.spHorizontalSplitter = new Splitter();
			this.splPreview = new Splitter();
			this.pnlPreview = new Panel();
			this.tpPreview = new AVGradientPanel();
			this.wbPreviewBrowser = new WebBrowser();
			this.tsImages = new ToolStrip();
			this.tsShowPictsLabel = new ToolStripLabel();
			this.tsPictureSel = new ToolStripComboBox();
			this.lbImages = new DoubleBufferedListBox();
			this.spImageSplitter = new Splitter();
			this.pnlImageContainer = new Panel();
			this.tpImageName = new AVGradientPanel();
			this.pnlImage = new Panel();
			this.pbImage = new PictureBox();
			this.leImageName = new AVLabeledEdit();
			this.leImageType = new AVLabeledEdit();
			this.leImageSize = new AVLabeledEdit();
			this.leImagePath = new AVLabeledEdit();
			this.btnChangeImage = new Button();
			this.btnRemoveImage = new Button();
			this.lblImageWidth = new Label();
			this.tbImageWidth = new TextBox();
			this.lblImageHeight = new Label();
			this.tbImageHeight = new TextBox();
			this.tsImageSize = new ToolStrip();
			this.btnSetDefaultSize = new ToolStripButton();
			this.pnlImageWarning = new Panel();
			this.lblImageWarning = new Label();
			this.SuspendLayout();
			// 
			// image lists: 0 plain, 1 preferred, 2 default skin, 3 level, 4 element, 5 default set
			// or schema; the six page layouts A-F
			// 
			this.ilImages.ColorDepth = ColorDepth.Depth32Bit;
			this.ilImages.ImageSize = new Size(16, 16);
			this.ilImages.Images.AddRange(new Image[] { Resources.kostka, Resources.kostka_red, Resources.vzhled_prodejny, Resources.vzhled, Resources.settings, Resources.kostka_red });
			this.ilLayouts.ColorDepth = ColorDepth.Depth32Bit;
			this.ilLayouts.ImageSize = new Size(48, 48);
			for (int i = 0; i < 6; i++) this.ilLayouts.Images.Add(Resources.pravy_dvousloupcovy);
			// 
			// toolStrip2: save, CSS export and import, the admin CSS tools
			// 
			this.btnSave.Image = Resources.vzhled;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnExportCss.Image = Resources.page_copy;
			this.btnExportCss.Click += new System.EventHandler(this.btnExportCss_Click);
			this.btnImportCss.Image = Resources.font_add;
			this.btnImportCss.Click += new System.EventHandler(this.btnImportCss_Click);
			this.tsAdmin.Image = Resources.settings;
			this.tsAdmin.Text = "Správa CSS";
			this.tsAdminUpdateOtherLayouts.Text = "Přenést změny do ostatních rozložení";
			this.tsAdminUpdateOtherLayouts.Click += new System.EventHandler(this.tsAdminUpdateOtherLayouts_Click);
			this.tsAdminRemoveChangesOfUndefined.Text = "Odstranit změny nedefinovaných prvků";
			this.tsAdminRemoveChangesOfUndefined.Click += new System.EventHandler(this.tsAdminRemoveChangesOfUndefined_Click);
			this.tsAdminSetChangesAsDefault.Text = "Nastavit změny jako výchozí hodnoty";
			this.tsAdminSetChangesAsDefault.Click += new System.EventHandler(this.tsAdminSetChangesAsDefault_Click);
			this.menuRemoveImportDirektives.Text = "Odstranit direktivy @import";
			this.menuRemoveImportDirektives.Click += new System.EventHandler(this.menuRemoveImportDirektives_Click);
			this.menuRemoveOwnFonts.Text = "Odstranit vlastní písma";
			this.menuRemoveOwnFonts.Click += new System.EventHandler(this.menuRemoveOwnFonts_Click);
			this.tsAdmin.DropDownItems.AddRange(new ToolStripItem[] { this.tsAdminUpdateOtherLayouts, this.tsAdminRemoveChangesOfUndefined, this.tsAdminSetChangesAsDefault, this.menuRemoveImportDirektives, this.menuRemoveOwnFonts });
			this.toolStrip2.Items.AddRange(new ToolStripItem[] { this.btnSave, new ToolStripSeparator(), this.btnExportCss, this.btnImportCss, this.tsAdmin, new ToolStripSeparator() });
			this.toolStrip2.Dock = DockStyle.Top;
			// 
			// infoPanel1
			// 
			this.infoPanel1.Dock = DockStyle.Top;
			this.infoPanel1.Height = 60;
			this.infoPanel1.VisibleChanged += new System.EventHandler(this.infoPanel1_VisibleChanged);
			// 
			// avGradientPanel2: the tabs; a low panel switches to the compact layout
			// 
			this.avGradientPanel2.Dock = DockStyle.Fill;
			this.avGradientPanel2.Padding = new Padding(4);
			this.avGradientPanel2.Controls.Add(this.tcMain);
			this.avGradientPanel2.Resize += new System.EventHandler(this.avGradientPanel2_Resize);
			this.tcMain.Dock = DockStyle.Fill;
			this.tcMain.TabPages.AddRange(new TabPage[] { this.tpStructure, this.tpColors, this.tpImages, this.tpSkinUsageCondition });
			// 
			// tpStructure: profile and skins on the left, the skin's settings on the right
			// 
			Panel pnlSkins = new Panel();
			pnlSkins.Dock = DockStyle.Left;
			pnlSkins.Width = 300;
			pnlSkins.Padding = new Padding(3);
			this.tpSlimStructure.Dock = DockStyle.Top;
			this.tpSlimStructure.Height = 22;
			Panel pnlProfile = new Panel();
			pnlProfile.Dock = DockStyle.Top;
			pnlProfile.Height = 92;
			this.cbProfiles.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbProfiles.SetBounds(4, 6, 190, 21);
			this.cbProfiles.SelectedIndexChanged += new System.EventHandler(this.cbProfiles_SelectedIndexChanged);
			this.btnProfLanguages.SetBounds(198, 5, 94, 23);
			this.btnProfLanguages.Click += new System.EventHandler(this.btnProfLanguages_Click);
			this.leDefaultPriceList.ReadOnly = true;
			this.leDefaultPriceList.LabelPosition = LabelPosition.Left;
			this.leDefaultPriceList.LabelSpacing = 8;
			this.leDefaultPriceList.SetBounds(120, 36, 172, 20);
			this.leDefaultCategory.ReadOnly = true;
			this.leDefaultCategory.LabelPosition = LabelPosition.Left;
			this.leDefaultCategory.LabelSpacing = 8;
			this.leDefaultCategory.SetBounds(120, 62, 172, 20);
			pnlProfile.Controls.AddRange(new Control[] { this.cbProfiles, this.btnProfLanguages, this.leDefaultPriceList, this.leDefaultCategory });
			this.tpSlimSkins.Dock = DockStyle.Top;
			this.tpSlimSkins.Height = 22;
			this.tsbSetDefaultSkin.Image = Resources.vzhled_prodejny;
			this.tsbSetDefaultSkin.Click += new System.EventHandler(this.tsbSetDefaultSkin_Click);
			this.tsCloneSkin.Image = Resources.page_copy;
			this.tsCloneSkin.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsCloneSkin.Click += new System.EventHandler(this.tsCloneSkin_Click);
			this.tsDeleteSkin.Image = Resources.page_delete;
			this.tsDeleteSkin.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsDeleteSkin.Click += new System.EventHandler(this.tsDeleteSkin_Click);
			this.tsSkins.Dock = DockStyle.Top;
			this.tsSkins.GripStyle = ToolStripGripStyle.Hidden;
			this.tsSkins.Items.AddRange(new ToolStripItem[] { this.tsbSetDefaultSkin, this.tsCloneSkin, this.tsDeleteSkin });
			this.lbSkins.Dock = DockStyle.Fill;
			this.lbSkins.DrawMode = DrawMode.OwnerDrawFixed;
			this.lbSkins.ItemHeight = 20;
			this.lbSkins.IntegralHeight = false;
			this.lbSkins.FormattingEnabled = true;
			this.lbSkins.DrawItem += new DrawItemEventHandler(this.lbSkins_DrawItem);
			this.lbSkins.Format += new ListControlConvertEventHandler(this.lbSkins_Format);
			this.lbSkins.SelectedIndexChanged += new System.EventHandler(this.lbSkins_SelectedIndexChanged);
			pnlSkins.Controls.AddRange(new Control[] { this.lbSkins, this.tsSkins, this.tpSlimSkins, pnlProfile, this.tpSlimStructure });
			this.pnlRightMain.Dock = DockStyle.Fill;
			this.pnlRightMain.Padding = new Padding(8);
			this.avThickPanel1.Dock = DockStyle.Top;
			this.avThickPanel1.Height = 24;
			this.tpTemplatesSet.Dock = DockStyle.Top;
			this.tpTemplatesSet.Height = 22;
			this.cbTemplateSets.Dock = DockStyle.Top;
			this.cbTemplateSets.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbTemplateSets.FormattingEnabled = true;
			this.cbTemplateSets.NeedBitmap += new ImageComboBox.OnNeedBitmap(this.cbTemplateSets_NeedBitmap);
			this.cbTemplateSets.NeedColor += new ImageComboBox.OnNeedColor(this.cbTemplateSets_NeedColor);
			this.cbTemplateSets.Format += new ListControlConvertEventHandler(this.cbTemplateSets_Format);
			this.cbTemplateSets.SelectedIndexChanged += new System.EventHandler(this.cbTemplateSets_SelectedIndexChanged);
			this.panelSchemaMain.Dock = DockStyle.Top;
			this.panelSchemaMain.Height = 96;
			this.panelSchemaMain.Padding = new Padding(0, 6, 0, 0);
			this.tpScheme.Dock = DockStyle.Top;
			this.tpScheme.Height = 22;
			this.avSchemaPanel.Dock = DockStyle.Top;
			this.avSchemaPanel.Height = 20;
			this.cbSchemata.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbSchemata.FormattingEnabled = true;
			this.cbSchemata.SetBounds(0, 56, 300, 21);
			this.cbSchemata.NeedBitmap += new ImageComboBox.OnNeedBitmap(this.cbSchemata_NeedBitmap);
			this.cbSchemata.Format += new ListControlConvertEventHandler(this.cbSchemata_Format);
			this.cbSchemata.SelectedIndexChanged += new System.EventHandler(this.cbSchemata_SelectedIndexChanged);
			this.tsCloneSchema.Image = Resources.page_copy;
			this.tsCloneSchema.SetBounds(306, 55, 26, 23);
			this.tsCloneSchema.Click += new System.EventHandler(this.tsCloneSchema_Click);
			this.tsDeleteSchema.Image = Resources.page_delete;
			this.tsDeleteSchema.SetBounds(336, 55, 26, 23);
			this.tsDeleteSchema.Click += new System.EventHandler(this.tsDeleteSchema_Click);
			this.panelSchemaMain.Controls.AddRange(new Control[] { this.cbSchemata, this.tsCloneSchema, this.tsDeleteSchema, this.avSchemaPanel, this.tpScheme });
			this.pnlLayoutMain.Dock = DockStyle.Top;
			this.pnlLayoutMain.Height = 180;
			this.pnlLayoutMain.Padding = new Padding(0, 6, 0, 0);
			this.avLayout.Dock = DockStyle.Top;
			this.avLayout.Height = 24;
			this.panel16.SetBounds(0, 36, 400, 130);
			this.btnPosLayout.SetBounds(4, 4, 160, 110);
			this.btnPosLayout.FlatStyle = FlatStyle.Flat;
			this.btnPosLayout.TextImageRelation = TextImageRelation.ImageAboveText;
			this.btnPosLayout.Click += new System.EventHandler(this.btnPosLayout_Click);
			this.ulLayout.SetBounds(176, 8, 220, 40);
			this.panel16.Controls.AddRange(new Control[] { this.btnPosLayout, this.ulLayout });
			this.pnlLayoutMain.Controls.AddRange(new Control[] { this.panel16, this.avLayout });
			this.pnlRightMain.Controls.AddRange(new Control[] { this.pnlLayoutMain, this.panelSchemaMain, this.cbTemplateSets, this.tpTemplatesSet, this.avThickPanel1 });
			this.tabPage1.Dock = DockStyle.Fill;
			this.tabPage1.Padding = new Padding(3);
			this.tabPage1.Controls.AddRange(new Control[] { this.pnlRightMain, pnlSkins });
			this.tpStructure.Controls.Add(this.tabPage1);
			// 
			// tpColors: the CSS tree of the layout, the editor of its element and the preview
			// 
			this.tpColors.Padding = new Padding(3);
			this.tpCssSettingsTitle.Dock = DockStyle.Top;
			this.tpCssSettingsTitle.Height = 22;
			this.cssSplitContainer.Dock = DockStyle.Fill;
			this.cssSplitContainer.Size = new Size(980, 600);
			this.cssSplitContainer.FixedPanel = FixedPanel.Panel1;
			this.cssSplitContainer.SplitterDistance = 300;
			this.cssSplitContainer.SplitterMoved += new SplitterEventHandler(this.cssSplitContainer_SplitterMoved);
			this.panelCssLevels.Dock = DockStyle.Fill;
			this.tpTemplateStruct.Dock = DockStyle.Top;
			this.tpTemplateStruct.Height = 22;
			this.tsSelCssCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			// the older filter of the tree; cbSelCss is the one in use
			this.tsCssFilter.Visible = false;
			this.tsCssFilter.Dock = DockStyle.Top;
			this.tsCssFilter.GripStyle = ToolStripGripStyle.Hidden;
			this.tsCssFilter.Items.AddRange(new ToolStripItem[] { this.tsSelCssLabel, this.tsSelCssCombo });
			this.cbSelCss.Dock = DockStyle.Top;
			this.cbSelCss.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbSelCss.Items.AddRange(new object[] { "Vše", "Základní" });
			this.cbSelCss.SelectedIndexChanged += new System.EventHandler(this.cbSelCss_SelectedIndexChanged);
			this.tvLevels.Dock = DockStyle.Fill;
			this.tvLevels.HideSelection = false;
			this.tvLevels.ImageList = this.ilImages;
			this.tvLevels.Font = new Font(this.Font, FontStyle.Bold);
			this.tvLevels.AfterSelect += new TreeViewEventHandler(this.tvLevels_AfterSelect);
			this.panelCssLevels.Controls.AddRange(new Control[] { this.tvLevels, this.cbSelCss, this.tsCssFilter, this.tpTemplateStruct });
			this.cssSplitContainer.Panel1.Controls.Add(this.panelCssLevels);
			this.pnlElementSettings.Dock = DockStyle.Fill;
			this.pnlElementSettings.Paint += new PaintEventHandler(this.pnlElementSettings_Paint);
			this.tpElementSettings.Dock = DockStyle.Top;
			this.tpElementSettings.Height = 22;
			this.pnlElementSettingsName.Dock = DockStyle.Top;
			this.pnlElementSettingsName.Height = 32;
			this.lblElementSettingsName.Dock = DockStyle.Fill;
			this.lblElementSettingsName.TextAlign = ContentAlignment.MiddleLeft;
			this.lblElementSettingsName.Font = new Font(this.Font, FontStyle.Bold);
			this.btnSetDefaultCss.Dock = DockStyle.Right;
			this.btnSetDefaultCss.Width = 140;
			this.btnSetDefaultCss.Click += new System.EventHandler(this.btnSetDefaultCss_Click);
			this.pnlElementSettingsName.Controls.AddRange(new Control[] { this.lblElementSettingsName, this.btnSetDefaultCss });
			this.pnlElementSettingsClientArea.Dock = DockStyle.Fill;
			this.pnlElementSettingsClientArea.AutoScroll = true;
			this.pnlElementSettingsClientArea.BackColor = SystemColors.Window;
			this.spHorizontalSplitter.Dock = DockStyle.Top;
			this.spHorizontalSplitter.Height = 3;
			this.splPreview.Dock = DockStyle.Bottom;
			this.pnlPreview.Dock = DockStyle.Bottom;
			this.pnlPreview.Height = 160;
			this.tpPreview.Dock = DockStyle.Top;
			this.tpPreview.Height = 22;
			this.wbPreviewBrowser.Dock = DockStyle.Fill;
			this.pnlPreview.Controls.AddRange(new Control[] { this.wbPreviewBrowser, this.tpPreview });
			this.pnlElementSettings.Controls.AddRange(new Control[] { this.pnlElementSettingsClientArea, this.spHorizontalSplitter, this.splPreview, this.pnlPreview, this.pnlElementSettingsName, this.tpElementSettings });
			this.cssSplitContainer.Panel2.Controls.Add(this.pnlElementSettings);
			this.tpColors.Controls.AddRange(new Control[] { this.cssSplitContainer, this.tpCssSettingsTitle });
			// 
			// tpImages: the schema's images and the chosen one
			// 
			this.tsPictureSel.DropDownStyle = ComboBoxStyle.DropDownList;
			this.tsPictureSel.SelectedIndexChanged += new System.EventHandler(this.tsPictureSel_SelectedIndexChanged);
			this.tsImages.Dock = DockStyle.Top;
			this.tsImages.GripStyle = ToolStripGripStyle.Hidden;
			this.tsImages.Items.AddRange(new ToolStripItem[] { this.tsShowPictsLabel, this.tsPictureSel });
			this.lbImages.Dock = DockStyle.Left;
			this.lbImages.Width = 360;
			this.lbImages.DrawMode = DrawMode.OwnerDrawFixed;
			this.lbImages.IntegralHeight = false;
			this.lbImages.DrawItem += new DrawItemEventHandler(this.lbImages_DrawItem);
			this.lbImages.SelectedIndexChanged += new System.EventHandler(this.lbImages_SelectedIndexChanged);
			this.spImageSplitter.Dock = DockStyle.Left;
			this.spImageSplitter.Paint += new PaintEventHandler(this.spImageSplitter_Paint);
			this.spImageSplitter.SplitterMoved += new SplitterEventHandler(this.splitter2_SplitterMoved);
			this.pnlImageContainer.Dock = DockStyle.Fill;
			this.pnlImageContainer.Paint += new PaintEventHandler(this.pnlImageContainer_Paint);
			this.tpImageName.Dock = DockStyle.Top;
			this.tpImageName.Height = 22;
			this.pnlImage.Dock = DockStyle.Fill;
			this.pnlImage.BackColor = Color.Transparent;
			this.pbImage.SetBounds(12, 12, 200, 150);
			this.pbImage.SizeMode = PictureBoxSizeMode.Zoom;
			foreach (AVLabeledEdit edit in new AVLabeledEdit[] { this.leImageName, this.leImageType, this.leImageSize, this.leImagePath })
			{
				edit.ReadOnly = true;
				edit.LabelPosition = LabelPosition.Left;
				edit.LabelSpacing = 8;
			}
			this.leImageName.SetBounds(320, 12, 240, 20);
			this.leImageType.SetBounds(320, 38, 240, 20);
			this.leImageSize.SetBounds(320, 64, 240, 20);
			this.leImagePath.SetBounds(320, 90, 240, 20);
			this.btnChangeImage.SetBounds(12, 172, 120, 24);
			this.btnChangeImage.Click += new System.EventHandler(this.btnChangeImage_Click);
			this.btnRemoveImage.SetBounds(140, 172, 120, 24);
			this.btnRemoveImage.Click += new System.EventHandler(this.btnRemoveImage_Click);
			this.lblImageWidth.SetBounds(12, 210, 70, 20);
			this.tbImageWidth.SetBounds(84, 208, 80, 20);
			this.tbImageWidth.Enter += new System.EventHandler(this.tbImageWidth_Enter);
			this.tbImageWidth.Leave += new System.EventHandler(this.tbImageWidth_Leave);
			this.lblImageHeight.SetBounds(12, 236, 70, 20);
			this.tbImageHeight.SetBounds(84, 234, 80, 20);
			this.tbImageHeight.Enter += new System.EventHandler(this.tbImageHeight_Enter);
			this.tbImageHeight.Leave += new System.EventHandler(this.tbImageHeight_Leave);
			this.btnSetDefaultSize.Click += new System.EventHandler(this.btnSetDefaultSize_Click);
			this.tsImageSize.Dock = DockStyle.None;
			this.tsImageSize.GripStyle = ToolStripGripStyle.Hidden;
			this.tsImageSize.Location = new Point(170, 220);
			this.tsImageSize.Items.Add(this.btnSetDefaultSize);
			this.pnlImageWarning.Dock = DockStyle.Bottom;
			this.pnlImageWarning.Height = 40;
			this.pnlImageWarning.Paint += new PaintEventHandler(this.pnlImageWarning_Paint);
			this.lblImageWarning.Dock = DockStyle.Fill;
			this.lblImageWarning.BackColor = Color.Transparent;
			this.lblImageWarning.TextAlign = ContentAlignment.MiddleLeft;
			this.pnlImageWarning.Controls.Add(this.lblImageWarning);
			this.pnlImage.Controls.AddRange(new Control[] { this.pbImage, this.leImageName, this.leImageType, this.leImageSize, this.leImagePath, this.btnChangeImage, this.btnRemoveImage, this.lblImageWidth, this.tbImageWidth, this.lblImageHeight, this.tbImageHeight, this.tsImageSize });
			this.pnlImageContainer.Controls.AddRange(new Control[] { this.pnlImage, this.pnlImageWarning, this.tpImageName });
			this.tpImages.Controls.AddRange(new Control[] { this.pnlImageContainer, this.spImageSplitter, this.lbImages, this.tsImages });
			// 
			// ModuleControl
			// 
			this.Controls.AddRange(new Control[] { this.avGradientPanel2, this.infoPanel1, this.toolStrip2 });
			this.Name = "ModuleControl";
			this.Size = new Size(1000, 720);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private ToolTip toolTip1;
		private ImageList ilImages;
		private ImageList ilLayouts;
		private ToolStrip toolStrip2;
		private ToolStripButton btnSave;
		private ToolStripButton btnExportCss;
		private ToolStripButton btnImportCss;
		private ToolStripDropDownButton tsAdmin;
		private ToolStripMenuItem tsAdminUpdateOtherLayouts;
		private ToolStripMenuItem tsAdminRemoveChangesOfUndefined;
		private ToolStripMenuItem tsAdminSetChangesAsDefault;
		private ToolStripMenuItem menuRemoveImportDirektives;
		private ToolStripMenuItem menuRemoveOwnFonts;
		private InfoPanel infoPanel1;
		private AVGradientPanel avGradientPanel2;
		private TabControl tcMain;
		private TabPage tpStructure;
		private Panel tabPage1;
		private TabPage tpColors;
		private TabPage tpImages;
		private TabPage tpSkinUsageCondition;
		private AVGradientPanel tpSlimStructure;
		private ComboBox cbProfiles;
		private Button btnProfLanguages;
		private AVLabeledEdit leDefaultPriceList;
		private AVLabeledEdit leDefaultCategory;
		private AVGradientPanel tpSlimSkins;
		private ToolStrip tsSkins;
		private ToolStripButton tsbSetDefaultSkin;
		private ToolStripButton tsCloneSkin;
		private ToolStripButton tsDeleteSkin;
		private DoubleBufferedListBox lbSkins;
		private AVThickPanel avThickPanel1;
		private Panel pnlRightMain;
		private AVGradientPanel tpTemplatesSet;
		private ImageComboBox cbTemplateSets;
		private Panel panelSchemaMain;
		private AVGradientPanel tpScheme;
		private AVThinPanel avSchemaPanel;
		private ImageComboBox cbSchemata;
		private Button tsCloneSchema;
		private Button tsDeleteSchema;
		private Panel pnlLayoutMain;
		private AVThickPanel avLayout;
		private Panel panel16;
		private Button btnPosLayout;
		private UnderlineLabel ulLayout;
		private AVGradientPanel tpCssSettingsTitle;
		private SplitContainer cssSplitContainer;
		private Panel panelCssLevels;
		private AVGradientPanel tpTemplateStruct;
		private ToolStrip tsCssFilter;
		private ToolStripLabel tsSelCssLabel;
		private ToolStripComboBox tsSelCssCombo;
		private ComboBox cbSelCss;
		private TreeView tvLevels;
		private Panel pnlElementSettings;
		private AVGradientPanel tpElementSettings;
		private Panel pnlElementSettingsName;
		private Label lblElementSettingsName;
		private Button btnSetDefaultCss;
		private Panel pnlElementSettingsClientArea;
		private Splitter spHorizontalSplitter;
		private Splitter splPreview;
		private Panel pnlPreview;
		private AVGradientPanel tpPreview;
		private WebBrowser wbPreviewBrowser;
		private ToolStrip tsImages;
		private ToolStripLabel tsShowPictsLabel;
		private ToolStripComboBox tsPictureSel;
		private DoubleBufferedListBox lbImages;
		private Splitter spImageSplitter;
		private Panel pnlImageContainer;
		private AVGradientPanel tpImageName;
		private Panel pnlImage;
		private PictureBox pbImage;
		private AVLabeledEdit leImageName;
		private AVLabeledEdit leImageType;
		private AVLabeledEdit leImageSize;
		private AVLabeledEdit leImagePath;
		private Button btnChangeImage;
		private Button btnRemoveImage;
		private Label lblImageWidth;
		private TextBox tbImageWidth;
		private Label lblImageHeight;
		private TextBox tbImageHeight;
		private ToolStrip tsImageSize;
		private ToolStripButton btnSetDefaultSize;
		private Panel pnlImageWarning;
		private Label lblImageWarning;
	}
}

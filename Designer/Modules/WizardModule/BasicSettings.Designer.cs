namespace Quaretix.InShop.Designer.Modules.WizardModule
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Quaretix.InShop.Designer.GUI.Components;
 
    public partial class BasicSettings : System.Windows.Forms.UserControl, IWizardPage
    {
        private const string EmailPattern = @"^[a-zA-Z][\w\.-]*@[a-zA-Z0-9][\w\.-]*\.[a-zA-Z][a-zA-Z\.]*[a-zA-Z]$";
        private const string CONFIG_SECTION_NAME = "Modules.WizardModule.FirstRunWizard";
        private const string SHOW_WIZARD_COMPUTER_USER_KEY = "DontShowFirstRunWizardAgain.{0}.{1}";
        private Quaretix.InShop.Designer.GUI.Components.AVLabeledEdit tbShopName;
        private Button btnDefaultLanguage;
        private Quaretix.InShop.Designer.GUI.Components.AVGradientPanel avGradientPanel1;
        private Quaretix.InShop.Designer.GUI.Components.AVGradientPanel avGradientPanel3;
        private Quaretix.InShop.Designer.GUI.Components.AVLabeledEdit leDefaultLanguage;
        private Quaretix.InShop.Designer.GUI.Components.AVLabeledEdit leDefaultCurrency;
        private Quaretix.InShop.Designer.GUI.Components.AVGradientPanel avGradientPanel2;
        private Quaretix.InShop.Designer.GUI.Components.AVLabeledEdit txMerchantReceiver;
        private Quaretix.InShop.Designer.GUI.Components.AVLabeledEdit txMerchantSender;
        private DefaultWizard _wizard;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDefaultLanguage = new System.Windows.Forms.Button();
            this.tbShopName = new Quaretix.InShop.Designer.GUI.Components.AVLabeledEdit();
            this.avGradientPanel1 = new Quaretix.InShop.Designer.GUI.Components.AVGradientPanel();
            this.avGradientPanel3 = new Quaretix.InShop.Designer.GUI.Components.AVGradientPanel();
            this.leDefaultLanguage = new Quaretix.InShop.Designer.GUI.Components.AVLabeledEdit();
            this.leDefaultCurrency = new Quaretix.InShop.Designer.GUI.Components.AVLabeledEdit();
            this.avGradientPanel2 = new Quaretix.InShop.Designer.GUI.Components.AVGradientPanel();
            this.txMerchantReceiver = new Quaretix.InShop.Designer.GUI.Components.AVLabeledEdit();
            this.txMerchantSender = new Quaretix.InShop.Designer.GUI.Components.AVLabeledEdit();
            this.SuspendLayout();
            // 
            // btnDefaultLanguage
            // 
            this.btnDefaultLanguage.BackColor = System.Drawing.SystemColors.Control;
            this.btnDefaultLanguage.Location = new System.Drawing.Point(319, 130);
            this.btnDefaultLanguage.Name = "btnDefaultLanguage";
            this.btnDefaultLanguage.Size = new System.Drawing.Size(24, 21);
            this.btnDefaultLanguage.TabIndex = 44;
            this.btnDefaultLanguage.Text = "…";
            this.btnDefaultLanguage.UseVisualStyleBackColor = false;
            this.btnDefaultLanguage.Click += new System.EventHandler(this.btnDefaultLanguage_Click);
            // 
            // tbShopName
            // 
            this.tbShopName.AcceptsReturn = true;
            this.tbShopName.AcceptsTab = true;
            this.tbShopName.BackColor = System.Drawing.Color.LightSalmon;
            this.tbShopName.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbShopName.LabelPosition = Quaretix.InShop.Designer.GUI.Components.LabelPosition.Left;
            this.tbShopName.LabelSpacing = 8;
            this.tbShopName.LabelText = "Název prodejny";
            this.tbShopName.Location = new System.Drawing.Point(152, 52);
            this.tbShopName.Name = "tbShopName";
            this.tbShopName.Size = new System.Drawing.Size(268, 20);
            this.tbShopName.TabIndex = 10;
            this.tbShopName.TextChanged += new System.EventHandler(this.avle_TextChanged);
            // 
            // avGradientPanel1
            // 
            this.avGradientPanel1.BackColor = System.Drawing.Color.Transparent;
            this.avGradientPanel1.ColorGradientEnd = System.Drawing.Color.Transparent;
            this.avGradientPanel1.ColorGradientStart = System.Drawing.SystemColors.ControlLight;
            this.avGradientPanel1.DoubleBufferedEnabled = true;
            this.avGradientPanel1.DrawBottomLine = false;
            this.avGradientPanel1.DrawGradient = true;
            this.avGradientPanel1.DrawLeftLine = false;
            this.avGradientPanel1.DrawRightLine = false;
            this.avGradientPanel1.DrawTopLine = false;
            this.avGradientPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.avGradientPanel1.FrameBottomColor = System.Drawing.Color.Gray;
            this.avGradientPanel1.FrameLeftColor = System.Drawing.Color.Gray;
            this.avGradientPanel1.FrameRightColor = System.Drawing.Color.Gray;
            this.avGradientPanel1.FrameTopColor = System.Drawing.Color.Gray;
            this.avGradientPanel1.GradientAngle = 0F;
            this.avGradientPanel1.HorizontalStringAlignment = System.Drawing.StringAlignment.Near;
            this.avGradientPanel1.Image = null;
            this.avGradientPanel1.ImageXPos = 1;
            this.avGradientPanel1.ImageYPos = 0;
            this.avGradientPanel1.Location = new System.Drawing.Point(14, 97);
            this.avGradientPanel1.Name = "avGradientPanel1";
            this.avGradientPanel1.Size = new System.Drawing.Size(552, 18);
            this.avGradientPanel1.TabIndex = 61;
            this.avGradientPanel1.Text = "Jazyky a měny";
            this.avGradientPanel1.VerticalStringAlignment = System.Drawing.StringAlignment.Center;
            // 
            // avGradientPanel3
            // 
            this.avGradientPanel3.BackColor = System.Drawing.Color.Transparent;
            this.avGradientPanel3.ColorGradientEnd = System.Drawing.Color.Transparent;
            this.avGradientPanel3.ColorGradientStart = System.Drawing.SystemColors.ControlLight;
            this.avGradientPanel3.DoubleBufferedEnabled = true;
            this.avGradientPanel3.DrawBottomLine = false;
            this.avGradientPanel3.DrawGradient = true;
            this.avGradientPanel3.DrawLeftLine = false;
            this.avGradientPanel3.DrawRightLine = false;
            this.avGradientPanel3.DrawTopLine = false;
            this.avGradientPanel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.avGradientPanel3.FrameBottomColor = System.Drawing.Color.Gray;
            this.avGradientPanel3.FrameLeftColor = System.Drawing.Color.Gray;
            this.avGradientPanel3.FrameRightColor = System.Drawing.Color.Gray;
            this.avGradientPanel3.FrameTopColor = System.Drawing.Color.Gray;
            this.avGradientPanel3.GradientAngle = 0F;
            this.avGradientPanel3.HorizontalStringAlignment = System.Drawing.StringAlignment.Near;
            this.avGradientPanel3.Image = null;
            this.avGradientPanel3.ImageXPos = 1;
            this.avGradientPanel3.ImageYPos = 0;
            this.avGradientPanel3.Location = new System.Drawing.Point(14, 15);
            this.avGradientPanel3.Name = "avGradientPanel3";
            this.avGradientPanel3.Size = new System.Drawing.Size(552, 18);
            this.avGradientPanel3.TabIndex = 62;
            this.avGradientPanel3.Text = "Prodejna";
            this.avGradientPanel3.VerticalStringAlignment = System.Drawing.StringAlignment.Center;
            // 
            // leDefaultLanguage
            // 
            this.leDefaultLanguage.AcceptsReturn = true;
            this.leDefaultLanguage.AcceptsTab = true;
            this.leDefaultLanguage.BackColor = System.Drawing.Color.LightSalmon;
            this.leDefaultLanguage.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.leDefaultLanguage.LabelPosition = Quaretix.InShop.Designer.GUI.Components.LabelPosition.Left;
            this.leDefaultLanguage.LabelSpacing = 8;
            this.leDefaultLanguage.LabelText = "Hlavní jazyk";
            this.leDefaultLanguage.Location = new System.Drawing.Point(152, 130);
            this.leDefaultLanguage.Name = "leDefaultLanguage";
            this.leDefaultLanguage.ReadOnly = true;
            this.leDefaultLanguage.Size = new System.Drawing.Size(161, 20);
            this.leDefaultLanguage.TabIndex = 47;
            this.leDefaultLanguage.TabStop = false;
            this.leDefaultLanguage.TextChanged += new System.EventHandler(this.avle_TextChanged);
            // 
            // leDefaultCurrency
            // 
            this.leDefaultCurrency.AcceptsReturn = true;
            this.leDefaultCurrency.AcceptsTab = true;
            this.leDefaultCurrency.BackColor = System.Drawing.Color.LightSalmon;
            this.leDefaultCurrency.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.leDefaultCurrency.LabelPosition = Quaretix.InShop.Designer.GUI.Components.LabelPosition.Left;
            this.leDefaultCurrency.LabelSpacing = 8;
            this.leDefaultCurrency.LabelText = "Hlavní měna";
            this.leDefaultCurrency.Location = new System.Drawing.Point(152, 156);
            this.leDefaultCurrency.Name = "leDefaultCurrency";
            this.leDefaultCurrency.ReadOnly = true;
            this.leDefaultCurrency.Size = new System.Drawing.Size(161, 20);
            this.leDefaultCurrency.TabIndex = 50;
            this.leDefaultCurrency.TabStop = false;
            this.leDefaultCurrency.TextChanged += new System.EventHandler(this.avle_TextChanged);
            // 
            // avGradientPanel2
            // 
            this.avGradientPanel2.BackColor = System.Drawing.Color.Transparent;
            this.avGradientPanel2.ColorGradientEnd = System.Drawing.Color.Transparent;
            this.avGradientPanel2.ColorGradientStart = System.Drawing.SystemColors.ControlLight;
            this.avGradientPanel2.DoubleBufferedEnabled = true;
            this.avGradientPanel2.DrawBottomLine = false;
            this.avGradientPanel2.DrawGradient = true;
            this.avGradientPanel2.DrawLeftLine = false;
            this.avGradientPanel2.DrawRightLine = false;
            this.avGradientPanel2.DrawTopLine = false;
            this.avGradientPanel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.avGradientPanel2.FrameBottomColor = System.Drawing.Color.Gray;
            this.avGradientPanel2.FrameLeftColor = System.Drawing.Color.Gray;
            this.avGradientPanel2.FrameRightColor = System.Drawing.Color.Gray;
            this.avGradientPanel2.FrameTopColor = System.Drawing.Color.Gray;
            this.avGradientPanel2.GradientAngle = 0F;
            this.avGradientPanel2.HorizontalStringAlignment = System.Drawing.StringAlignment.Near;
            this.avGradientPanel2.Image = null;
            this.avGradientPanel2.ImageXPos = 1;
            this.avGradientPanel2.ImageYPos = 0;
            this.avGradientPanel2.Location = new System.Drawing.Point(14, 206);
            this.avGradientPanel2.Name = "avGradientPanel2";
            this.avGradientPanel2.Size = new System.Drawing.Size(552, 18);
            this.avGradientPanel2.TabIndex = 62;
            this.avGradientPanel2.Text = "Nastavení komunikace";
            this.avGradientPanel2.VerticalStringAlignment = System.Drawing.StringAlignment.Center;
            // 
            // txMerchantReceiver
            // 
            this.txMerchantReceiver.AcceptsReturn = true;
            this.txMerchantReceiver.AcceptsTab = true;
            this.txMerchantReceiver.BackColor = System.Drawing.Color.LightSalmon;
            this.txMerchantReceiver.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txMerchantReceiver.LabelPosition = Quaretix.InShop.Designer.GUI.Components.LabelPosition.Left;
            this.txMerchantReceiver.LabelSpacing = 8;
            this.txMerchantReceiver.LabelText = "Adresa příjemce";
            this.txMerchantReceiver.Location = new System.Drawing.Point(152, 239);
            this.txMerchantReceiver.Name = "txMerchantReceiver";
            this.txMerchantReceiver.Size = new System.Drawing.Size(191, 20);
            this.txMerchantReceiver.TabIndex = 45;
            this.txMerchantReceiver.TextChanged += new System.EventHandler(this.avle_TextChanged);
            // 
            // txMerchantSender
            // 
            this.txMerchantSender.AcceptsReturn = true;
            this.txMerchantSender.AcceptsTab = true;
            this.txMerchantSender.BackColor = System.Drawing.Color.LightSalmon;
            this.txMerchantSender.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txMerchantSender.LabelPosition = Quaretix.InShop.Designer.GUI.Components.LabelPosition.Left;
            this.txMerchantSender.LabelSpacing = 8;
            this.txMerchantSender.LabelText = "Adresa odesílatele";
            this.txMerchantSender.Location = new System.Drawing.Point(152, 265);
            this.txMerchantSender.Name = "txMerchantSender";
            this.txMerchantSender.Size = new System.Drawing.Size(191, 20);
            this.txMerchantSender.TabIndex = 46;
            this.txMerchantSender.TextChanged += new System.EventHandler(this.avle_TextChanged);
            // 
            // BasicSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.avGradientPanel3);
            this.Controls.Add(this.avGradientPanel2);
            this.Controls.Add(this.avGradientPanel1);
            this.Controls.Add(this.tbShopName);
            this.Controls.Add(this.btnDefaultLanguage);
            this.Controls.Add(this.leDefaultLanguage);
            this.Controls.Add(this.leDefaultCurrency);
            this.Controls.Add(this.txMerchantReceiver);
            this.Controls.Add(this.txMerchantSender);
            this.Name = "BasicSettings";
            this.Size = new System.Drawing.Size(592, 320);
            this.Load += new System.EventHandler(this.BasicSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        #region IWizardPage Members

        public string HelpKeyword
        {
            get { return string.Empty; }
        }

        public static string Key
        {
            get { return "BasicSettings"; }
        }

        public string PageKey
        {
            get { return Key; }
        }

        public string PageCaption
        {
            get { return InstanceInfo.Infrastructure.LanguageManager.GetString(2612); }
        }

        public string MainNextPageKey
        {
            get { return QuestionForServer.Key; }
        }

        public string NextPageKey
        {
            get { return MainNextPageKey; }
        }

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
                if (CheckInput(tbShopName) && ValidEmail(txMerchantReceiver) && ValidEmail(txMerchantSender))
                {
                    profile.Save(false);
                    InstanceInfo.Infrastructure.BusinessCore.ActiveProfile = profile;
                    Quaretix.InShop.LayoutModule.ProfileLanguage profileLanguage = profile.ProfileLanguages.FindDefaultInProfile();
                    BusinessLayer.Language language = (null != profileLanguage ? InstanceInfo.Infrastructure.BusinessCore.GetLanguage(profileLanguage.IDLanguage) : null);
                    if (null != language && null != language.Currency)
                    {
                        foreach (BusinessLayer.Currency c in InstanceInfo.Infrastructure.BusinessCore.GetCurrencies())
                        {
                            c.PrepareForUpdate();
                            if (c.IDCurrency == language.Currency.IDCurrency)
                            {
                                InstanceInfo.Infrastructure.DefaultCurrency = c;
                                c.RootCurrencyExchangeRate = 1.0;
                                c.IsRoot = true;
                            }
                            else
                            {
                                c.RootCurrencyExchangeRate = int.MinValue;
                                c.IsRoot = false;
                            }
                            c.Save(false);
                        }
                    }

                    shopText.TextValue = tbShopName.Text;
                    shopText.Save();
                    Quaretix.InShop.LayoutModule.TagGroups tagGroups = layoutModule.GetTagGroups().FindTagGroup("EmailCommunication");
                    Quaretix.InShop.LayoutModule.Tag basicTag = tagGroups.Tags.FindTag("MailBasic");
                    basicTag.SetTagValue("RecipientAddress", txMerchantReceiver.Text.Trim());
                    basicTag.SetTagValue("SenderAddress", txMerchantSender.Text.Trim());
                    tagGroups.Save();
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Quaretix.InShop.Designer.Codebooks.ProtocolSender.Instance.LogException(e, InstanceInfo.Infrastructure);
                return false;
            }
        }

        public void Shown()
        {
            // nothing to do in this implementation
        }

        public bool CanClose
        {
            get { return true; }
        }

        public void WizardClosing(object sender, FormClosingEventArgs e)
        {
        }
        #endregion

        private Quaretix.InShop.LayoutModule.Profile profile = null;
        private Quaretix.InShop.LayoutModule.LayoutModule layoutModule = null;
        private Quaretix.InShop.LayoutModule.UserText shopText = null;
        private bool enableEvents = true;

        public BasicSettings()
        {
            InitializeComponent();
        }

        private void CreateToolTip(Control control, string toolTipTitle, string toolTipCaption)
        {
            ToolTip _toolTip = new ToolTip();
            _toolTip.ShowAlways = true;
            _toolTip.ToolTipTitle = toolTipTitle;
            _toolTip.InitialDelay = 100;
            _toolTip.AutoPopDelay = 10000;
            _toolTip.ReshowDelay = 500;
            _toolTip.SetToolTip(control, toolTipCaption);
        }

        private void BasicSettings_Load(object sender, EventArgs e)
        {
            enableEvents = false;
            tbShopName.LabelText = InstanceInfo.Infrastructure.LanguageManager.GetString(2625);
            CreateToolTip(tbShopName, tbShopName.LabelText, InstanceInfo.Infrastructure.LanguageManager.GetString(3617));
            CreateToolTip(leDefaultLanguage, leDefaultLanguage.LabelText, InstanceInfo.Infrastructure.LanguageManager.GetString(3619));
            CreateToolTip(leDefaultCurrency, leDefaultCurrency.LabelText, InstanceInfo.Infrastructure.LanguageManager.GetString(3619));
            CreateToolTip(txMerchantReceiver, txMerchantReceiver.LabelText, InstanceInfo.Infrastructure.LanguageManager.GetString(3620));
            CreateToolTip(txMerchantSender, txMerchantSender.LabelText, InstanceInfo.Infrastructure.LanguageManager.GetString(3620));
            layoutModule = new Quaretix.InShop.LayoutModule.LayoutModule(InstanceInfo.Infrastructure.DbEngine, InstanceInfo.Infrastructure.LogObject, InstanceInfo.Infrastructure.CacheManager, InstanceInfo.Infrastructure.BusinessCore);
            profile = (Quaretix.InShop.LayoutModule.Profile)layoutModule.GetProfiles()[0];
            if (shopText == null)
                shopText = new Quaretix.InShop.LayoutModule.UserText(InstanceInfo.Infrastructure.BusinessCore, "ShopName");

            Quaretix.InShop.LayoutModule.UserLanguageText userProfileLangText = shopText.AllUserLanguageTexts.GetByProfileAndLang(InstanceInfo.Infrastructure.BusinessCore.ActiveProfile as Quaretix.InShop.LayoutModule.Profile, InstanceInfo.Infrastructure.BusinessCore.ActiveLanguage);
            tbShopName.Text = (userProfileLangText != null ? userProfileLangText.Text : string.Empty);

            LoadProfileParams();

            txMerchantReceiver.Text = layoutModule.GetTag("MailBasic").GetTagValue("RecipientAddress").ToString();
            txMerchantSender.Text = layoutModule.GetTag("MailBasic").GetTagValue("SenderAddress").ToString();
            enableEvents = true;
        }

        private void btnDefaultLanguage_Click(object sender, EventArgs e)
        {
            using (InShop.Designer.Modules.LayoutModule.ProfileSupportedLanguages d = new InShop.Designer.Modules.LayoutModule.ProfileSupportedLanguages())
            {
                d.Profile = profile;
                d.ShowDialog(this);
            }
            LoadProfileParams();
        }

        private void LoadProfileParams()
        {
            Quaretix.InShop.LayoutModule.ProfileLanguage profileLanguage = profile.ProfileLanguages.FindDefaultInProfile();
            BusinessLayer.Language language = null;
            if (null != profileLanguage)
                language = InstanceInfo.Infrastructure.BusinessCore.GetLanguage(profileLanguage.IDLanguage);
            leDefaultLanguage.Text = (language != null ? language.Name : InstanceInfo.Infrastructure.LanguageManager.GetString(1719));
            leDefaultCurrency.Text = ((null != language) && (null != language.Currency) ? language.Currency.Name : InstanceInfo.Infrastructure.LanguageManager.GetString(1719));
        }

        private void avle_TextChanged(object sender, EventArgs e)
        {
            AVLabeledEdit avle = sender as AVLabeledEdit;
            if (avle != null)
                avle.BackColor = (string.IsNullOrEmpty(avle.Text) ? Color.LightSalmon : Color.White);
        }

        private bool ValidEmail(AVLabeledEdit edit)
        {
            if (CheckInput(edit))
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch(edit.Text.Trim(), EmailPattern))
                {
                    Designer.GUI.Dialogs.StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(0), string.Format(InstanceInfo.Infrastructure.LanguageManager.GetString(2626), edit.LabelText), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    edit.Focus();
                    edit.SelectAll();
                    return false;
                }
                return true;
            }
            return false;
        }

        private bool CheckInput(AVLabeledEdit edit)
        {
            if (string.IsNullOrEmpty(edit.Text))
            {
                Designer.GUI.Dialogs.StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(0), string.Format(InstanceInfo.Infrastructure.LanguageManager.GetString(2626), edit.LabelText), MessageBoxButtons.OK, MessageBoxIcon.Error);
                edit.Focus();
                return false;
            }
            return true;
        }

    }
}

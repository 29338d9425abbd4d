using System;
using System.Windows.Forms;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.Designer.UrlReferences
{
    /// <summary>
    /// The page settings of a shop object (ISObjectBase), the base of the controls of each kind of
    /// object. "Standardní stránka" gives the object the standard page of its kind
    /// (SetStandardPageMode, a subclass's), which the control then shows: the page mode, whether
    /// the page is the same in every language, and where it is (the object with the page's files).
    /// Save stores that URL reference. The other buttons call the subclass's hooks.
    /// </summary>
    public class UrlReferenceControl : UserControl
    {
        protected DesignerInfrastructure infrastructure;

        private readonly Button btnStandardPage = new Button();
        private readonly Label lblPageMode = new Label();
        private readonly CheckBox chbPageRange = new CheckBox();
        private readonly Button btnOwnPageSetting = new Button();
        private readonly LinkLabel llWelcomePage = new LinkLabel();
        private readonly GroupBox gbPagePosition = new GroupBox();
        private readonly TreeView tvPage = new TreeView();
        private URLReference urlReference;

        public UrlReferenceControl(DesignerInfrastructure infrastructure, ISObjectBase isObjectBase)
        {
            this.infrastructure = infrastructure;
            ISObjectBase = isObjectBase;

            FlowLayoutPanel pnlPage = new FlowLayoutPanel();
            pnlPage.Dock = DockStyle.Top;
            pnlPage.FlowDirection = FlowDirection.TopDown;
            pnlPage.WrapContents = false;
            pnlPage.AutoSize = true;
            btnStandardPage.Text = GetString("StandardPage");
            btnStandardPage.AutoSize = true;
            btnStandardPage.Click += (s, e) => OnStandardPageClick();
            lblPageMode.AutoSize = true;
            chbPageRange.Text = GetString("PageRange");
            chbPageRange.AutoSize = true;
            chbPageRange.Enabled = false;
            btnOwnPageSetting.Text = GetString("OwnPageSetting");
            btnOwnPageSetting.AutoSize = true;
            btnOwnPageSetting.Click += (s, e) => OnOwnPageSettingClick();
            llWelcomePage.Text = GetString("WelcomePage");
            llWelcomePage.AutoSize = true;
            llWelcomePage.LinkClicked += (s, e) => ShowSettingWelcomePage();
            pnlPage.Controls.AddRange(new Control[] { btnStandardPage, lblPageMode, chbPageRange, btnOwnPageSetting, llWelcomePage });

            gbPagePosition.Text = GetString("PagePosition");
            gbPagePosition.Dock = DockStyle.Fill;
            tvPage.Dock = DockStyle.Fill;
            gbPagePosition.Controls.Add(tvPage);

            Controls.Add(gbPagePosition);
            Controls.Add(pnlPage);

            UpdateVisibleComponents();
        }

        /// <summary>
        /// Raised when the control gave the object another page, which Save stores.
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// The object whose page is set.
        /// </summary>
        protected ISObjectBase ISObjectBase { get; private set; }

        protected bool btnOwnPageSettingVisible
        {
            get { return btnOwnPageSetting.Visible; }
            set { btnOwnPageSetting.Visible = value; }
        }

        protected bool PagePositionVisible
        {
            get { return gbPagePosition.Visible; }
            set { gbPagePosition.Visible = value; }
        }

        /// <summary>
        /// Stores the URL reference shown; nothing without one.
        /// </summary>
        public void Save()
        {
            if (urlReference != null) urlReference.Save();
        }

        /// <summary>
        /// Gives the object the standard page of its kind and shows it (a new URL reference).
        /// </summary>
        protected virtual void SetStandardPageMode()
        {
        }

        /// <summary>
        /// Shows or hides the parts that the kind of object has; called once the control is built.
        /// </summary>
        protected virtual void UpdateVisibleComponents()
        {
        }

        protected virtual void OnOwnPageSettingClick()
        {
        }

        protected virtual void ShowSettingWelcomePage()
        {
        }

        /// <summary>
        /// Shows the page mode of the address: the text "UrlReferenceControl.PageMode.&lt;address&gt;"
        /// for the key of a standard page, else the address itself.
        /// </summary>
        protected void SetPageMode(string urlAddress)
        {
            string text = GetString("PageMode." + urlAddress);
            lblPageMode.Text = string.IsNullOrEmpty(text) ? urlAddress : text;
        }

        /// <summary>
        /// Shows whether the page is the same in every language.
        /// </summary>
        protected void SetPageRange(bool allLanguages)
        {
            chbPageRange.Checked = allLanguages;
        }

        /// <summary>
        /// The tree's root for a URL reference: the object's identity (its TextID), carrying the
        /// reference.
        /// </summary>
        protected TreeNode CreateIndentityRoot(URLReference url)
        {
            TreeNode root = new TreeNode(ISObjectBase.ISObject.TextID);
            root.Tag = url;
            return root;
        }

        /// <summary>
        /// Shows the root's URL reference, which Save then stores, with the page's files under the
        /// root; append false: the tree shows only this root.
        /// </summary>
        protected void GetData(string[] fileList, TreeNode identityRoot, bool append)
        {
            urlReference = (URLReference)identityRoot.Tag;
            foreach (string file in fileList)
                identityRoot.Nodes.Add(file);
            if (!append) tvPage.Nodes.Clear();
            tvPage.Nodes.Add(identityRoot);
            identityRoot.Expand();
        }

        private void OnStandardPageClick()
        {
            SetStandardPageMode();
            EventHandler dataChanged = DataChanged;
            if (dataChanged != null) dataChanged(this, EventArgs.Empty);
        }

        private string GetString(string key)
        {
            return infrastructure.LanguageManager.GetString("UrlReferenceControl", key);
        }
    }
}

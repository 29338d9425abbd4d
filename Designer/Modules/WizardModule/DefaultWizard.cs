using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Quaretix.InShop.Designer.Modules.WizardModule
{
    /// <summary>
    /// A page of a DefaultWizard. NextPageKey names the page that follows; a page whose
    /// NextPageKey is its own PageKey is the last one.
    /// </summary>
    public interface IWizardPage
    {
        string PageKey { get; }

        string MainNextPageKey { get; }

        string NextPageKey { get; }

        string PageCaption { get; }

        string HelpKeyword { get; }

        DefaultWizard Wizard { get; set; }

        bool CanClose { get; }

        /// <summary>
        /// Checks the page's input and keeps it; false stays on the page.
        /// </summary>
        bool ValidAndSave();

        void Shown();

        void WizardClosing(object sender, FormClosingEventArgs e);
    }

    /// <summary>
    /// A wizard dialog: a head with an icon and the page's caption, the page, and the buttons
    /// Back, Next and Cancel. Next saves the page and moves to the page it names; on the last
    /// page it closes the wizard with OK.
    /// </summary>
    public class DefaultWizard : Form
    {
        protected PictureBox pbHeadLineIco;
        protected Panel panel2;
        protected Button btnNext;
        protected Button btnBack;
        protected Button btnCancel;
        private readonly Label lblCaption = new Label();
        private readonly Panel pnlPage = new Panel();
        private readonly Dictionary<string, IWizardPage> pages = new Dictionary<string, IWizardPage>();
        private readonly Stack<IWizardPage> history = new Stack<IWizardPage>();
        private IWizardPage firstPage;
        private IWizardPage currentPage;

        public DefaultWizard()
        {
            pbHeadLineIco = new PictureBox();
            panel2 = new Panel();
            btnNext = new Button();
            btnBack = new Button();
            btnCancel = new Button();
            ConfirmClose = true;

            pbHeadLineIco.SizeMode = PictureBoxSizeMode.CenterImage;
            pbHeadLineIco.Dock = DockStyle.Left;
            pbHeadLineIco.Width = 56;
            lblCaption.Dock = DockStyle.Fill;
            lblCaption.TextAlign = ContentAlignment.MiddleLeft;
            lblCaption.Font = new Font(Font.FontFamily, 11f, FontStyle.Bold);
            panel2.Dock = DockStyle.Top;
            panel2.Height = 56;
            panel2.BackColor = Color.White;
            panel2.Controls.Add(lblCaption);
            panel2.Controls.Add(pbHeadLineIco);

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 40;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Padding = new Padding(6);
            foreach (Button button in new[] { btnCancel, btnNext, btnBack })
            {
                button.Width = 96;
                buttons.Controls.Add(button);
            }
            btnBack.Text = "< Zpět";
            btnNext.Text = "Další >";
            btnCancel.Text = "Storno";
            btnBack.Click += (s, e) => MoveBack();
            btnNext.Click += (s, e) => MoveNext();
            btnCancel.Click += (s, e) => Close();

            pnlPage.Dock = DockStyle.Fill;
            Controls.Add(pnlPage);
            Controls.Add(buttons);
            Controls.Add(panel2);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
        }

        /// <summary>
        /// Whether closing the wizard before its end asks first.
        /// </summary>
        public bool ConfirmClose { get; set; }

        /// <summary>
        /// The head's caption for a page that has none of its own.
        /// </summary>
        public string DefaultCaption { get; set; }

        public IWizardPage CurrentPage
        {
            get { return currentPage; }
        }

        /// <summary>
        /// The first page added is the one the wizard starts with.
        /// </summary>
        public void AddWizardPage(IWizardPage page)
        {
            page.Wizard = this;
            pages[page.PageKey] = page;
            if (firstPage == null) firstPage = page;
        }

        public void StartWizard()
        {
            history.Clear();
            ShowPage(firstPage);
        }

        public void EnableMoveToNextStep()
        {
            btnNext.Enabled = true;
        }

        public void DisableMoveToNextStep()
        {
            btnNext.Enabled = false;
        }

        /// <summary>
        /// Saves the page; then shows the next one, or on the last page closes with OK.
        /// </summary>
        public void MoveNext()
        {
            if (currentPage == null || !currentPage.ValidAndSave()) return;
            if (currentPage.NextPageKey == currentPage.PageKey || !pages.ContainsKey(currentPage.NextPageKey))
            {
                DialogResult = DialogResult.OK;
                return;
            }
            history.Push(currentPage);
            ShowPage(pages[currentPage.NextPageKey]);
        }

        public void MoveBack()
        {
            if (history.Count > 0) ShowPage(history.Pop());
        }

        private void ShowPage(IWizardPage page)
        {
            pnlPage.Controls.Clear();
            currentPage = page;
            Control control = (Control)page;
            control.Dock = DockStyle.Fill;
            pnlPage.Controls.Add(control);
            lblCaption.Text = string.IsNullOrEmpty(page.PageCaption) ? DefaultCaption : page.PageCaption;
            btnBack.Enabled = history.Count > 0;
            btnNext.Enabled = true;
            page.Shown();
        }

        /// <summary>
        /// Each page is asked; a page that cannot close keeps the wizard open. Closing before the
        /// end asks first when ConfirmClose is set.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            foreach (IWizardPage page in pages.Values)
            {
                page.WizardClosing(this, e);
                if (!page.CanClose) e.Cancel = true;
            }
            if (!e.Cancel && ConfirmClose && DialogResult != DialogResult.OK &&
                MessageBox.Show(this, "Opravdu chcete průvodce ukončit?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                e.Cancel = true;
            base.OnFormClosing(e);
        }
    }
}

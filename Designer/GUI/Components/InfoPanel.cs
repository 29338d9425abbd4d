using System;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Languages;

namespace Quaretix.InShop.Designer.GUI.Components
{
    /// <summary>
    /// A panel of help text (simple HTML, shown as an AVHTMLLabel shows it) with a button that
    /// hides it. While it is hidden, a "?" button in ShowButtonContainer brings it back. With a
    /// HelpTopic, a link under the text opens that page.
    /// </summary>
    public class InfoPanel : Panel
    {
        private readonly AVHTMLLabel label = new AVHTMLLabel();
        private readonly LinkLabel helpLink = new LinkLabel();
        private readonly Button closeButton = new Button();
        private readonly Button showButton = new Button();
        private Control showButtonContainer;
        private bool backgroundImageEnabled = true;
        private string helpTopic;

        public InfoPanel()
        {
            BackColor = SystemColors.Info;
            ForeColor = SystemColors.InfoText;
            Padding = new Padding(6, 4, 20, 4);

            label.Dock = DockStyle.Fill;
            label.BackColor = Color.Transparent;

            helpLink.Dock = DockStyle.Bottom;
            helpLink.AutoSize = true;
            helpLink.Text = "Nápověda";
            helpLink.Visible = false;
            helpLink.LinkClicked += delegate { Process.Start(helpTopic); };

            closeButton.Text = "×";
            closeButton.FlatStyle = FlatStyle.Flat;
            closeButton.FlatAppearance.BorderSize = 0;
            closeButton.Size = new Size(16, 16);
            closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            closeButton.Location = new Point(Width - 18, 2);
            closeButton.Click += delegate { Visible = false; };

            showButton.Text = "?";
            showButton.FlatStyle = FlatStyle.Flat;
            showButton.Dock = DockStyle.Right;
            showButton.Width = 24;
            showButton.Visible = false;
            showButton.Click += delegate { Visible = true; };

            Controls.Add(label);
            Controls.Add(helpLink);
            Controls.Add(closeButton);
            closeButton.BringToFront();
        }

        /// <summary>
        /// The help text; with AutoHide on, an empty text hides the panel.
        /// </summary>
        public override string Text
        {
            get { return label.Text; }
            set
            {
                label.Text = value;
                if (AutoHide && string.IsNullOrEmpty(value)) Visible = false;
            }
        }

        public bool AutoHide { get; set; }

        /// <summary>
        /// Whether the control's BackgroundImage is painted.
        /// </summary>
        public bool BackgroundImageEnabled
        {
            get { return backgroundImageEnabled; }
            set { backgroundImageEnabled = value; Invalidate(); }
        }

        public float DefaultParagraphBottomMargin
        {
            get { return label.DefaultParagraphBottomMargin; }
            set { label.DefaultParagraphBottomMargin = value; }
        }

        /// <summary>
        /// The address of a help page; when set, a link under the text opens it.
        /// </summary>
        public string HelpTopic
        {
            get { return helpTopic; }
            set
            {
                helpTopic = value;
                helpLink.Visible = !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// The texts of the module that shows the panel. The panel's own captions are fixed, so it
        /// only keeps the reference.
        /// </summary>
        public LanguageManager LanguageManager { get; set; }

        public Control Owner
        {
            get { return label.Owner; }
            set { label.Owner = value; }
        }

        public ResourceManager ResourceManager
        {
            get { return label.ResourceManager; }
            set { label.ResourceManager = value; }
        }

        /// <summary>
        /// The control (usually the agenda's header) that holds the button for showing the hidden
        /// panel again.
        /// </summary>
        public Control ShowButtonContainer
        {
            get { return showButtonContainer; }
            set
            {
                if (showButtonContainer != null) showButtonContainer.Controls.Remove(showButton);
                showButtonContainer = value;
                if (showButtonContainer != null) showButtonContainer.Controls.Add(showButton);
            }
        }

        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            showButton.Visible = !value;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (backgroundImageEnabled || BackgroundImage == null)
            {
                base.OnPaintBackground(e);
                return;
            }
            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ShowButtonContainer = null;
                showButton.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.Designer.WaitForm
{
    /// <summary>
    /// A small window that shows what a long operation on the user interface's thread is doing
    /// and how far it got. Each change repaints the window at once, as the thread is busy.
    /// </summary>
    public class WaitFormHelper : IDisposable
    {
        private readonly ProgressForm form;

        /// <param name="infrastructure">Gives the window's caption, text "Normal.WaitForm.Caption".</param>
        /// <param name="marquee">The progress bar only runs, without values.</param>
        public WaitFormHelper(DesignerInfrastructure infrastructure, bool marquee)
        {
            form = new ProgressForm();
            string caption = infrastructure.LanguageManager.GetString(this, "Normal", "WaitForm.Caption");
            form.Text = String.IsNullOrEmpty(caption) ? "Čekejte, prosím..." : caption;
            if (marquee) form.ProgressBar.Style = ProgressBarStyle.Marquee;
        }

        public void SetInfoLabel(string text)
        {
            form.InfoLabel.Text = text;
            form.Refresh();
        }

        public void SetProgressBarMaxValue(int value)
        {
            form.ProgressBar.Maximum = value;
            form.Refresh();
        }

        /// <summary>
        /// A value over the maximum shows a full bar.
        /// </summary>
        public void SetProgressBarValue(int value)
        {
            form.ProgressBar.Value = Math.Min(value, form.ProgressBar.Maximum);
            form.Refresh();
        }

        public void Show()
        {
            form.Show();
            form.Refresh();
        }

        public void Hide()
        {
            form.Hide();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private class ProgressForm : Form
        {
            public readonly Label InfoLabel = new Label();
            public readonly ProgressBar ProgressBar = new ProgressBar();

            public ProgressForm()
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow;
                StartPosition = FormStartPosition.CenterScreen;
                ShowInTaskbar = false;
                ControlBox = false;
                TopMost = true;
                ClientSize = new Size(360, 70);
                Font = new Font("Tahoma", 8.25F);

                InfoLabel.SetBounds(12, 10, 336, 20);
                InfoLabel.AutoEllipsis = true;
                ProgressBar.SetBounds(12, 36, 336, 20);
                Controls.Add(InfoLabel);
                Controls.Add(ProgressBar);
            }
        }
    }
}

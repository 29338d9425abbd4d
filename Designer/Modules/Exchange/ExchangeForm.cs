/*
 * Run wires up one exchange and shows it modally: it sets the method, settings and protocol file
 * on the client control, keeps the result from its completion event and starts the run once the
 * window is shown. The constructor reads captions through InstanceInfo.Infrastructure, so the
 * module must be initialised before any form is created. The close button and FormClosing share
 * one rule: while Running they only cancel, otherwise the window may close. After the dialog ends,
 * the cache is cleared and the kept result is returned.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quaretix.InShop.DataExchange;

namespace Quaretix.InShop.Designer.Modules.Exchange
{
    /// <summary>
    /// The window of an exchange: its ExchangeClientControl shows the progress and the result.
    /// While the exchange runs, the button (and closing the window) stops it; then it closes
    /// the window.
    /// </summary>
    public class ExchangeForm : Form
    {
        private readonly ExchangeClientControl exchangeClientControl = new ExchangeClientControl();
        private readonly Button btnClose = new Button();

        public ExchangeForm()
        {
            Text = InstanceInfo.Infrastructure.LanguageManager.GetString(4418);
            ClientSize = new Size(520, 320);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;

            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            buttons.Padding = new Padding(8, 6, 8, 6);
            btnClose.Width = 100;
            btnClose.Dock = DockStyle.Right;
            btnClose.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(4419);
            btnClose.Click += (s, e) =>
            {
                // A click during a run only cancels and leaves the result on screen, so the window
                // closes only with a later click.
                if (exchangeClientControl.Running) exchangeClientControl.CancelAction();
                else Close();
            };
            buttons.Controls.Add(btnClose);

            exchangeClientControl.Dock = DockStyle.Fill;
            exchangeClientControl.Padding = new Padding(8);
            // Changing the caption shows that the next click closes rather than cancels.
            exchangeClientControl.OnCompletedAction += result =>
                btnClose.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(4436);
            Controls.Add(exchangeClientControl);
            // The last-added panel docks first and takes the bottom strip, and the fill control
            // gets what remains.
            Controls.Add(buttons);
            FormClosing += (s, e) =>
            {
                if (exchangeClientControl.Running)
                {
                    exchangeClientControl.CancelAction();
                    // Cancelling the close keeps the window open until the exchange stops, so the
                    // user must close it again.
                    e.Cancel = true;
                }
            };
        }

        public ExchangeClientControl ExchangeClientControl
        {
            get { return exchangeClientControl; }
        }

        /// <summary>
        /// Runs the exchange in a modal window, which stays open with the result until the user
        /// closes it. Gives the result.
        /// </summary>
        internal static ResultData Run(IWin32Window owner, EnumExchangeMethod method, PreExchange settings)
        {
            ResultData result = null;
            using (ExchangeForm form = new ExchangeForm())
            {
                form.ExchangeClientControl.ExchangeMethod = method;
                form.ExchangeClientControl.Settings = settings;
                form.ExchangeClientControl.ProtocolPath = System.IO.Path.Combine(InstanceInfo.Infrastructure.DesignerPaths.LocalUser, "ExchangeProtocol.xml");
                // If the run never completes, the result stays null.
                form.ExchangeClientControl.OnCompletedAction += r => result = r;
                form.Shown += (s, e) => form.ExchangeClientControl.RunActionAsync();
                form.ShowDialog(owner);
            }
            // The cache is cleared whatever the result, even after a cancelled or failed exchange.
            InstanceInfo.Infrastructure.CacheManager.ClearCache();
            return result;
        }
    }
}

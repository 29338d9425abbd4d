using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Designer.Modules.Exchange;

namespace Quaretix.InShop.DataExchange
{
    /// <summary>
    /// Runs one exchange with the shop on the server in the background and shows its progress:
    /// the step it is at and the protocol of the steps done. When it ends, OnCompletedAction gets
    /// the result, the control shows it, and the protocol is written to ProtocolPath.
    /// One exchange at a time runs in the program.
    /// </summary>
    public class ExchangeClientControl : UserControl
    {
        public delegate void CompletedAction(ResultData result);

        public event CompletedAction OnCompletedAction;

        private static bool anyRunning;

        private readonly Label lblState = new Label();
        private readonly ProgressBar pbProgress = new ProgressBar();
        private readonly ListBox lbProtocol = new ListBox();
        private readonly List<string> protocol = new List<string>();
        private BackgroundWorker worker;
        private bool running;

        public ExchangeClientControl()
        {
            lblState.Dock = DockStyle.Top;
            lblState.Height = 24;
            lblState.Font = new Font(Font, FontStyle.Bold);
            pbProgress.Dock = DockStyle.Top;
            pbProgress.Height = 18;
            lbProtocol.Dock = DockStyle.Fill;
            lbProtocol.IntegralHeight = false;
            Controls.Add(lbProtocol);
            Controls.Add(pbProgress);
            Controls.Add(lblState);
        }

        public EnumExchangeMethod ExchangeMethod { get; set; }

        /// <summary>
        /// Sending a new mailing first shows its message and asks whether to send it.
        /// </summary>
        public bool ShowMailingPreview { get; set; }

        /// <summary>
        /// The file that the exchange's protocol (XML) is written to; none when empty.
        /// </summary>
        public string ProtocolPath { get; set; }

        /// <summary>
        /// An XML schema (XSD) that the newsletter's mailing, written as XML, must satisfy before it
        /// is sent; not checked where the file does not exist.
        /// </summary>
        public string ExportXmlSchema { get; set; }

        /// <summary>
        /// The agendas and options of a SYNC, DOWNLOAD or UPLOAD (ExchangeProps' choice); with
        /// SendNewsLetter the newsletter is sent after them.
        /// </summary>
        public PreExchange Settings { get; set; }

        /// <summary>
        /// The exchange has started and not yet ended.
        /// </summary>
        internal bool Running
        {
            get { return running; }
        }

        private static DesignerInfrastructure Infrastructure
        {
            get { return Quaretix.InShop.Designer.Modules.Exchange.InstanceInfo.Infrastructure; }
        }

        private string GetText(int id)
        {
            return Infrastructure.LanguageManager.GetString(id);
        }

        /// <summary>
        /// Starts the exchange and returns at once. A preview (of a mailing) is asked here,
        /// before the work starts. The end, however it comes, is reported by OnCompletedAction.
        /// </summary>
        public void RunActionAsync()
        {
            protocol.Clear();
            lbProtocol.Items.Clear();
            ExchangeRun run = new ExchangeRun(Infrastructure);
            string message = null;
            try
            {
                if (anyRunning) throw new ELocalExchangeRunning(GetText(4408));
                Log(string.Format(GetText(4409), GetText(4420 + (int)ExchangeMethod)));
                bool mailing = ExchangeMethod == EnumExchangeMethod.SendNewMailing || ExchangeMethod == EnumExchangeMethod.SendMailingConfigAndPreview
                    || ((ExchangeMethod == EnumExchangeMethod.SYNC || ExchangeMethod == EnumExchangeMethod.UPLOAD) && Settings != null && Settings.SendNewsLetter);
                if (mailing)
                {
                    message = run.ComposeMessage();
                    CheckExportSchema(message);
                    bool preview = ExchangeMethod == EnumExchangeMethod.SendMailingConfigAndPreview || (ExchangeMethod == EnumExchangeMethod.SendNewMailing ? ShowMailingPreview : Settings.ShowPreview);
                    if (preview && !Preview(message, run.Recipients().Count))
                    {
                        Finish(new ResultData { Result = EnumFinishState.ExchangeCancel });
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                Finish(new ResultData { Result = EnumFinishState.Failure, Error = e });
                return;
            }

            anyRunning = running = true;
            pbProgress.Style = ProgressBarStyle.Marquee;
            lblState.Text = GetText(4410);
            worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            run.Report = text => worker.ReportProgress(0, text);
            run.Cancelled = () => worker.CancellationPending;
            worker.ProgressChanged += (s, e) => Log((string)e.UserState);
            worker.DoWork += (s, e) => e.Result = Work(run, message);
            worker.RunWorkerCompleted += (s, e) =>
            {
                anyRunning = running = false;
                ResultData result = e.Error != null
                    ? new ResultData { Result = run.WorkDone ? EnumFinishState.PartiallyCompleted : EnumFinishState.Failure, Error = e.Error }
                    : new ResultData { Result = (EnumFinishState)e.Result };
                Finish(result);
            };
            worker.RunWorkerAsync();
        }

        private EnumFinishState Work(ExchangeRun run, string message)
        {
            switch (ExchangeMethod)
            {
                case EnumExchangeMethod.SendNewMailing:
                    return run.SendMailing(message);
                case EnumExchangeMethod.CancelMailing:
                    return run.CompleteMailing();
                case EnumExchangeMethod.SendMailingConfigAndPreview:
                    return run.Transfer(EnumExchangeMethod.UPLOAD, new PreExchange { ExchangeMode = 1 }, AgendaTransfer.Settings);
                default:
                    PreExchange settings = Settings ?? new PreExchange();
                    EnumFinishState state = run.Transfer(ExchangeMethod, settings, settings.SyncAgend);
                    if (state == EnumFinishState.Success && message != null && ExchangeMethod != EnumExchangeMethod.DOWNLOAD)
                        state = run.SendMailing(message);
                    return state;
            }
        }

        /// <summary>
        /// Asks to stop the running exchange; it stops after the step it is at.
        /// </summary>
        internal void CancelAction()
        {
            if (running) worker.CancelAsync();
        }

        /// <summary>
        /// Lets go of the exchange: one still running is asked to stop.
        /// </summary>
        public void DeInitCore()
        {
            CancelAction();
        }

        private void Log(string text)
        {
            protocol.Add(DateTime.Now.ToString("HH:mm:ss") + "  " + text);
            lbProtocol.Items.Add(protocol[protocol.Count - 1]);
            lbProtocol.TopIndex = lbProtocol.Items.Count - 1;
        }

        private void Finish(ResultData result)
        {
            pbProgress.Style = ProgressBarStyle.Blocks;
            pbProgress.Value = result.Result == EnumFinishState.Success ? pbProgress.Maximum : pbProgress.Minimum;
            lblState.Text = GetText(4411 + (int)result.Result);
            lblState.ForeColor = result.Result == EnumFinishState.Success ? Color.Green : Color.Red;
            Log(lblState.Text + (result.Error == null ? string.Empty : ": " + result.Error.Message));
            WriteProtocol(result);
            if (OnCompletedAction != null) OnCompletedAction(result);
        }

        private void WriteProtocol(ResultData result)
        {
            if (string.IsNullOrEmpty(ProtocolPath)) return;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(ProtocolPath)));
                using (XmlWriter writer = XmlWriter.Create(ProtocolPath, new XmlWriterSettings { Indent = true }))
                {
                    writer.WriteStartElement("exchange");
                    writer.WriteAttributeString("method", ExchangeMethod.ToString());
                    writer.WriteAttributeString("result", result.Result.ToString());
                    foreach (string line in protocol) writer.WriteElementString("line", line);
                    writer.WriteEndElement();
                }
            }
            catch (Exception e)
            {
                Quaretix.InShop.Designer.Codebooks.ProtocolSender.Instance.LogException(e, Infrastructure);
            }
        }

        /// <summary>
        /// The message and the number of its recipients; true to send it.
        /// </summary>
        private bool Preview(string message, int recipients)
        {
            string html = "<p>" + string.Format(GetText(4416), recipients) + "</p><pre>" + System.Net.WebUtility.HtmlEncode(message) + "</pre>";
            return Quaretix.InShop.Designer.GUI.Dialogs.StandardHTMLDialog.Show(GetText(4417), html,
                ExchangeMethod == EnumExchangeMethod.SendMailingConfigAndPreview ? MessageBoxButtons.OKCancel : MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) is DialogResult answer && (answer == DialogResult.Yes || answer == DialogResult.OK);
        }

        /// <summary>
        /// Where ExportXmlSchema names an existing schema, the mailing written as
        /// &lt;mailing&gt;&lt;message&gt;…&lt;/message&gt;&lt;/mailing&gt; must satisfy it.
        /// </summary>
        private void CheckExportSchema(string message)
        {
            if (string.IsNullOrEmpty(ExportXmlSchema) || !File.Exists(ExportXmlSchema)) return;
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("mailing");
            XmlElement text = document.CreateElement("message");
            text.InnerText = message;
            root.AppendChild(text);
            document.AppendChild(root);
            document.Schemas.Add(null, ExportXmlSchema);
            document.Validate(null);
        }
    }
}

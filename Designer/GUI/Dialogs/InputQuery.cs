using System.Drawing;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.Designer.GUI.Dialogs
{
    /// <summary>
    /// A dialog that asks for one line of text: a bold question, an explaining text, and a
    /// labelled box holding the proposed value, with the buttons OK and Storno.
    /// </summary>
    public class InputQuery : Form
    {
        private const int Spacing = 12;
        private const int TextWidth = 380;

        private readonly TextBox tbValue = new TextBox();

        private InputQuery(string caption, string query, string infoText, string valueCaption, string defaultValue)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            Label lblQuery = AddLabel(query, new Font(Font, FontStyle.Bold), Spacing);
            Label lblInfo = AddLabel(infoText, Font, lblQuery.Bottom + 6);
            Label lblValue = AddLabel(valueCaption, Font, lblInfo.Bottom + Spacing);

            tbValue.Text = defaultValue;
            tbValue.Location = new Point(Spacing, lblValue.Bottom + 3);
            tbValue.Width = TextWidth;
            Controls.Add(tbValue);

            Button btnCancel = new Button();
            btnCancel.Text = "Storno";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(Spacing + TextWidth - btnCancel.Width, tbValue.Bottom + Spacing);
            Controls.Add(btnCancel);

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(btnCancel.Left - 6 - btnOK.Width, btnCancel.Top);
            Controls.Add(btnOK);

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(TextWidth + 2 * Spacing, btnCancel.Bottom + Spacing);
        }

        /// <summary>
        /// A label at the left margin, as high as its text needs when wrapped at the width.
        /// </summary>
        private Label AddLabel(string text, Font font, int top)
        {
            Label label = new Label();
            label.Text = text;
            label.Font = font;
            label.Bounds = new Rectangle(Spacing, top, TextWidth,
                TextRenderer.MeasureText(text, font, new Size(TextWidth, 0), TextFormatFlags.WordBreak).Height);
            Controls.Add(label);
            return label;
        }

        /// <summary>
        /// Shows the dialog. Returns true when the user confirmed it; value is then the text in the
        /// box, otherwise defaultValue.
        /// </summary>
        public static bool Show(string caption, string query, string infoText, string valueCaption, string defaultValue, DesignerInfrastructure infrastructure, out string value)
        {
            using (InputQuery form = new InputQuery(caption, query, infoText, valueCaption, defaultValue))
            {
                bool confirmed = form.ShowDialog() == DialogResult.OK;
                value = confirmed ? form.tbValue.Text : defaultValue;
                return confirmed;
            }
        }
    }
}

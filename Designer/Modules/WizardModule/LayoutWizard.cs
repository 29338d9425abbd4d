using System;
using System.Drawing;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.Languages;
using Quaretix.InShop.LayoutModule;

namespace Quaretix.InShop.Designer.Modules.WizardModule
{
    /// <summary>
    /// The wizard of the shop's look: a skin (SelectSkin), then its template set and colour schema
    /// (SelectSchema). The pages keep the choice in skin, templateSet and schema; finishing the
    /// wizard gives the skin that template set and schema.
    /// </summary>
    public class LayoutWizard : DefaultWizard
    {
        private static LayoutWizard instance;
        private bool closed;

        public Skin skin;
        public TemplateSet templateSet;
        public Schema schema;

        /// <summary>
        /// The images of the pages' lists: 0 an item, 1 an item that the chosen template set
        /// recommends, 5 the skin's default one (2 to 4 are not used).
        /// </summary>
        public ImageList ilImages;

        /// <summary>
        /// The wizard being shown, or a new one when the last one was closed.
        /// </summary>
        public static LayoutWizard Instance
        {
            get
            {
                if (instance == null || instance.closed || instance.IsDisposed)
                {
                    if (instance != null) instance.Dispose();
                    instance = new LayoutWizard();
                }
                return instance;
            }
        }

        private LayoutWizard()
        {
            LanguageManager texts = InstanceInfo.Infrastructure.LanguageManager;
            Text = texts.GetString(3631);
            DefaultCaption = Text;
            pbHeadLineIco.Image = global::WizardModule.Properties.Resources.pruvodce32;
            btnBack.Text = texts.GetString(1667);
            btnNext.Text = texts.GetString(1668);
            btnCancel.Text = texts.GetString(3628);
            ClientSize = new Size(580, 400);

            ilImages = new ImageList();
            ilImages.ColorDepth = ColorDepth.Depth32Bit;
            ilImages.ImageSize = new Size(16, 16);
            foreach (Color color in new[] { Color.Silver, Color.RoyalBlue, Color.Silver, Color.Silver, Color.Silver, Color.Gold })
                ilImages.Images.Add(Mark(color));

            AddWizardPage(new SelectSkin());
            AddWizardPage(new SelectSchema());
        }

        private static Bitmap Mark(Color color)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Brush brush = new SolidBrush(color))
            {
                g.Clear(Color.Transparent);
                g.FillEllipse(brush, 3, 3, 10, 10);
                g.DrawEllipse(Pens.DimGray, 3, 3, 10, 10);
            }
            return bitmap;
        }

        protected override void OnLoad(EventArgs e)
        {
            StartWizard();
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            closed = true;
            if (DialogResult == DialogResult.OK && skin != null && templateSet != null && schema != null)
            {
                try
                {
                    skin.PrepareForUpdate();
                    skin.TemplateSet = templateSet;
                    skin.Schema = schema;
                    skin.Save();
                }
                catch (Exception ex)
                {
                    ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
                    GUI.Dialogs.StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(LanguageItems.I_ERROR), ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            base.OnFormClosed(e);
        }
    }
}

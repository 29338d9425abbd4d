using System.Drawing;
using System.Windows.Forms;

namespace Quaretix.InShop.Designer.Modules
{
    /// <summary>
    /// Keeps where a form stood and how large it was in SQLConfig, section "FormPlacement.&lt;id&gt;".
    /// </summary>
    public class FormPlacementManager
    {
        private readonly SQLConfig config;

        public FormPlacementManager(SQLConfig config)
        {
            this.config = config;
        }

        /// <summary>
        /// A form that was never saved keeps its placement.
        /// </summary>
        public void LoadFormPlacement(Form form, int formID)
        {
            string section = "FormPlacement." + formID;
            if (!config.ValueExists(section, "Bounds")) return;
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = (Rectangle)new RectangleConverter().ConvertFromInvariantString(config.ReadString(section, "Bounds"));
            if (config.ReadBoolean(section, "Maximized")) form.WindowState = FormWindowState.Maximized;
        }

        public void SaveFormPlacement(Form form, int formID)
        {
            string section = "FormPlacement." + formID;
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            config.WriteValue(section, "Bounds", new RectangleConverter().ConvertToInvariantString(bounds));
            config.WriteValue(section, "Maximized", form.WindowState == FormWindowState.Maximized);
            config.ApplyChanges();
        }
    }
}

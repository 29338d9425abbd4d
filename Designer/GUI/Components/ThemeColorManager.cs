using System.Drawing;
using System.Windows.Forms;

namespace Quaretix.InShop.Designer.GUI.Components
{
    /// <summary>
    /// Gives a control and everything inside it the designer's colours: agenda headers
    /// (AVThickPanel) light text on a dark bar, the frames of gradient panels one grey, user
    /// controls and tab pages a window background, buttons the system button colour. Gradient
    /// panels whose ThemesEnabled is off keep their own colours.
    /// </summary>
    public static class ThemeColorManager
    {
        private static readonly Color HeaderBackColor = SystemColors.ControlDark;
        private static readonly Color HeaderForeColor = Color.White;
        private static readonly Color FrameColor = Color.Gray;
        private static readonly Color ContentBackColor = SystemColors.Window;
        private static readonly Color ButtonBackColor = SystemColors.Control;

        public static void ThemeForm(Control control)
        {
            ThemeControl(control);
            foreach (Control child in control.Controls)
            {
                ThemeForm(child);
            }
        }

        private static void ThemeControl(Control control)
        {
            AVGradientPanel panel = control as AVGradientPanel;
            if (panel != null)
            {
                if (!panel.ThemesEnabled) return;
                panel.FrameTopColor = FrameColor;
                panel.FrameBottomColor = FrameColor;
                panel.FrameLeftColor = FrameColor;
                panel.FrameRightColor = FrameColor;
                if (panel is AVThickPanel)
                {
                    panel.BackColor = HeaderBackColor;
                    panel.ForeColor = HeaderForeColor;
                }
                return;
            }

            Button button = control as Button;
            if (button != null)
            {
                button.BackColor = ButtonBackColor;
                button.UseVisualStyleBackColor = true;
            }
            else if (control is UserControl || control is TabPage)
            {
                control.BackColor = ContentBackColor;
            }
        }
    }
}

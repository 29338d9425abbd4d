using System.Windows.Forms;

namespace Quaretix.InShop.Designer.Modules.LayoutModule.WebComponents
{
    /// <summary>
    /// The client area of the slider agenda: a tool bar that saves the slides and moves the
    /// selected one up or down, above the Slider (which adds and removes slides).
    /// </summary>
    public class ModuleControl : UserControl
    {
        private readonly ToolStrip tsSlides = new ToolStrip();
        private readonly ToolStripButton btnSave = new ToolStripButton();
        private readonly ToolStripButton btnMoveUp = new ToolStripButton();
        private readonly ToolStripButton btnMoveDown = new ToolStripButton();
        private readonly Slider slider = new Slider();

        public ModuleControl()
        {
            btnSave.Text = InstanceInfo.Infrastructure.LanguageManager.GetString("LayoutModuleWebComponents.Save");
            btnSave.Click += (s, e) => slider.Save();
            btnMoveUp.Text = InstanceInfo.Infrastructure.LanguageManager.GetString("LayoutModuleWebComponents.MoveUp");
            btnMoveUp.Click += (s, e) => slider.MoveSelectedSlide(-1);
            btnMoveDown.Text = InstanceInfo.Infrastructure.LanguageManager.GetString("LayoutModuleWebComponents.MoveDown");
            btnMoveDown.Click += (s, e) => slider.MoveSelectedSlide(1);
            tsSlides.Items.AddRange(new ToolStripItem[] { btnSave, new ToolStripSeparator(), btnMoveUp, btnMoveDown });
            slider.Dock = DockStyle.Fill;
            Controls.Add(slider);
            Controls.Add(tsSlides);
        }

        public Slider Slider
        {
            get { return slider; }
        }

        /// <summary>
        /// Lists the stored slides; changes not saved are dropped.
        /// </summary>
        public void LoadData()
        {
            slider.UpdateGuiData();
        }
    }
}

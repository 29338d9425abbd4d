using System.Windows.Forms;

namespace Quaretix.InShop.Designer.Modules
{
    /// <summary>
    /// Empty dialog window with no controls apart from the default form setup.
    /// </summary>
    public class NewSkin : Form
    {
        public NewSkin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// components is created in InitializeComponent, so the null check covers only a
        /// constructor that failed before it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "NewSkin";
        }

        #endregion  

        private System.ComponentModel.IContainer components = null;
    }
}

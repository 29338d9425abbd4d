/*
 * Lets the user choose a CSS vertical-align keyword with a group of radio buttons and passes the
 * choice to the owning ModuleControl. After the host sets Infrastructure and ParentWindow,
 * UpdateGUI localizes the texts and writes one preview image per keyword into the designer's temp
 * folder. Value or SetDefaultValue then checks a button. Each user change shows a preview pointing
 * at the image named after the chosen keyword and asks the parent to save. The disableEvents flag
 * stops changes made by code from reaching that save.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Quaretix.InShop.Designer.Modules.LayoutModule;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
    [CssElementIdentifier("vertical-align")]
    public partial class VerticalAlign : UserControl, ICssSettingsClientComponent
    {
        private DesignerInfrastructure infrastructure;
        private Quaretix.InShop.Designer.Modules.LayoutModule.ModuleControl parentWindow;
        private string styleName;
        private string defaultValue;
        private string elementName;

        /// <summary>
        /// Keywords in the same order as EnumVerticalAlign, so casting an enum member to int
        /// indexes its keyword; the entries also name the preview image files.
        /// </summary>
        string[] VerticalAlignValues = new string[] { "baseline", "sub", "super", "top", "text-top", "middle", "bottom", "text-bottom", "inherit" };

        /// <summary>
        /// Set while code checks a button, so RadioButtonCheckedChanged and ShowPreview return
        /// without acting.
        /// </summary>
        private bool disableEvents = false;

        /// <summary>
        /// Ordinal positions of the keywords; the Value getter and setter both rely on these
        /// numbers matching VerticalAlignValues.
        /// </summary>
        private enum EnumVerticalAlign
        {
            Baseline,
            Sub,
            Super,
            Top,
            TextTop,
            Middle,
            Bottom,
            TextBottom,
            Inherit,
        }

        public VerticalAlign()
        {
            InitializeComponent();
        }

        #region ICssSettingsClientComponent Members

        public UserControl Control
        {
            get { return this; }
        }

        public DesignerInfrastructure Infrastructure
        {
            get
            {
                return infrastructure;
            }
            set
            {
                infrastructure = value;
            }
        }

        public Quaretix.InShop.Designer.Modules.LayoutModule.ModuleControl ParentWindow
        {
            get
            {
                return parentWindow;
            }
            set
            {
                parentWindow = value;
            }
        }

        public string StyleName
        {
            get
            {
                return styleName;
            }
            set
            {
                styleName = value;
            }
        }

        public string DefaultValue
        {
            get
            {
                return defaultValue;
            }
            set
            {
                defaultValue = value;
            }
        }

        public string ElementName
        {
            get
            {
                return elementName;
            }
            set
            {
                elementName = value;
            }
        }

        public void SaveData()
        {
            if (parentWindow != null) parentWindow.SaveCssValue();
        }

        public string Value
        {
            get
            {                
                // The first checked button in this order decides the result.
                if (rbBaseline.Checked == true) return VerticalAlignValues[(int)EnumVerticalAlign.Baseline];
                if (rbSub.Checked == true) return VerticalAlignValues[(int)EnumVerticalAlign.Sub];
                if (rbSuper.Checked == true) return VerticalAlignValues[(int)EnumVerticalAlign.Super];
                if (rbTop.Checked == true) return VerticalAlignValues[(int)EnumVerticalAlign.Top];
                if (rbTextTop.Checked == true) return VerticalAlignValues[(int)EnumVerticalAlign.TextTop];
                if (rbMiddle.Checked == true) return VerticalAlignValues[(int)EnumVerticalAlign.Middle];
                if (rbBottom.Checked == true) return VerticalAlignValues[(int)EnumVerticalAlign.Bottom];
                if (rbTextBottom.Checked == true) return VerticalAlignValues[(int)EnumVerticalAlign.TextBottom];
                if (rbInherit.Checked == true) return VerticalAlignValues[(int)EnumVerticalAlign.Inherit];
                // Reached when no button is checked, as happens before any value has been
                // assigned.
                return VerticalAlignValues[(int)EnumVerticalAlign.Baseline];
            }
            set
            {
                this.disableEvents = true;
                int i = 0;

                // Case-insensitive search with no trimming. When nothing matches, i ends at the
                // array length, 9, which the switch sends to the default case. For example,
                // "Text-Top" stops at 4 and checks rbTextTop, while "auto" or a null value ends at
                // 9 and checks rbBaseline.
                for (i = 0; i <= this.VerticalAlignValues.Length - 1; i++)
                {
                    if (string.Compare(this.VerticalAlignValues[i], value, true) == 0)
                    {
                        break;
                    }
                }

                // Checking one button clears the others in pnlClient automatically, and each of
                // those changes raises CheckedChanged, which the flag suppresses.
                switch (i)
                {
                    case (int)EnumVerticalAlign.Baseline:
                        rbBaseline.Checked = true;
                        break;

                    case (int)EnumVerticalAlign.Sub:
                        rbSub.Checked = true;
                        break;

                    case (int)EnumVerticalAlign.Super:
                        rbSuper.Checked = true;
                        break;

                    case (int)EnumVerticalAlign.Top:
                        rbTop.Checked = true;
                        break;

                    case (int)EnumVerticalAlign.TextTop:
                        rbTextTop.Checked = true;
                        break;

                    case (int)EnumVerticalAlign.Middle:
                        rbMiddle.Checked = true;
                        break;

                    case (int)EnumVerticalAlign.Bottom:
                        rbBottom.Checked = true;
                        break;

                    case (int)EnumVerticalAlign.TextBottom:
                        rbTextBottom.Checked = true;
                        break;

                    case (int)EnumVerticalAlign.Inherit:
                        rbInherit.Checked = true;
                        break;
                    
                    default:
                        rbBaseline.Checked = true;
                        break;
                }
                this.disableEvents = false;
                // Runs after the flag is cleared, so the newly set value is previewed once; unlike
                // a user click, no save is requested.
                ShowPreview();
            }
        }

        public void UpdateGUI()
        {
            // This flag is not cleared here, and only the Value setter resets it, so a value is
            // assigned after UpdateGUI before clicks are handled.
            this.disableEvents = true;

            gbItems.Text = infrastructure.LanguageManager.GetString((int)(LanguageHelper.LocalizationStringsEnum.VerticalAlignment));

            rbBaseline.Text = infrastructure.LanguageManager.GetString((int)(LanguageHelper.LocalizationStringsEnum.BaseLine));
            rbBaseline.Tag = EnumVerticalAlign.Baseline;

            rbSub.Text = infrastructure.LanguageManager.GetString((int)(LanguageHelper.LocalizationStringsEnum.SubIndex));
            rbSub.Tag = EnumVerticalAlign.Sub;

            rbSuper.Text = infrastructure.LanguageManager.GetString((int)(LanguageHelper.LocalizationStringsEnum.SuperIndex));
            rbSuper.Tag = EnumVerticalAlign.Super;

            rbTop.Text = infrastructure.LanguageManager.GetString((int)(LanguageHelper.LocalizationStringsEnum.TopIndex));
            rbTop.Tag = EnumVerticalAlign.Top;

            rbTextTop.Text = infrastructure.LanguageManager.GetString((int)(LanguageHelper.LocalizationStringsEnum.TextTopIndex));
            rbTextTop.Tag = EnumVerticalAlign.TextTop;

            rbMiddle.Text = infrastructure.LanguageManager.GetString((int)(LanguageHelper.LocalizationStringsEnum.MiddleIndex));
            rbMiddle.Tag = EnumVerticalAlign.Middle;

            rbBottom.Text = infrastructure.LanguageManager.GetString((int)(LanguageHelper.LocalizationStringsEnum.BottomIndex));
            rbBottom.Tag = EnumVerticalAlign.Bottom;

            rbTextBottom.Text = infrastructure.LanguageManager.GetString((int)(LanguageHelper.LocalizationStringsEnum.TextBottomIndex));
            rbTextBottom.Tag = EnumVerticalAlign.TextBottom;

            rbInherit.Text = infrastructure.LanguageManager.GetString((int)(LanguageHelper.LocalizationStringsEnum.Inherit));
            rbInherit.Tag = EnumVerticalAlign.Inherit;

            // Writes the preview images now, so the files ShowPreview refers to exist before the
            // first preview.
            PrepareBitmaps();
        }

        public void BeforeControlShow()
        {
        }

        /// <summary>
        /// Goes through the Value setter, so an unknown or missing default checks rbBaseline and
        /// shows a preview.
        /// </summary>
        public void SetDefaultValue()
        {
            this.Value = this.defaultValue;
        }
        #endregion

        
        private void ShowPreview()
        {
            if (this.disableEvents) return;           
            // The path is Temp plus the keyword plus ".png", for example "middle.png", which is
            // the file PrepareBitmaps wrote for that keyword.
            this.parentWindow.ShowPreview(HTMLPreviewCodeGenerator.GenerateCodeForVerticalAlign(Path.Combine(infrastructure.DesignerPaths.Temp, Value + ".png")));
        }

        /// <summary>
        /// CheckedChanged fires both for the button losing its check and for the one gaining it, so
        /// a single click can run the preview and save twice.
        /// </summary>
        private void RadioButtonCheckedChanged(object sender, EventArgs e)
        {
            if (this.disableEvents) return;
            ShowPreview();
            SaveData();
        }

        private void PrepareBitmaps()
        {
            // File names come from VerticalAlignValues, so they match the paths built in
            // ShowPreview.
            string TempPath = infrastructure.DesignerPaths.Temp;
            string ext = ".png";
            Properties.Resources.VABaseline.Save(Path.Combine(TempPath,VerticalAlignValues[(int)EnumVerticalAlign.Baseline] + ext));
            Properties.Resources.VASub.Save(Path.Combine(TempPath,VerticalAlignValues[(int)EnumVerticalAlign.Sub] + ext));
            Properties.Resources.VASuper.Save(Path.Combine(TempPath,VerticalAlignValues[(int)EnumVerticalAlign.Super] + ext));
            Properties.Resources.VATop.Save(Path.Combine(TempPath,VerticalAlignValues[(int)EnumVerticalAlign.Top] + ext));
            // text-top reuses the top image, and text-bottom below reuses the bottom image, so
            // each of those pairs previews identically.
            Properties.Resources.VATop.Save(Path.Combine(TempPath,VerticalAlignValues[(int)EnumVerticalAlign.TextTop] + ext));
            Properties.Resources.VAMiddle.Save(Path.Combine(TempPath,VerticalAlignValues[(int)EnumVerticalAlign.Middle] + ext));
            Properties.Resources.VABottom.Save(Path.Combine(TempPath,VerticalAlignValues[(int)EnumVerticalAlign.Bottom] + ext));
            Properties.Resources.VABottom.Save(Path.Combine(TempPath,VerticalAlignValues[(int)EnumVerticalAlign.TextBottom] + ext));
            Properties.Resources.VAInherit.Save(Path.Combine(TempPath,VerticalAlignValues[(int)EnumVerticalAlign.Inherit] + ext));
        }

    }
}

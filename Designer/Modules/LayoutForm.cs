/*
 * Small tool window that shows a schema's layouts as owner-drawn tiles, each with a preview image
 * and a localized title, and closes as soon as one is clicked. InitForm must run before the form
 * is shown, since drawing needs its infrastructure and image list. A click sets DialogResult to OK
 * before closing while Escape closes without it, so callers read SelectedItem after an OK result.
 */
namespace Quaretix.InShop.Designer.Modules
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
    using Quaretix.InShop.Designer.GUI.Components;
    using Quaretix.InShop.LayoutModule;

	public class LayoutForm : Form
	{
		private ImageList images;
        private DoubleBufferedListBox lbLayouts;
        private DesignerInfrastructure infrastructure = null;
		private IContainer components = null;

		public LayoutForm()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The preselected layout is selectedLayout when given, else the schema's SelectedLayout;
		/// with no schema the list stays empty. For example, identifiers [B, D, E] with current
		/// layout D select index 1, and if a layout appears twice the last match wins. BeginUpdate
		/// and EndUpdate in try/finally stop repainting during the refill and restore it even if
		/// the refill throws.
		/// </summary>
		public void InitForm(DesignerInfrastructure infrastructure, ImageList images, Schema selectedSchema, Layout? selectedLayout)
		{
            this.infrastructure = infrastructure;
            UpdateGui();
            this.images = images;
			Layout currentLayout = selectedSchema != null ? selectedSchema.SelectedLayout : default(Layout);
			if (selectedLayout.HasValue)
				currentLayout = selectedLayout.Value;
            this.lbLayouts.BeginUpdate();
			try
			{
                this.lbLayouts.Items.Clear();
                this.lbLayouts.DrawMode = DrawMode.OwnerDrawFixed;
				if (selectedSchema != null)
				{
					int selected = -1;
					for (int c = 0; c <= selectedSchema.LayoutIdentifiers.Count - 1; c++)
					{
						if (currentLayout == selectedSchema.LayoutIdentifiers[c])
							selected = c;
						this.lbLayouts.Items.Add(selectedSchema.LayoutIdentifiers[c]);
					}
					// Setting SelectedIndex in code raises no Click, so preselecting does not
					// close the form.
					if (selected > -1)
                        this.lbLayouts.SelectedIndex = selected;
				}
			}
			finally
			{
                this.lbLayouts.EndUpdate();
			}
		}

        private void UpdateGui() 
        {
            this.Text = this.infrastructure.LanguageManager.GetString(2313);
        }

        /// <summary>
        /// Returns the selected Layout boxed as object, null when nothing is selected, or the int
        /// -1 when the list box does not exist, so callers must check the type before casting.
        /// </summary>
        public object SelectedItem
        {
            get
            {
                if (this.lbLayouts != null)
                    return this.lbLayouts.SelectedItem;
                else
                    return -1;
            }
        }
        /// <summary>
        /// Layouts A to F map to image indexes 0 to 5 and their own title strings, while any other
        /// value keeps image 0 and an empty title. Within each 130-wide, 100-high cell, the image
        /// sits 25 px right and 5 px down, and a selected tile gets a translucent 60 px high
        /// highlight over it. The title is centered in a 30 px strip starting 70 px down, bold when
        /// selected and trimmed with an ellipsis.
        /// </summary>
        private void lbLayouts_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if ((e.Index > - 1))
            {
                int imgIndex = 0;
                string title = string.Empty;
                switch ((Layout)lbLayouts.Items[e.Index])
                {
                    case Quaretix.InShop.LayoutModule.Layout.A:
                        title = this.infrastructure.LanguageManager.GetString(1477);
                        imgIndex = 0;
                        break;
                    case Quaretix.InShop.LayoutModule.Layout.B:
                        title = this.infrastructure.LanguageManager.GetString(1478);
                        imgIndex = 1;
                        break;
                    case Quaretix.InShop.LayoutModule.Layout.C:
                        title = this.infrastructure.LanguageManager.GetString(1479);
                        imgIndex = 2;
                        break;
                    case Quaretix.InShop.LayoutModule.Layout.D:
                        title = this.infrastructure.LanguageManager.GetString(1480);
                        imgIndex = 3;
                        break;
                    case Quaretix.InShop.LayoutModule.Layout.E:
                        title = this.infrastructure.LanguageManager.GetString(1481);
                        imgIndex = 4;
                        break;
                    case Quaretix.InShop.LayoutModule.Layout.F:
                        title = this.infrastructure.LanguageManager.GetString(1482);
                        imgIndex = 5;
                        break;
                }

                e.Graphics.DrawImage(this.images.Images[imgIndex], e.Bounds.X + 25, e.Bounds.Y + 5);

                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                if (selected)
                {
                    using (SolidBrush br = new SolidBrush(Color.FromArgb(90, SystemColors.Highlight)))
                        e.Graphics.FillRectangle(br, new Rectangle(e.Bounds.X + 25, e.Bounds.Y + 5, e.Bounds.Width - 50, 60));
                }

                Rectangle r = new Rectangle(e.Bounds.X, e.Bounds.Y + 70, e.Bounds.Width, 30);
                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Near;
                    sf.Trimming = StringTrimming.EllipsisCharacter;

                    if (selected)
                    {
                        using (var f = new Font(lbLayouts.Font, System.Drawing.FontStyle.Bold))
                            e.Graphics.DrawString(title, f, selected ? SystemBrushes.HighlightText : SystemBrushes.ControlText, r, sf);
                    }
                    else
                        e.Graphics.DrawString(title, lbLayouts.Font, selected ? SystemBrushes.HighlightText : SystemBrushes.ControlText, r, sf);
                }
            }

            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Wired to the list's Click event rather than SelectedIndexChanged, so only a user click
        /// accepts the choice.
        /// </summary>
        private void lbLayouts_SelectedIndexChanged(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closing without setting DialogResult leaves a modal dialog reporting Cancel.
        /// </summary>
        private void lbLayouts_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.lbLayouts = new Quaretix.InShop.Designer.GUI.Components.DoubleBufferedListBox();
            this.SuspendLayout();
            // 
            // lbLayouts
            // 
            this.lbLayouts.BackColor = System.Drawing.SystemColors.Window;
            this.lbLayouts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbLayouts.ColumnWidth = 130;
            this.lbLayouts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbLayouts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbLayouts.FormattingEnabled = true;
            this.lbLayouts.IntegralHeight = false;
            this.lbLayouts.ItemHeight = 100;
            this.lbLayouts.Location = new System.Drawing.Point(0, 0);
            this.lbLayouts.MultiColumn = true;
            this.lbLayouts.Name = "lbLayouts";
            this.lbLayouts.Size = new System.Drawing.Size(658, 141);
            this.lbLayouts.TabIndex = 1;
            this.lbLayouts.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbLayouts_DrawItem);
            this.lbLayouts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbLayouts_KeyDown);
            this.lbLayouts.Click += new System.EventHandler(this.lbLayouts_SelectedIndexChanged);
            // 
            // LayoutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(658, 141);
            this.Controls.Add(this.lbLayouts);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LayoutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LayoutForm";
            this.ResumeLayout(false);

		}
	}
}

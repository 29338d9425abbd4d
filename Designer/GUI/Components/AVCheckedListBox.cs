using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Quaretix.InShop.Designer.GUI.Components
{
	/// <summary>
	/// Allows creating checklistbox with mouse highlighting via drawing control.
	/// Also allows to set user defined font style and colors for highlighted items.
	/// </summary>
	public class AVCheckedListBox : CheckedListBox
	{
		public delegate void OnCustomDrawItem(object sender, DrawItemEventArgs e);

		private OnCustomDrawItem customDrawItemHandler;
		public event OnCustomDrawItem CustomDrawItem
		{
			add { this.customDrawItemHandler = (OnCustomDrawItem)Delegate.Combine(this.customDrawItemHandler, value); }
			remove { this.customDrawItemHandler = (OnCustomDrawItem)Delegate.Remove(this.customDrawItemHandler, value); }
		}

		private Color hightlightStartColor = Color.FromArgb(70, 255, 0, 0);
		private Color hightlightEndColor = Color.FromArgb(10, 255, 0, 0);
		private System.Collections.Generic.List<int> highlightedItems = new System.Collections.Generic.List<int>();
		private FontStyle _HightlightFontStyle = FontStyle.Bold;

		public AVCheckedListBox()
		{
			// Double buffering limits flicker when the control repaints after highlight changes.
			this.DoubleBuffered = true;
		}

		/// <summary>
		/// Gets the highlighted item. Hightlighted are items that is mouse moved to.
		/// </summary>
		/// <value>The highlighted item.</value>
		public System.Collections.Generic.List<int> HighlightedItems
		{
			get
			{
				// The live list is returned, so callers may add several indices, but changes
				// through it do not invalidate the control.
				return this.highlightedItems;
			}
		}

		/// <summary>
		/// Legacy of gets the highlighted item. Hightlighted are items that is mouse moved to.
		/// </summary>
		/// <value>The highlighted item.</value>
		public int HighlightedItem
		{
			get
			{
				if (this.highlightedItems.Count == 0)
					return -1;
				else
					return this.highlightedItems[0];
			}
			set
			{
				this.highlightedItems.Clear();
				// Setting this property keeps at most one entry, replacing any list built through
				// HighlightedItems; -1 stored here matches no item index.
				this.highlightedItems.Add(value);
				this.Invalidate();
			}
		}

		/// <summary>Gets or sets the hightlight font style.</summary>
		/// <value>The hightlight font style.</value>
		public FontStyle HightlightFontStyle
		{
			get
			{
				return this._HightlightFontStyle;
			}
			set
			{
				// This setter does not invalidate, so a new style shows only at the next repaint.
				this._HightlightFontStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the hightlight start color.
		/// Hightlight start color is used as gradient if user mouse move over item.
		/// Item is painted by linear gradient brush.
		/// </summary>
		/// <value>The highlight start color.</value>
		public Color HightlightStartColor
		{
			get
			{
				return this.hightlightStartColor;
			}
			set
			{
				if (this.hightlightStartColor != value)
				{
					this.hightlightStartColor = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the hightlight end color.
		/// Hightlight end color is used as gradient if user mouse move over item.
		/// Item is painted by linear gradient brush.
		/// </summary>
		/// <value>The highlight end color.</value>
		public Color HightlightEndColor
		{
			get
			{
				return this.hightlightEndColor;
			}
			set
			{
				if (this.hightlightEndColor != value)
				{
					this.hightlightEndColor = value;
					this.Invalidate();
				}
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// In the designer the base drawing is used, so neither highlighting nor the custom
			// draw event runs there.
			if (!this.DesignMode)
			{
				// Drawing is skipped for index -1, which is passed when the list has no item to
				// draw.
				if (e.Index == -1)
				{
					return;
				}

				// Prepare standard background from user selection state
				e.DrawBackground();

				// Now, let's draw the check-Box
				int boxSize = 13;
				// Centers the 13 pixel box vertically; for an item height of 17 this gives (17 -
				// 13) / 2 = 2 pixels above the box.
				int boxOffset = (e.Bounds.Height - boxSize) / 2;
				ButtonState state = this.GetItemChecked(e.Index) ? ButtonState.Checked : ButtonState.Normal;
				ControlPaint.DrawCheckBox(e.Graphics, e.Bounds.X + 1, e.Bounds.Y + boxOffset, boxSize, boxSize, state | (this.ThreeDCheckBoxes ? ButtonState.Normal : ButtonState.Flat));

				// Some needed variables not provided by event's standard property.
				FontStyle fontStyle = FontStyle.Regular;

                // Paint item background with custom highlight color.
                if (highlightedItems.IndexOf(e.Index) > -1)
            	{
                    // If normal (unselected) item is highlighted, paint him gradient background.
                    // Otherwise, highlight items is leaved to painted by selected item system background
                	if (!((e.State & DrawItemState.Selected) == DrawItemState.Selected))
                	{
                		// Angle 0 runs the gradient left to right, from the start color at the
                		// left edge to the end color at the right edge of the item bounds.
                		using (LinearGradientBrush drawBrush = new LinearGradientBrush(e.Bounds, this.hightlightStartColor, this.hightlightEndColor, 0f))
                		{
		                    e.Graphics.FillRectangle(drawBrush, e.Bounds);
		                }
		            }

        		    // Enlarge font by its font style property.
        		    fontStyle = this._HightlightFontStyle;
            	}

				// Draw item by user defined or standard drawing.
				if (this.customDrawItemHandler != null)
				{
					// If user draw method if defined to draw, do not painty any text here.
					// User takes care about text processing his own. But customize draw
					// with adjusted rectangle because checkbox is drawed by this component.
					Rectangle r = e.Bounds;
					// The 17 pixel offset keeps custom drawing clear of the 13 pixel check box
					// drawn at X + 1, leaving a few pixels of gap.
					r.X += 17;
					this.customDrawItemHandler(this, new DrawItemEventArgs(e.Graphics, e.Font, r, e.Index, e.State, e.ForeColor, e.BackColor));

				}
				else
				{
					// Here is item text default drawed. Set custom drawing method for user defined
					// drawing. String format is needed because trimming and other
					// properties needed to set in defaults.
					using (StringFormat sf = new StringFormat())
					{
						sf.Trimming = StringTrimming.None;
						sf.FormatFlags = StringFormatFlags.NoWrap;

						// Draw item text
						using (Brush b = new SolidBrush((e.State & DrawItemState.Selected) == DrawItemState.Selected ? SystemColors.HighlightText : this.ForeColor))
						{
							// A new font is built from the control font with only the style
							// changed, so highlighted items keep the same family and size.
							using (Font font = new Font(this.Font, fontStyle))
							{
								// Always apply offset because of checkbox space
								Rectangle r = e.Bounds;
								// Same 17 pixel offset as the custom draw path, so default text
								// and custom drawing both start right of the check box.
								r.X += 17;
	
								// Format and draw item
								ListControlConvertEventArgs args = new ListControlConvertEventArgs(this, typeof(string), this.Items[e.Index]);
								// Items are converted with ToString first, then passed through
								// OnFormat so Format handlers can replace the text; a handler that
								// sets Value to null makes the next line throw.
								args.Value = this.Items[e.Index].ToString();
								this.OnFormat(args);
								e.Graphics.DrawString(args.Value.ToString(), font, b, r, sf);
							}
						}
					}

					// Draw focus square if user select just this item
					e.DrawFocusRectangle();
				}
			}
			else
				base.OnDrawItem(e);
		}
	}
}

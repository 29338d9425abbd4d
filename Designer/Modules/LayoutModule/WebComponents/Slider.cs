/*
 * Shows a layout module's slider slides as an owner-drawn list and lets the user add a slide from
 * an image file or remove the selected one. The constructor builds its own LayoutModule from the
 * shared InstanceInfo.Infrastructure, so that must be set first. UpdateGuiData loads and binds a
 * fresh SliderItemList and must run before either toolbar button is used, because both buttons
 * change that list. pSliderList_DrawItem paints each row's title strip and hands the rest of the
 * row to DrawImage for the thumbnail frame and file details. Nothing here calls Save, so added and
 * removed slides stay pending in the list until its Save runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.GUI.Components;
using Quaretix.InShop.Designer.Modules.LayoutModule.WebComponent.Properties;
using Quaretix.InShop.Designer.SQLFS;

namespace Quaretix.InShop.Designer.Modules.LayoutModule.WebComponents
{
    using LayoutModule = Quaretix.InShop.LayoutModule.LayoutModule;

    public partial class Slider : UserControl
    {
        /// <summary>
        /// Size of the box the thumbnail is centered in. DrawImage draws the rounded frame 16 px
        /// larger each way (96 x 76) and starts the text column 30 px to the right of this width.
        /// </summary>
        const int THUMBNAIL_WIDTH = 80;
        const int THUMBNAIL_HEIGHT = 60;

        /// <summary>
        /// Used for every slide load and addition this control makes. Each Slider instance has its
        /// own, separate from any LayoutModule held elsewhere.
        /// </summary>
        LayoutModule layModule = null;

        public Slider()
        {
            InitializeComponent();

            // Reads three members of InstanceInfo.Infrastructure, so constructing the control
            // before that static field is assigned throws a NullReferenceException.
            layModule = new LayoutModule(InstanceInfo.Infrastructure.DbEngine, InstanceInfo.Infrastructure.LogObject,
                                         InstanceInfo.Infrastructure.CacheManager,
                                         InstanceInfo.Infrastructure.BusinessCore);

            // Each row is a fixed 115 px: a 22 px title strip, then 93 px for the thumbnail frame
            // and the text lines drawn by DrawImage.
            pSliderList.ItemHeight = 115;
        }

        /// <summary>
        /// Null until UpdateGuiData runs. Both toolbar handlers dereference it without a check.
        /// </summary>
        public SliderItemList list { get; set; }

        /// <summary>
        /// Replaces the list rather than reloading it. Any slides added or removed in the previous
        /// list, including its pending RemovedItems, are dropped unsaved.
        /// </summary>
        public void UpdateGuiData()
        {
            list = new SliderItemList();
            list.LoadData(layModule);

            pSliderList.DataSource = list.List;
        }

        /// <summary>
        /// Draws one row. e.Index is -1 when the box draws with no item, for example while empty,
        /// so only the background is painted then. The title strip uses a light horizontal
        /// gradient, or a highlight gradient when the row is selected. A separator line is drawn
        /// along the row's bottom edge. The area below the strip goes to DrawImage.
        /// </summary>
        private void pSliderList_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();

            if (e.Index < 0) return;
            SliderItem useritem = (SliderItem)pSliderList.Items[e.Index];

            int iMaxHeight = 22;
            if (e.Index >= 0 && pSliderList.Items.Count > 0)
            {
                Rectangle TopBounds =
                    new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, iMaxHeight);
                if (TopBounds.Width > 0 && TopBounds.Height > 0)
                {
                    if (!((e.State & DrawItemState.Selected) == DrawItemState.Selected))
                        using (
                            LinearGradientBrush pTopBrush = new LinearGradientBrush(TopBounds,
                                                                                    ControlPaint.LightLight(
                                                                                        SystemColors.ControlLight),
                                                                                    SystemColors.ControlLightLight, 0f))
                        {
                            e.Graphics.FillRectangle(pTopBrush, TopBounds);
                        }
                    else
                        using (
                            LinearGradientBrush pTopBrush =
                                new LinearGradientBrush(TopBounds, ControlPaint.Light(SystemColors.Highlight),
                                                        SystemColors.Highlight, 0f))
                        {
                            e.Graphics.FillRectangle(pTopBrush, TopBounds);
                        }

                    // Separator on the row's last pixel line, so adjacent rows stay visually apart
                    // at a fixed height.
                    e.Graphics.DrawLine(SystemPens.ControlDark, new Point(e.Bounds.X, e.Bounds.Bottom - 1), new Point(e.Bounds.Right, e.Bounds.Bottom - 1));

                    using (StringFormat pSf = new StringFormat())
                    {
                        pSf.Alignment = StringAlignment.Near;
                        pSf.LineAlignment = StringAlignment.Center;
                        pSf.Trimming = StringTrimming.EllipsisCharacter;
                        pSf.FormatFlags = StringFormatFlags.NoWrap;

                        using (Font pTitleFont = new Font(pSliderList.Font, FontStyle.Bold))
                        {
                            // The title starts 23 px in. Overlong text ends in an ellipsis instead
                            // of wrapping onto the thumbnail area.
                            Rectangle rTitleBounds = new Rectangle(e.Bounds.X + 23, e.Bounds.Y, e.Bounds.Width - 10, iMaxHeight);
                            e.Graphics.DrawString(useritem.Title.TextValue, pTitleFont, (e.State & DrawItemState.Selected) != DrawItemState.Selected ? SystemBrushes.ControlText : SystemBrushes.HighlightText, rTitleBounds, pSf);
                        }
                    }

                    // Remainder of the row under the title strip; with ItemHeight 115 this is 93
                    // px tall.
                    Rectangle pPaintBounds = new Rectangle(e.Bounds.X, e.Bounds.Y + iMaxHeight, e.Bounds.Width, e.Bounds.Height - iMaxHeight);

                    // The first read of SqlFile looks the file up by the image's Guid, so drawing
                    // a row can trigger that lookup. Only a file with a stored thumbnail yields an
                    // image; otherwise DrawImage gets null and draws text only.
                    if (useritem.SqlFile != null && useritem.SqlFile.IsThumbnailAssigned())
                    {
                        using (Image thumbnail = useritem.SqlFile.GetThumbnailAsImage())
                        {
                            DrawImage(e, useritem.SqlFile, pPaintBounds, thumbnail, useritem.Url.TextValue);
                        }
                    }
                    else DrawImage(e, useritem.SqlFile, pPaintBounds, null, useritem.Url.TextValue);
                }
            }
        }

        /// <summary>
        /// Draws one of three layouts. If the file has data and a thumbnail, it draws the centered
        /// thumbnail plus name, description, URL and original path. If the file has data but no
        /// thumbnail, it draws name, description and text 1423 from the language manager. If there
        /// is no file or no data, it draws only text 1423, plus the image if one was passed. The
        /// URL line and the text 1423 line in the second layout appear only when the file records
        /// positive pixel dimensions.
        /// </summary>
        private void DrawImage(DrawItemEventArgs e, SQLFile file, Rectangle bounds, Image image, String url)
        {
            // Frame at (5, 7) inside the paint area, 96 x 76 px, filled with a top-to-bottom
            // gradient.
            Rectangle thumbnailbounds = new Rectangle(bounds.X + 5, bounds.Y + 7, THUMBNAIL_WIDTH + 16, THUMBNAIL_HEIGHT + 16);
            using (Pen RoundPen = new Pen(Color.Gray))
            {
                using (LinearGradientBrush pTopBrush = new LinearGradientBrush(thumbnailbounds, SystemColors.ControlLightLight, SystemColors.ControlLight, 90f))
                {
                    GraphicUtils.DrawRoundRectangle(e.Graphics, RoundPen, pTopBrush, thumbnailbounds.X, thumbnailbounds.Y, thumbnailbounds.Width, thumbnailbounds.Height, 8);

                    if (file != null && file.DataAssigned)
                    {
                        if (image != null)
                        {
                            // Centers the image inside the frame, whose inner box starts 8 px in
                            // at (13, 15). For example, a 64 x 48 thumbnail lands at offset (13 +
                            // 8, 15 + 6) = (21, 21). An image larger than 80 x 60 gets a smaller
                            // or negative offset and spills over the frame.
                            int x = bounds.X + 13 + (THUMBNAIL_WIDTH - image.Width) / 2;
                            int y = bounds.Y + 15 + (THUMBNAIL_HEIGHT - image.Height) / 2;
                            e.Graphics.DrawImage(image, x, y, image.Width, image.Height);

                            StringFormat textFormat = new StringFormat(StringFormatFlags.NoWrap);
                            textFormat.Trimming = StringTrimming.EllipsisCharacter;

                            // Text column starts at X + 110, right of the frame, and is
                            // bounds.Width - 120 wide. Each following line moves down 20 px.
                            Rectangle textbounds = new Rectangle(bounds.X + THUMBNAIL_WIDTH + 30, bounds.Y + 7, bounds.Width - THUMBNAIL_WIDTH - 40, 30);
                            Font nameFont = new Font(Font, FontStyle.Bold);
                            SolidBrush fontBrush = new SolidBrush((e.State & DrawItemState.Selected) == DrawItemState.Selected ? SystemColors.HighlightText : SystemColors.ControlText);
                            e.Graphics.DrawString(file.OriginalFileName, nameFont, fontBrush, textbounds, textFormat);

                            textbounds = new Rectangle(textbounds.X, textbounds.Y + 20, textbounds.Width, textbounds.Height);
                            e.Graphics.DrawString(file.FileDescription, Font, fontBrush, textbounds, textFormat);

                            textbounds = new Rectangle(textbounds.X, textbounds.Y + 20, textbounds.Width, textbounds.Height);
                            // Without recorded dimensions the URL line is skipped, and the
                            // original path moves up into its slot.
                            if (file.DataWidth > 0 && file.DataHeight > 0)
                            {
                                e.Graphics.DrawString(url, Font, fontBrush, textbounds, textFormat);
                                textbounds = new Rectangle(textbounds.X, textbounds.Y + 20, textbounds.Width, textbounds.Height);
                            }

                            e.Graphics.DrawString(file.OriginalPath, Font, fontBrush, textbounds, textFormat);

                            nameFont.Dispose();
                            fontBrush.Dispose();
                            image.Dispose();
                        }
                        else // není thumbnail
                        {
                            StringFormat textFormat = new StringFormat(StringFormatFlags.NoWrap);
                            textFormat.Trimming = StringTrimming.EllipsisCharacter;

                            Rectangle textbounds = new Rectangle(bounds.X + THUMBNAIL_WIDTH + 30, bounds.Y + 7, bounds.Width - THUMBNAIL_WIDTH - 40, 30);
                            Font nameFont = new Font(Font, FontStyle.Bold);
                            SolidBrush fontBrush = new SolidBrush((e.State & DrawItemState.Selected) == DrawItemState.Selected ? SystemColors.HighlightText : SystemColors.ControlText);
                            e.Graphics.DrawString(file.OriginalFileName, nameFont, fontBrush, textbounds, textFormat);

                            textbounds = new Rectangle(textbounds.X, textbounds.Y + 20, textbounds.Width, textbounds.Height);
                            e.Graphics.DrawString(file.FileDescription, Font, fontBrush, textbounds, textFormat);

                            textbounds = new Rectangle(textbounds.X, textbounds.Y + 20, textbounds.Width, textbounds.Height);
                            if (file.DataWidth > 0 && file.DataHeight > 0)
                            {
                                // In this branch the bold language text takes the URL's slot.
                                e.Graphics.DrawString(InstanceInfo.Infrastructure.LanguageManager.GetString(1423), nameFont, fontBrush, textbounds, textFormat);
                                textbounds = new Rectangle(textbounds.X, textbounds.Y + 20, textbounds.Width, textbounds.Height);
                            }

                            nameFont.Dispose();
                            fontBrush.Dispose();
                        }
                    }
                    else
                    {
                        // Reached for a row with no file or with a file holding no data. Only the
                        // language text is written, at the first text line.
                        if (image != null)
                        {
                            int x = bounds.X + 13 + (THUMBNAIL_WIDTH - image.Width) / 2;
                            int y = bounds.Y + 15 + (THUMBNAIL_HEIGHT - image.Height) / 2;
                            e.Graphics.DrawImage(image, x, y, image.Width, image.Height);
                        }

                        StringFormat textFormat = new StringFormat(StringFormatFlags.NoWrap);
                        textFormat.Trimming = StringTrimming.EllipsisCharacter;

                        Rectangle textbounds = new Rectangle(bounds.X + THUMBNAIL_WIDTH + 30, bounds.Y + 7, bounds.Width - THUMBNAIL_WIDTH - 40, 30);
                        Font nameFont = new Font(Font, FontStyle.Bold);
                        SolidBrush fontBrush = new SolidBrush((e.State & DrawItemState.Selected) == DrawItemState.Selected ? SystemColors.HighlightText : SystemColors.ControlText);
                        e.Graphics.DrawString(InstanceInfo.Infrastructure.LanguageManager.GetString(1423), nameFont, fontBrush, textbounds, textFormat);

                        nameFont.Dispose();
                        fontBrush.Dispose();
                        if (image != null)
                            image.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Adds a slide from the chosen file into the first free slot. When all five slots are
        /// used, AddNewSlide returns null and nothing is added, with no message.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                list.AddNewSlide(openFileDialog.FileName, layModule);

                // List<T> raises no change notifications. Clearing DataSource and assigning it
                // again makes the ListBox rebuild its items so the new slide shows.
                pSliderList.DataSource = null;
                pSliderList.DataSource = list.List;
            }

        }

        /// <summary>
        /// Removes the selected slide. It is kept in the list's RemovedItems, and its stored
        /// objects and file are deleted by the next Save.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // Nothing selected, so there is nothing to remove.
            if (pSliderList.SelectedIndex < 0) return;

            // Passes the list position, not the slide's slot Index.
            list.DeleteNewSlide(pSliderList.SelectedIndex);

            // The list tells nobody of its change, so its binding is refreshed; binding it anew
            // would keep the old position, past the end when the last slide went.
            ((CurrencyManager)pSliderList.BindingContext[list.List]).Refresh();
        }
    }
}

/*
 * Draws the entries of the image list box and the preview pane for the selected entry, and fetches
 * stored files by ID. Each list item is an ImageListBoxImageHolder, and painting runs
 * lbImages_DrawItem, which draws a 22 px header strip and hands the area below it to DrawImage for
 * a card with a thumbnail and file details. A selection change runs ShowSelectedImage, which fills
 * the preview labels and picture box and then calls UpdateImageSize to size the box and the width
 * and height fields. Both paths share THUMBNAIL_WIDTH, THUMBNAIL_HEIGHT and strSizeFormat, so the
 * list card and the preview agree on thumbnail size and size text.
 */
#region Using directives

using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Modules.Properties;
using Quaretix.InShop.Designer.SQLFS;
using Quaretix.InShop.Designer.GUI.Components;
using Quaretix.InShop.LayoutModule;
using Image = System.Drawing.Image;
using ImageSelector = Quaretix.InShop.Designer.ImageSelector.ImageSelector;
using Quaretix.InShop.Designer.Modules;

#endregion

namespace Quaretix.InShop.Designer.Modules.LayoutModule
{
    partial class ModuleControl : UserControl
    {
        #region SQLFileSystem

        #region Draw image item

        /// <summary>
        /// Owner-draw handler for lbImages. It paints a header strip with an icon and the
        /// identifier description, then a body with the file card; text and gradients switch to
        /// highlight colours while the item is selected.
        /// </summary>
        private void lbImages_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The background is cleared before the index check, so a paint request with index -1
            // (an empty list with focus) still erases the area before returning.
            e.DrawBackground();

            if (e.Index < 0)
                return;

            // Every item in lbImages must be an ImageListBoxImageHolder; any other item type makes
            // this cast throw.
            ImageListBoxImageHolder holder = (ImageListBoxImageHolder)lbImages.Items[e.Index];

            // The 16 px icon is drawn 3 px below the item top, so 3 + 16 + 3 fills this 22 px
            // header exactly.
            int headerHeight = 22;

            if (e.Index >= 0 && lbImages.Items.Count > 0)
            {	// Background
                Rectangle rc = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, headerHeight);
                // LinearGradientBrush throws on a rectangle with no width or height, so a
                // collapsed item draws nothing.
                if (rc.Width > 0 && rc.Height > 0)
                {
                    // Angle 0 makes both gradients run left to right: pale to near-white when
                    // unselected, light highlight to full highlight when selected.
                    if ((e.State & DrawItemState.Selected) != DrawItemState.Selected)
                    {
                        using (LinearGradientBrush br = new LinearGradientBrush(rc,
                             ControlPaint.LightLight(SystemColors.ControlLight),
                            SystemColors.ControlLightLight, .0f))
                            e.Graphics.FillRectangle(br, rc);
                    }
                    else
                    {
                        using (LinearGradientBrush br = new LinearGradientBrush(rc,
                            ControlPaint.Light(SystemColors.Highlight),
                            SystemColors.Highlight, .0f))
                            e.Graphics.FillRectangle(br, rc);
                    }
                    // The separator sits on the last pixel row of the whole item, not the header,
                    // so it divides one item from the next.
                    e.Graphics.DrawLine(SystemPens.ControlDark,
                        new Point(e.Bounds.X, e.Bounds.Bottom - 1),
                        new Point(e.Bounds.Right, e.Bounds.Bottom - 1));

                    using (StringFormat fmt = new StringFormat())
                    {
                        fmt.Alignment = StringAlignment.Near;
                        fmt.LineAlignment = StringAlignment.Center;
                        fmt.Trimming = StringTrimming.EllipsisCharacter;
                        fmt.FormatFlags = StringFormatFlags.NoWrap;
                        using (Font fnt = new Font(lbImages.Font, FontStyle.Bold))
                        {
                            // Text starts 23 px in, just past the icon that spans X+5 to X+21.
                            Rectangle rcText = new Rectangle(
                                e.Bounds.X + 23, e.Bounds.Y,
                                e.Bounds.Width - 10, headerHeight);
                            e.Graphics.DrawImage(Resources.kostka, e.Bounds.X + 5, e.Bounds.Y + 3, 16, 16);
                            e.Graphics.DrawString(holder.ImageIdentifier.Description, fnt,
                                (e.State & DrawItemState.Selected) != DrawItemState.Selected ?
                                    SystemBrushes.ControlText : SystemBrushes.HighlightText, rcText, fmt);
                        }
                    }

                    // The body is whatever the item height leaves below the header; for example,
                    // an item 110 px tall leaves 88 px for the card.
                    Rectangle boundsFile = new Rectangle(e.Bounds.X, e.Bounds.Y + headerHeight, e.Bounds.Width, e.Bounds.Height - headerHeight);
                    if (holder.SqlFile != null && holder.SqlFile.IsThumbnailAssigned())
                    {
                        // The thumbnail is decoded on every paint and released by the using block
                        // once the card is drawn.
                        using (var image = holder.SqlFile.GetThumbnailAsImage())
                        {
                            DrawImage(e, holder.SqlFile, boundsFile, image);
                        }
                    }
                    else
                        DrawImage(e, holder.SqlFile, boundsFile, null);
                }
            }
        }

        /// <summary>
        /// Draws the card for one file inside bounds: a rounded 96x76 frame, a centred picture and
        /// up to four text lines to its right. With stored data it shows the given image, or a
        /// globe placeholder when none is passed. With no file or no data it shows the none48
        /// placeholder and the localized no-image text.
        /// </summary>
        private void DrawImage(DrawItemEventArgs e, SQLFile file, Rectangle bounds, Image image)
        {
            // The frame has a fixed size and sits 5 px right and 7 px down from the body origin,
            // whatever the picture size.
            Rectangle rcBorder = new Rectangle(bounds.X + 5, bounds.Y + 7, 96, 76);
            // A file that has data but arrives without a thumbnail is shown with the globe
            // placeholder.
            if (image == null && file != null && file.DataAssigned)
                image = Resources.globe48;
            using (Pen p = new Pen(Color.Gray))
            using (LinearGradientBrush bg = new LinearGradientBrush(rcBorder, SystemColors.ControlLightLight,
                SystemColors.ControlLight, 90f))
            {
                GraphicUtils.DrawRoundRectangle(e.Graphics, p, bg, rcBorder.X, rcBorder.Y, rcBorder.Width, rcBorder.Height, 8);
                if (file != null && file.DataAssigned)
                {
                    if (image != null)
                    {
                        // The picture is centred in a THUMBNAIL_WIDTH by THUMBNAIL_HEIGHT box
                        // whose origin is (13, 15) in the body; an image 10 px narrower than
                        // THUMBNAIL_WIDTH lands 5 px further right. Integer division drops the odd
                        // pixel.
                        int imageX = bounds.X + 13 + (THUMBNAIL_WIDTH - image.Width) / 2;
                        int imageY = bounds.Y + 15 + (THUMBNAIL_HEIGHT - image.Height) / 2;

                        e.Graphics.DrawImage(image, imageX, imageY, image.Width, image.Height);

                        using (StringFormat fmt = new StringFormat(StringFormatFlags.NoWrap))
                        {
                            fmt.Trimming = StringTrimming.EllipsisCharacter;

                            // The text column begins 30 px past the thumbnail width. Its width of
                            // bounds.Width - THUMBNAIL_WIDTH - 40 ends it 10 px short of the
                            // item's right edge.
                            rcBorder = new Rectangle(bounds.X + THUMBNAIL_WIDTH + 30, bounds.Y + 7,
                                bounds.Width - THUMBNAIL_WIDTH - 40, 30);
                            using (Font bold = new Font(this.Font, FontStyle.Bold))
                            using (SolidBrush textBrush
                                        = new SolidBrush((e.State & DrawItemState.Selected) == DrawItemState.Selected ?
                                            SystemColors.HighlightText : SystemColors.ControlText))
                            {
                                // Each following line is moved down 20 px while keeping the 30 px
                                // height; NoWrap with ellipsis trimming keeps every entry on a
                                // single line.
                                e.Graphics.DrawString(file.OriginalFileName, bold, textBrush, rcBorder, fmt);

                                // description
                                rcBorder = new Rectangle(rcBorder.X, rcBorder.Y + 20, rcBorder.Width, rcBorder.Height);
                                e.Graphics.DrawString(file.FileDescription, Font, textBrush, rcBorder, fmt);

                                // size
                                rcBorder = new Rectangle(rcBorder.X, rcBorder.Y + 20, rcBorder.Width, rcBorder.Height);

                                // The size line appears only when both dimensions are positive.
                                // Otherwise the rectangle is not advanced, and the original path
                                // takes the slot the size line would have used.
                                if (file.DataWidth > 0 && file.DataHeight > 0)
                                {
                                    e.Graphics.DrawString(string.Format(strSizeFormat, file.DataWidth, file.DataHeight, file.GetFileSizeString()), Font, textBrush, rcBorder, fmt);
                                    rcBorder = new Rectangle(rcBorder.X, rcBorder.Y + 20, rcBorder.Width, rcBorder.Height);
                                }

                                // original path
                                e.Graphics.DrawString(file.OriginalPath, Font, textBrush, rcBorder, fmt);
                            }
                        }
                        image.Dispose();
                    }
                    else
                    {
                        using (StringFormat fmt = new StringFormat(StringFormatFlags.NoWrap))
                        {
                            fmt.Trimming = StringTrimming.EllipsisCharacter;

                            rcBorder = new Rectangle(bounds.X + THUMBNAIL_WIDTH + 30, bounds.Y + 7,
                                bounds.Width - THUMBNAIL_WIDTH - 40, 30);
                            using (Font bold = new Font(this.Font, FontStyle.Bold))
                            using (SolidBrush textBrush
                                        = new SolidBrush((e.State & DrawItemState.Selected) == DrawItemState.Selected ?
                                            SystemColors.HighlightText : SystemColors.ControlText))
                            {
                                e.Graphics.DrawString(file.OriginalFileName, bold, textBrush, rcBorder, fmt);

                                // description
                                rcBorder = new Rectangle(rcBorder.X, rcBorder.Y + 20, rcBorder.Width, rcBorder.Height);
                                e.Graphics.DrawString(file.FileDescription, Font, textBrush, rcBorder, fmt);

                                // size
                                rcBorder = new Rectangle(rcBorder.X, rcBorder.Y + 20, rcBorder.Width, rcBorder.Height);

                                if (file.DataWidth > 0 && file.DataHeight > 0)
                                {
                                    e.Graphics.DrawString(string.Format(strSizeFormat, file.DataWidth, file.DataHeight, file.GetFileSizeString()), Font, textBrush, rcBorder, fmt);
                                    rcBorder = new Rectangle(rcBorder.X, rcBorder.Y + 20, rcBorder.Width, rcBorder.Height);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The same centring formula is applied to the none48 placeholder.
                    image = Resources.none48;
                    int imageX = bounds.X + 13 + (THUMBNAIL_WIDTH - image.Width) / 2;
                    int imageY = bounds.Y + 15 + (THUMBNAIL_HEIGHT - image.Height) / 2;

                    e.Graphics.DrawImage(image, imageX, imageY, image.Width, image.Height);

                    using (StringFormat fmt = new StringFormat(StringFormatFlags.NoWrap))
                    {
                        fmt.Trimming = StringTrimming.EllipsisCharacter;

                        rcBorder = new Rectangle(bounds.X + THUMBNAIL_WIDTH + 30, bounds.Y + 7,
                            bounds.Width - THUMBNAIL_WIDTH - 40, 30);
                        using (Font bold = new Font(this.Font, FontStyle.Bold))
                        using (SolidBrush textBrush
                                    = new SolidBrush((e.State & DrawItemState.Selected) == DrawItemState.Selected ?
                                        SystemColors.HighlightText : SystemColors.ControlText))
                        {
                            // The bold first text slot shows the localized no-image message in
                            // place of a file name.
                            e.Graphics.DrawString(InstanceInfo.Infrastructure.LanguageManager.GetString(StringId.NoImageAssigned), bold, textBrush, rcBorder, fmt);
                        }
                    }
                    image.Dispose();
                }
            }
        }

        #endregion Draw image item

        /// <summary>
        /// Returns the stored file for imageID after making sure images are loaded. On a miss it
        /// clears imagesLoaded, runs the load again and repeats the lookup once, so a file added
        /// since the last load can still be found. A second miss returns null.
        /// </summary>
        private SQLFile GetSqlFileByImageID(string imageID)
        {
            LoadImagesFromDatabase();

            SQLFile result = sqlFileSystem.GetFileByID(imageID);
            if (result == null)
            {
                imagesLoaded = false;
                LoadImagesFromDatabase();

                result = sqlFileSystem.GetFileByID(imageID);
            }

            return result;
        }

        #region Event handlers

        /// <summary>
        /// Both image panels paint gradients sized to their client area, so they are invalidated to
        /// repaint at the new split position.
        /// </summary>
        private void splitter2_SplitterMoved(object sender, SplitterEventArgs e)
        {
            pnlImageContainer.Invalidate();
            spImageSplitter.Invalidate();
        }

        #endregion Event handlers

        #region Other

        /// <summary>
        /// Linear search of the list items by IDImageIdentifier. It returns the first matching
        /// index, or -1 when nothing matches; img must not be null.
        /// </summary>
        private int FindImageIdentifier(ImageIdentifier img)
        {
            for (int i = 0; i < lbImages.Items.Count; i++)
            {
                ImageListBoxImageHolder holder = (ImageListBoxImageHolder)lbImages.Items[i];
                // Null entries are skipped instead of stopping the search.
                if (holder != null && holder.ImageIdentifier.IDImageIdentifier == img.IDImageIdentifier)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Decodes an image from ms and falls back to the none48 resource. Any exception during
        /// decoding is swallowed, so the caller always gets an image: the fallback if FromStream
        /// fails, or the last value assigned before the failure.
        /// </summary>
        private Image GetImage(System.IO.MemoryStream ms)
        {
            Image newImage = Resources.none48;
            try
            {
                newImage = Image.FromStream(ms);
                // A GIF is redrawn onto a new 32bpp ARGB bitmap. Only the frame active after
                // loading (the first) is kept, so the result is a still picture.
                if (newImage.RawFormat.Guid == ImageFormat.Gif.Guid)
                {
                    FrameDimension dimension = new FrameDimension(newImage.FrameDimensionsList[0]);
                    int frames = newImage.GetFrameCount(dimension);
                    if (frames > 0)
                    {
                        using (Bitmap bmp = new Bitmap(newImage.Width, newImage.Height, PixelFormat.Format32bppArgb))
                        {
                            using (Graphics g = Graphics.FromImage(bmp))
                            {
                                g.CompositingQuality = CompositingQuality.HighQuality;
                                g.SmoothingMode = SmoothingMode.HighQuality;
                                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                g.DrawImage(newImage, 0, 0, newImage.Width, newImage.Height);
                            }
                            // The using block disposes bmp on exit, so a clone is returned to keep
                            // a live image.
                            newImage = bmp.Clone() as Image;
                        }
                    }
                }
            }
            catch
            {
            }

            return newImage;
        }

        /// <summary>
        /// Fills the preview pane from the selected list item; with no selection the pane and its
        /// splitter are hidden. It picks one of three layouts: a stored image with a thumbnail, a
        /// URL image, or a placeholder for anything else. It then sizes the picture box through
        /// UpdateImageSize.
        /// </summary>
        private void ShowSelectedImage()
        {
            ImageListBoxImageHolder holder = (ImageListBoxImageHolder)lbImages.SelectedItem;
            if (holder == null)
            {
                spHorizontalSplitter.Visible = pnlImage.Visible = false;
            }
            else
            {
                spHorizontalSplitter.Visible = pnlImage.Visible = true;
                // The wait cursor covers decoding the full image data, and the finally block
                // restores it even if a step throws.
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // The leading space pads the caption from the tab edge.
                    tpImageName.Text = " " + holder.ImageIdentifier.Description;
                    // A stored image needs a thumbnail to take this branch. An Image-type file
                    // without one falls through to the placeholder branch, because it is not a URL
                    // image either.
                    if (holder.SqlFile != null && holder.SqlFile.ImageType == (int)ImageType.Image && holder.SqlFile.IsThumbnailAssigned())
                    {
                        if (holder.SqlFile.IsDataAssigned())
                        {
                            // GetImage reads the stream inside its call, and the picture box gets
                            // a copy, so the stream is disposed as soon as that call returns.
                            MemoryStream ms = new MemoryStream(holder.SqlFile.Data);
                            try
                            {
                                using (Image decoded = GetImage(ms))
                                    pbImage.Image = new Bitmap(decoded);
                            }
                            finally
                            {
                                if (ms != null)
                                    ms.Dispose();
                            }
                        }
                        // Removing the image and editing its size are enabled only when a real or
                        // URL image is shown.
                        btnRemoveImage.Enabled = btnSetDefaultSize.Enabled =
                            tbImageWidth.Enabled = tbImageHeight.Enabled =
                            lblImageWidth.Enabled = lblImageHeight.Enabled = true;

                        leImageName.Text = holder.SqlFile.OriginalFileName;
                        leImageType.Text = holder.SqlFile.FileDescription;

                        // strSizeFormat receives width, height and the file size string; unknown
                        // dimensions leave the size label blank.
                        if (holder.SqlFile.DataWidth > 0 && holder.SqlFile.DataHeight > 0)
                            leImageSize.Text = string.Format(strSizeFormat, holder.SqlFile.DataWidth, holder.SqlFile.DataHeight, holder.SqlFile.GetFileSizeString());
                        else
                            leImageSize.Text = string.Empty;
                        leImagePath.Text = holder.SqlFile.OriginalPath;

                        leImagePath.Visible = leImageName.Visible = leImageSize.Visible = leImageType.Visible = true;
                    }
                    else if (holder.SqlFile != null && holder.SqlFile.ImageType == (int)ImageType.URLImage)
                    {
                        // A URL image shows its stored thumbnail when present, otherwise the globe
                        // placeholder, and no full data is decoded.
                        if (holder.SqlFile.IsThumbnailAssigned())
                            pbImage.Image = holder.SqlFile.GetThumbnailAsImage();
                        else
                            pbImage.Image = Resources.globe48;

                        btnRemoveImage.Enabled = btnSetDefaultSize.Enabled =
                            tbImageWidth.Enabled = tbImageHeight.Enabled =
                            lblImageWidth.Enabled = lblImageHeight.Enabled = true;

                        leImageName.Text = holder.SqlFile.OriginalFileName;
                        leImageType.Text = holder.SqlFile.FileDescription;

                        if (holder.SqlFile.DataWidth > 0 && holder.SqlFile.DataHeight > 0)
                            leImageSize.Text = string.Format(strSizeFormat, holder.SqlFile.DataWidth, holder.SqlFile.DataHeight, holder.SqlFile.GetFileSizeString());
                        else
                            leImageSize.Text = string.Empty;

                        // The path label is hidden for URL images; name, size and type stay
                        // visible.
                        leImagePath.Visible = false;
                        leImageName.Visible = leImageSize.Visible = leImageType.Visible = true;
                    }
                    else
                    {
                        // Anything without a usable file shows the none48 placeholder with every
                        // size control disabled and only the name label visible.
                        pbImage.Image = Resources.none48;
                        btnRemoveImage.Enabled = btnSetDefaultSize.Enabled =
                            tbImageWidth.Enabled = tbImageHeight.Enabled =
                            lblImageWidth.Enabled = lblImageHeight.Enabled = false;

                        leImageName.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(StringId.NoImageAssigned);

                        leImagePath.Visible = leImageSize.Visible = leImageType.Visible = false;
                        leImageName.Visible = true;
                    }
                    // This runs after every branch has set pbImage.Image, so the box is sized for
                    // the picture just assigned.
                    UpdateImageSize();
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Sets the picture box size and the width and height fields for the selected item, using
        /// the same three-way split as ShowSelectedImage. The selected item must not be null,
        /// because holder.SqlFile is read without a check; the caller in this class calls it only
        /// after checking for a selection.
        /// </summary>
        private void UpdateImageSize()
        {
            ImageListBoxImageHolder holder = (ImageListBoxImageHolder)lbImages.SelectedItem;
            if (holder.SqlFile != null && holder.SqlFile.IsThumbnailAssigned() && holder.SqlFile.ImageType == (int)ImageType.Image)
            {
                // For stored images the box takes the selected image's dimensions directly, so the
                // preview shows the picture at the size it will be used.
                int width = GetSelectedImageWidth();
                tbImageWidth.Text = string.Format(InstanceInfo.Infrastructure.LanguageManager.GetString(StringId.Pixels), width);
                pbImage.Width = width;

                int height = GetSelectedImageHeight();
                tbImageHeight.Text = string.Format(InstanceInfo.Infrastructure.LanguageManager.GetString(StringId.Pixels), height);
                pbImage.Height = height;

                pnlImageWarning.Visible = false;
            }
            else if (holder.SqlFile != null && holder.SqlFile.ImageType == (int)ImageType.URLImage)
            {
                int width = GetSelectedImageWidth();
                // int.MinValue means no value is set, and the field is then left empty.
                if (width != int.MinValue)
                    tbImageWidth.Text = string.Format(InstanceInfo.Infrastructure.LanguageManager.GetString(StringId.Pixels), width);
                else
                    tbImageWidth.Text = string.Empty;

                int height = GetSelectedImageHeight();
                if (height != int.MinValue)
                    tbImageHeight.Text = string.Format(InstanceInfo.Infrastructure.LanguageManager.GetString(StringId.Pixels), height);
                else
                    tbImageHeight.Text = string.Empty;

                // Without a thumbnail the box matches the globe placeholder and no warning is
                // shown.
                if (!holder.SqlFile.IsThumbnailAssigned())
                {
                    pbImage.Width = Resources.globe48.Width;
                    pbImage.Height = Resources.globe48.Height;

                    pnlImageWarning.Visible = false;
                }
                else
                {
                    // With a thumbnail the box uses the thumbnail constants and the warning panel
                    // is shown.
                    pbImage.Width = THUMBNAIL_WIDTH;
                    pbImage.Height = THUMBNAIL_HEIGHT;

                    pnlImageWarning.Visible = true;
                }
            }
            else
            {
                // The placeholder case sizes the box to none48 and clears both size fields.
                pbImage.Width = Resources.none48.Width;
                pbImage.Height = Resources.none48.Height;
                tbImageWidth.Text = String.Empty;
                tbImageHeight.Text = String.Empty;

                pnlImageWarning.Visible = false;
            }
        }

        #endregion Other

        #region Event handlers

        /// <summary>
        /// Every selection change, including a change to no selection, rebuilds the preview pane.
        /// </summary>
        private void lbImages_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowSelectedImage();
        }

        private void spImageSplitter_Paint(object sender, PaintEventArgs e)
        {
            // Angle 90 runs the gradient top to bottom, from ControlLight down to the window
            // colour.
            using (LinearGradientBrush br = new LinearGradientBrush(pnlImageContainer.ClientRectangle,
                SystemColors.ControlLight, SystemColors.Window, 90f))
                e.Graphics.FillRectangle(br, pnlImageContainer.ClientRectangle);
        }

        private void pnlImageContainer_Paint(object sender, PaintEventArgs e)
        {
            // Same vertical gradient as the splitter, starting from a lighter tint of
            // ControlLight.
            using (LinearGradientBrush br = new LinearGradientBrush(pnlImageContainer.ClientRectangle,
                ControlPaint.LightLight(SystemColors.ControlLight), SystemColors.Window, 90f))
                e.Graphics.FillRectangle(br, pnlImageContainer.ClientRectangle);
        }

        #endregion Event handlers

        #endregion SQLFileSystem

        #region Utils

        public bool IsImageUsedInOtherCondition(int imageID)
        {
            return false;
        }

        #endregion Utils
    }
}

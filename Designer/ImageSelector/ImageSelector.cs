/*
 * Lets the user pick an image from a file, a web address or the shop's existing images, and makes
 * PNG thumbnails of image data. SelectImage shows the dialog and turns the checked radio button
 * into a return type and a string: a path, an address, or an existing image's primary key.
 * ImageProcessor either reads a file or downloads an address on a MyBackgroundWorker while the
 * calling thread pumps messages. Both paths pass the bytes to CreateThumbnail, which writes the
 * scaled-down image into the given stream and reports the original's size in pixels and bytes.
 * Failures are logged through the infrastructure's LogObject and reported by the return value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.Designer.ImageSelector
{
    /// <summary>
    /// What ImageSelector.SelectImage chose: a file, an address, or an existing image (its id).
    /// </summary>
    public enum ImageSelectorReturnType
    {
        /// <summary>
        /// fileName holds a trimmed local path.
        /// </summary>
        srtFile,
        /// <summary>
        /// fileName holds the trimmed text typed as an address; isUrl tells whether it is a
        /// well-formed absolute URI.
        /// </summary>
        srtURL,
        /// <summary>
        /// fileName holds the image's primary key as decimal text.
        /// </summary>
        srtExisting
    }

    /// <summary>
    /// Thumbnails of images: at most THUMBNAIL_WIDTH x THUMBNAIL_HEIGHT, written as PNG.
    /// </summary>
    public static class ImageProcessor
    {
        /// <summary>
        /// The image is scaled to fit both limits with its aspect ratio kept; smaller images are
        /// not enlarged.
        /// </summary>
        public const int THUMBNAIL_WIDTH = 80;
        public const int THUMBNAIL_HEIGHT = 60;

        /// <summary>
        /// False when the file is no image; width, height and size are those of the image file.
        /// </summary>
        public static bool CreateThumbnailFromFile(string fileName, Stream thumbnail, DesignerInfrastructure infrastructure, out int width, out int height, out int size)
        {
            // The outs are set before the try, so any exception leaves them at zero.
            width = height = size = 0;
            try
            {
                // Reading the whole file gives CreateThumbnail the same byte-array input that the
                // download path gives it.
                byte[] data = File.ReadAllBytes(fileName);
                return CreateThumbnail(data, thumbnail, out width, out height, out size);
            }
            catch (Exception e)
            {
                // A failure in reading, decoding or writing the thumbnail is logged and reported
                // as false.
                infrastructure.LogObject.LogException(e);
                return false;
            }
        }

        /// <summary>
        /// 0 when the image was downloaded and its thumbnail made; 1 when the address is no web
        /// address (http or https), so the shop's server could not reach it either; 2 when the
        /// download or the image failed. The download runs on a background worker.
        /// </summary>
        public static int CreateThumbnailFromURL(string url, Stream thumbnail, DesignerInfrastructure infrastructure, out int width, out int height, out int size)
        {
            width = height = size = 0;
            Uri uri;
            // Only absolute http and https addresses pass; a relative path or a file: or ftp:
            // address returns 1 at once, without starting the worker.
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                return 1;

            // The worker's results come back in this object, which DoWork fills and this method
            // reads after the wait.
            BackgroundWorkerArgument argument = new BackgroundWorkerArgument();
            argument.Url = url;
            argument.Infrastructure = infrastructure;
            argument.Thumbnail = thumbnail;
            MyBackgroundWorker worker = new MyBackgroundWorker();
            // Set by the completion handler and polled by the loop below.
            bool done = false;
            worker.DoWork += (s, e) =>
            {
                BackgroundWorkerArgument a = (BackgroundWorkerArgument)e.Argument;
                try
                {
                    // The whole response is downloaded into memory before decoding.
                    using (WebClient client = new WebClient())
                        a.OriginalImage = client.DownloadData(a.Url);
                    int w, h, sz;
                    // 0 when the bytes decoded as an image and the thumbnail was written, 2 when
                    // they did not decode.
                    a.Result = (short)(CreateThumbnail(a.OriginalImage, a.Thumbnail, out w, out h, out sz) ? 0 : 2);
                    a.ImageWidth = w;
                    a.ImageHeight = h;
                    a.ImageSize = sz;
                }
                catch (Exception ex)
                {
                    // A network or HTTP error, or a failure writing the thumbnail, ends here; the
                    // size fields stay 0 and the result is 2.
                    a.Infrastructure.LogObject.LogException(ex);
                    a.Result = 2;
                }
            };
            worker.RunWorkerCompleted += (s, e) => done = true;
            worker.Tag = argument;
            worker.RunWorkerAsync(argument);
            // The method blocks its caller until the download ends, yet the loop lets window
            // messages, user input included, be handled meanwhile.
            Cursor.Current = Cursors.WaitCursor;
            while (!done)
            {
                Application.DoEvents();
                // Sleeping 20 ms between passes keeps the wait from running the CPU at full load.
                System.Threading.Thread.Sleep(20);
            }
            Cursor.Current = Cursors.Default;
            // Read only after done is true, when DoWork has finished writing the argument.
            width = argument.ImageWidth;
            height = argument.ImageHeight;
            size = argument.ImageSize;
            return argument.Result;
        }

        /// <summary>
        /// size is the byte count of the data even when decoding fails; width and height stay 0
        /// then.
        /// </summary>
        private static bool CreateThumbnail(byte[] data, Stream thumbnail, out int width, out int height, out int size)
        {
            width = height = 0;
            size = data.Length;
            Image image;
            try
            {
                // Image.FromStream throws ArgumentException for data that is not a valid image;
                // only that exception means false here, and any other one reaches the caller's
                // catch.
                image = Image.FromStream(new MemoryStream(data));
            }
            catch (ArgumentException)
            {
                return false;
            }
            using (image)
            {
                width = image.Width;
                height = image.Height;
                // The smaller ratio fits the image inside 80x60, capped at 1: a 400x200 image
                // gives min(0.2, 0.3) = 0.2 and an 80x40 thumbnail, while a 40x30 image keeps
                // scale 1.
                double scale = Math.Min(1.0, Math.Min((double)THUMBNAIL_WIDTH / width, (double)THUMBNAIL_HEIGHT / height));
                // Max(1, ...) stops a thin image from giving a zero-sized bitmap, which the Bitmap
                // constructor rejects: 1000x2 scales to 80x0.16, which becomes 80x1.
                using (Bitmap small = new Bitmap(Math.Max(1, (int)(width * scale)), Math.Max(1, (int)(height * scale))))
                {
                    using (Graphics g = Graphics.FromImage(small))
                        g.DrawImage(image, 0, 0, small.Width, small.Height);
                    // The PNG is written at the stream's current position; the stream is neither
                    // rewound nor closed here.
                    small.Save(thumbnail, ImageFormat.Png);
                }
            }
            return true;
        }
    }

    /// <summary>
    /// A dialog that chooses an image from a file, from a web address, or (where allowed) one of
    /// the shop's existing images.
    /// </summary>
    public class ImageSelector : Form
    {
        /// <summary>
        /// All radio buttons are added to the form itself, so checking one unchecks the others.
        /// </summary>
        private readonly RadioButton rbFile = new RadioButton();
        private readonly RadioButton rbURL = new RadioButton();
        private readonly RadioButton rbExisting = new RadioButton();
        private readonly TextBox tbFile = new TextBox();
        private readonly TextBox tbURL = new TextBox();
        private readonly ListBox lbExisting = new ListBox();

        /// <summary>
        /// allowExisting adds the list of existing images and makes the dialog taller; the list is
        /// filled from the layout module while the dialog is built.
        /// </summary>
        private ImageSelector(DesignerInfrastructure infrastructure, bool allowExisting)
        {
            Languages.LanguageManager texts = infrastructure.LanguageManager;
            Text = texts.GetString("ImageSelector.Caption");
            // The extra height makes room for the list below the address box, and the buttons are
            // placed relative to this height.
            ClientSize = new Size(460, allowExisting ? 330 : 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;

            rbFile.Text = texts.GetString("ImageSelector.File");
            rbURL.Text = texts.GetString("ImageSelector.URL");
            rbExisting.Text = texts.GetString("ImageSelector.Existing");
            rbFile.Checked = true;
            Button browse = new Button();
            browse.Text = "...";
            // Choosing a file fills the path box and checks the file button, so the result follows
            // what the user touched last.
            browse.Click += (s, e) =>
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.Filter = texts.GetString("ImageSelector.Filter");
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        tbFile.Text = dialog.FileName;
                        rbFile.Checked = true;
                    }
                }
            };
            // Typing an address or selecting an existing image checks its radio button in the same
            // way.
            tbURL.TextChanged += (s, e) => rbURL.Checked = true;
            lbExisting.SelectedIndexChanged += (s, e) => rbExisting.Checked = true;

            Place(rbFile, 10, 10, 440, 20);
            Place(tbFile, 30, 32, 380, 20);
            Place(browse, 414, 31, 36, 22);
            Place(rbURL, 10, 60, 440, 20);
            Place(tbURL, 30, 82, 420, 20);
            if (allowExisting)
            {
                Place(rbExisting, 10, 110, 440, 20);
                Place(lbExisting, 30, 132, 420, 150);
                // The layout module, built from the infrastructure's services, lists image
                // identifiers, and several of them may point to one image.
                LayoutModule.LayoutModule layoutModule = new LayoutModule.LayoutModule(infrastructure.DbEngine, infrastructure.LogObject, infrastructure.CacheManager, infrastructure.BusinessCore);
                // Keys already listed, so each image appears once however many identifiers select
                // it.
                List<int> listed = new List<int>();
                foreach (LayoutModule.ImageIdentifier identifier in layoutModule.GetAllImageIdentifiers())
                {
                    // Identifiers with no selected image are skipped.
                    if (identifier.SelectedImage == null || listed.Contains(identifier.SelectedImage.PrimaryKey)) continue;
                    listed.Add(identifier.SelectedImage.PrimaryKey);
                    lbExisting.Items.Add(new ExistingImage(identifier.SelectedImage));
                }
            }
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            Button cancel = new Button();
            cancel.Text = texts.GetString("ImageSelector.Cancel");
            cancel.DialogResult = DialogResult.Cancel;
            // Both buttons sit 34 pixels above the bottom; cancel ends at 375 + 75 = 450, a
            // 10-pixel margin inside the 460-pixel width.
            Place(ok, 290, ClientSize.Height - 34, 75, 24);
            Place(cancel, 375, ClientSize.Height - 34, 75, 24);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void Place(Control control, int x, int y, int width, int height)
        {
            control.Bounds = new Rectangle(x, y, width, height);
            Controls.Add(control);
        }

        /// <summary>
        /// Wraps a layout image for the list box; ToString supplies the text the list shows, the
        /// image's path.
        /// </summary>
        private class ExistingImage
        {
            public readonly LayoutModule.Image Image;

            public ExistingImage(LayoutModule.Image image)
            {
                Image = image;
            }

            public override string ToString()
            {
                return Image.Path;
            }
        }

        /// <summary>
        /// Asks for an image. fileName is the file's path, the address (isUrl), or for an existing
        /// image its id (Int32.MinValue when none was picked). False when the user cancelled or
        /// gave nothing.
        /// </summary>
        public static bool SelectImage(DesignerInfrastructure infrastructure, out string fileName, out bool isUrl, out ImageSelectorReturnType returnType, bool allowExisting)
        {
            // The outs get values first, so they are set even when the dialog is cancelled.
            fileName = null;
            isUrl = false;
            returnType = ImageSelectorReturnType.srtFile;
            using (ImageSelector selector = new ImageSelector(infrastructure, allowExisting))
            {
                // Closing the dialog in any way other than OK returns false.
                if (selector.ShowDialog() != DialogResult.OK) return false;
                // The existing-image choice is tested first, then the address, and anything else
                // counts as a file.
                if (selector.rbExisting.Checked)
                {
                    returnType = ImageSelectorReturnType.srtExisting;
                    ExistingImage image = selector.lbExisting.SelectedItem as ExistingImage;
                    // This branch returns true even when nothing is selected; callers tell that
                    // case by the Int32.MinValue text.
                    fileName = (image == null ? Int32.MinValue : image.Image.PrimaryKey).ToString();
                    return true;
                }
                if (selector.rbURL.Checked)
                {
                    returnType = ImageSelectorReturnType.srtURL;
                    fileName = selector.tbURL.Text.Trim();
                    // Text that is not a well-formed absolute URI is still returned, with isUrl
                    // false, as long as it is not empty.
                    isUrl = Uri.IsWellFormedUriString(fileName, UriKind.Absolute);
                    return fileName.Length > 0;
                }
                fileName = selector.tbFile.Text.Trim();
                // A path that names no existing file, an empty box included, gives false, while
                // fileName still holds the trimmed text.
                return File.Exists(fileName);
            }
        }
    }
}

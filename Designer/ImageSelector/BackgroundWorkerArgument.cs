/*
 * Holds image-related values as one mutable object: a URL, a thumbnail stream, raw bytes, a
 * decoded System.Drawing image, its width, height and size, and a short result code. Each property
 * simply reads or writes its backing field with no validation, so values stay exactly as last
 * assigned; references start null and numbers start at zero.
 */
using System.IO;
using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.Designer.ImageSelector
{
    public class BackgroundWorkerArgument
    {
        private string url;
        /// <summary>
        /// Nothing in this class closes or disposes the stream; whoever assigns it stays
        /// responsible for its lifetime.
        /// </summary>
        private Stream thumbnail;
        private DesignerInfrastructure infrastructure;
        private int imageWidth;
        private int imageHeight;
        private int imageSize;
        private short result;
        private byte[] originalImage;

        /// <summary>
        /// Independent of originalImage: assigning one updates neither the other nor ImageWidth,
        /// ImageHeight or ImageSize.
        /// </summary>
        private System.Drawing.Image _Image;

        public System.Drawing.Image Image
        {
            get { return _Image; }
            set { _Image = value; }
        }

        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        public Stream Thumbnail
        {
            get { return thumbnail; }
            set { thumbnail = value; }
        }

        public DesignerInfrastructure Infrastructure
        {
            get { return infrastructure; }
            set { infrastructure = value; }
        }

        public int ImageSize
        {
            get { return imageSize; }
            set { imageSize = value; }
        }

        public int ImageWidth
        {
            get { return imageWidth; }
            set { imageWidth = value; }
        }

        public int ImageHeight
        {
            get { return imageHeight; }
            set { imageHeight = value; }
        }

        public short Result
        {
            get { return result; }
            set { result = value; }
        }
        
        public byte[] OriginalImage
        {
            get { return originalImage; }
            set { originalImage = value; }
        }        
    }
}

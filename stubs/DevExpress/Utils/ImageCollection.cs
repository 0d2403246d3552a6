// Stand-in for DevExpress WinForms (not the vendor's code): a list of images for ribbons, tabs and
// galleries. The images come from a serialized stream in the vendor's own format, which only the
// program's .resx would hold; with no stream the collection is empty and a missing image is null.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>The serialized images of an ImageCollection as read from resources.</summary>
    public class ImageCollectionStreamer
    {
        internal List<Image> Images { get; } = new List<Image>();
    }

    public class ImageCollectionImages
    {
        readonly List<Image> images = new List<Image>();
        readonly Dictionary<int, string> keys = new Dictionary<int, string>();

        /// <summary>The image at an index, or null where there is none.</summary>
        public Image this[int index]
        {
            get { return index >= 0 && index < images.Count ? images[index] : null; }
        }

        public void SetKeyName(int index, string name) { keys[index] = name; }

        internal void Load(ImageCollectionStreamer stream)
        {
            images.Clear();
            if (stream != null) images.AddRange(stream.Images);
        }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        ImageCollectionStreamer imageStream;

        public ImageCollection() { }

        public ImageCollection(IContainer container) { container.Add(this); }

        public ImageCollectionImages Images { get; } = new ImageCollectionImages();
        public Size ImageSize { get; set; } = new Size(16, 16);

        /// <summary>The images from resources; null (no stream) leaves the collection empty.</summary>
        public ImageCollectionStreamer ImageStream
        {
            get { return imageStream; }
            set { imageStream = value; Images.Load(value); }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}

using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;

namespace Codice.I3
{
    /// <summary>
    /// A named image of an <see cref="I3ImageList"/>.
    /// </summary>
    public class ImageItem
    {
        public Image Image
        {
            get { return mImage; }
            set { mImage = value; }
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        Image mImage;
        string mName;
    }

    /// <summary>
    /// A list of images that can be read by index or by name.
    /// </summary>
    public class I3ImageList : Component
    {
        /// <summary>
        /// Content serialization makes the designer fill this collection rather than replace the
        /// property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ImageItemCollection ImageItems
        {
            get { return mImageItems; }
        }

        /// <summary>
        /// Gets the image of the item at the index.
        /// </summary>
        public Image this[int index]
        {
            // An index out of range throws from the list.
            get { return mImageItems[index].Image; }
        }

        /// <summary>
        /// Gets the image of the item with that name, or null.
        /// </summary>
        public Image this[string name]
        {
            // Linear, case-sensitive search. With duplicate names the first item wins; no match
            // gives null.
            get
            {
                foreach (ImageItem item in mImageItems)
                {
                    if (item.Name == name)
                        return item.Image;
                }
                return null;
            }
        }

        ImageItemCollection mImageItems = new ImageItemCollection();
    }

    /// <summary>
    /// Typed list of ImageItem. AddRange appends in array order, and index-based lookups rely on
    /// that order.
    /// </summary>
    public class ImageItemCollection : CollectionBase
    {
        public ImageItem this[int index]
        {
            get { return (ImageItem)List[index]; }
        }

        public void AddRange(ImageItem[] items)
        {
            foreach (ImageItem item in items)
                List.Add(item);
        }
    }
}

using System;
using System.Drawing;
using Codice.I3;
using Xunit;

namespace Codice.I3.Tests
{
    public class ImageListTests
    {
        [Fact]
        public void FactoryGivesTheNamedListsWithImagesByIndexAndName()
        {
            I3ImageList items = ImageListFactory.Get("items");

            Assert.Same(items, ImageListFactory.Get("ITEMS"));
            Assert.Same(items[12], items["File"]);
            Assert.Same(items[13], items["Folder"]);
            Assert.Same(items.ImageItems[0].Image, items["Branches"]);
            Assert.Equal(new Size(16, 16), items["Differences"].Size);
            Assert.Null(items["NoSuchImage"]);

            Assert.Equal(8, ImageListFactory.Get("Overlays").ImageItems.Count);
            Assert.NotNull(ImageListFactory.Get("overlays")[7]);
            Assert.Null(ImageListFactory.Get("largeitems")[0]);
        }

        [Fact]
        public void AnotherListNameThrows()
        {
            Exception e = Assert.ThrowsAny<Exception>(() => ImageListFactory.Get("icons"));
            Assert.Contains("icons", e.Message);
        }

        [Fact]
        public void SystemIconsOffWindowsAreTheFolderAndFileImages()
        {
            I3ImageList items = ImageListFactory.Get("items");

            Assert.Same(items["Folder"], SystemIconsProvider.GetImageForElement("/tmp", true));
            Assert.Same(items["File"], SystemIconsProvider.GetImageForElement("readme.txt", false));
        }

        [Fact]
        public void OverlayIsDrawnOnACopyOfTheBaseImage()
        {
            using (Bitmap baseImage = new Bitmap(16, 16))
            using (Bitmap overlay = new Bitmap(16, 16))
            {
                using (Graphics g = Graphics.FromImage(baseImage))
                    g.Clear(Color.Red);
                using (Graphics g = Graphics.FromImage(overlay))
                    g.FillRectangle(Brushes.Blue, 0, 0, 8, 8);

                Bitmap result = (Bitmap)SystemIconsProvider.GetOverlayedImage(baseImage, overlay);

                Assert.NotSame(baseImage, result);
                Assert.Equal(Color.Blue.ToArgb(), result.GetPixel(2, 2).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), result.GetPixel(15, 15).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), baseImage.GetPixel(0, 0).ToArgb());
            }
        }
    }
}

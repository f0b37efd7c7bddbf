/*
 * Renders a WPF Visual into a 96-DPI bitmap, adds each render to a lazily created observable
 * collection, and can encode the render into an in-memory stream in a chosen format. GenerateImage
 * picks the encoder first, so an unsupported format returns null before anything is rendered or
 * added to the collection.
 */
using System.Windows.Media.Imaging;
using System.IO;
using System.Windows.Media;
using System.Collections.ObjectModel;

namespace FentaTra.Fed
{
    public class SaveDataToImage
    {
        private ObservableCollection<BitmapSource> imagecollection;

        public ObservableCollection<BitmapSource> ImageCollection
        {
            get
            {
                // The collection is created on first access and then reused. Nothing here removes
                // items, so it grows by one bitmap on each render.
                imagecollection = (imagecollection == null) ? new ObservableCollection<BitmapSource>() : imagecollection;
                return imagecollection;
            }
        }

        public RenderTargetBitmap RenderVisaulToBitmap(Visual vsual, int width, int height)
        {
            // At 96 DPI, one device-independent unit maps to one pixel, so width and height give
            // the pixel size of the bitmap.
            RenderTargetBitmap bitmap 
                = new RenderTargetBitmap(width,height,96,96,PixelFormats.Default);
            bitmap.Render(vsual);
            BitmapSource bs = bitmap as BitmapSource;
            ImageCollection.Add(bs);
            return bitmap;
        }

        public MemoryStream GenerateImage(Visual vsual, int widhth, int height, ImageFormat format)
        {
            BitmapEncoder encoder = null;
            switch (format)
            {
                case ImageFormat.JPG:
                    encoder = new JpegBitmapEncoder();
                    break;
                case ImageFormat.PNG:
                    encoder = new PngBitmapEncoder();
                    break;
                case ImageFormat.BMP:
                    encoder = new BmpBitmapEncoder();
                    break;
                case ImageFormat.GIF:
                    encoder = new GifBitmapEncoder();
                    break;
                case ImageFormat.TIF:
                    encoder = new TiffBitmapEncoder();
                    break;
            }
            if (encoder == null)
            {
                return null;
            }
            RenderTargetBitmap rtb = RenderVisaulToBitmap(vsual, widhth, height);
            MemoryStream memoryStream = new MemoryStream();
            encoder.Frames.Add(BitmapFrame.Create(rtb));
            // After Save, the stream's position sits at its end. A reader must seek back to 0
            // before reading, and the caller owns disposing of the stream.
            encoder.Save(memoryStream);
            return memoryStream;
        }

    }
}

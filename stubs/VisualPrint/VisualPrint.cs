// Stand-in for the VisualPrint library (print dialog and image helpers for WPF visuals).
// Only the members that the FED views call: VisualPrintDialog prints a visual through WPF's
// own PrintDialog, and Helper renders an element to a PNG stream and writes that stream to disk.
namespace VisualPrint
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    public class VisualPrintDialog
    {
        private readonly Visual _visual;

        public VisualPrintDialog(Visual visual)
        {
            _visual = visual;
        }

        /// <summary>
        /// Lets the user pick the printer and prints the visual when the dialog is confirmed.
        /// </summary>
        public void ShowDialog()
        {
            PrintDialog printDialog = new PrintDialog();
            if (printDialog.ShowDialog() == true)
            {
                printDialog.PrintVisual(_visual, "FED Config");
            }
        }
    }

    public static class Helper
    {
        /// <summary>
        /// Renders the element at its current size and 96 DPI into a PNG, returned as a stream
        /// positioned at its start. The element is drawn through a brush, so its offset inside
        /// its parent does not shift the image.
        /// </summary>
        public static Stream CreatePngImage(FrameworkElement element)
        {
            int width = Math.Max(1, (int)Math.Ceiling(element.ActualWidth));
            int height = Math.Max(1, (int)Math.Ceiling(element.ActualHeight));

            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                dc.DrawRectangle(new VisualBrush(element), null, new Rect(0, 0, width, height));
            }

            RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);

            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));

            MemoryStream stream = new MemoryStream();
            encoder.Save(stream);
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Writes the whole stream to the file, replacing any file already there.
        /// </summary>
        public static void SavePngImageToDisk(Stream stream, string path)
        {
            if (stream.CanSeek)
            {
                stream.Position = 0;
            }

            using (FileStream file = File.Create(path))
            {
                stream.CopyTo(file);
            }
        }
    }
}

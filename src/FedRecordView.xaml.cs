/*
 * Loads a record file into a view model, fills the embedded FedChart and this control's data
 * context, and loads any note text saved for the record. ProcessView fixes the order:
 * CreateModelView stores the path and builds the model view, header and auto-test data are
 * displayed, the ADSL reference line is shown or hidden, the chart collections are filled, and the
 * note is read last. The note's path comes from the stored record path, so saving or reading notes
 * needs CreateModelView to have run first. Printing scales the data grid onto one page, and saving
 * an image captures two tab pages as PNG files in a temp folder and stacks them into one PNG.
 */
namespace FentaTra
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Printing;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Shapes;
    using FentaTra.Fed;

    /// <summary>
    /// Interaction logic for FedRecordView.xaml
    /// </summary>
    public partial class FedRecordView : UserControl, INotifyPropertyChanged
    {
        #region Field
        /// <summary>
        /// Built by ProcessView from the record path, or replaced through the FedAutoTestModelView
        /// property.
        /// </summary>
        FedAutoTestModelView m_FedViewModel;
        /// <summary>
        /// Passed to FedAutoTestModelView.Calculate by button2_Click; being static, these values
        /// are shared by every FedRecordView.
        /// </summary>
        private static float trVal  = 0;
        private static float tgrgVal = 0;
        private ObservableCollection<BitmapSource> imagecollection;
        /// <summary>
        /// Taken while SaveToImage selects the first tab and starts the capture thread.
        /// </summary>
        private object locked = new object();
        /// <summary>
        /// Full record path set by CreateModelView; SetTextFileName derives the note file path from
        /// it through FileName.
        /// </summary>
        String _fileName;
        #endregion

        public FedRecordView()
        {
            this.InitializeComponent();
        }

        public ObservableCollection<BitmapSource> ImageCollection
        {
            get
            {
                // Created on first read, so callers never see null.
                this.imagecollection = this.imagecollection ?? new ObservableCollection<BitmapSource>();
                return imagecollection;
            }
        }

        public void ProcessView(string filePath)
        {
            // CreateModelView also stores filePath in _fileName, which ReadTextFile later depends
            // on.
            m_FedViewModel = this.CreateModelView(filePath);

            m_FedViewModel.DisplayHeader();

            this.FedAutoRecordData(m_FedViewModel);

            this.FedChartData(m_FedViewModel);

            this.DataContext = m_FedViewModel;

            var info = new FileInfo(filePath);

            // Both labels show only the file name, e.g. a path ending in "AutoTest\r1.dat" gives
            // "FileName: r1.dat".
            this.lblFileName2.Content = this.lblFileName.Content
                = string.Format("FileName: {0}", info.Name);

            this.ReadTextFile();
        }

        public FedAutoTestModelView FedAutoTestModelView
        {
            get { return m_FedViewModel; }
            set
            {
                m_FedViewModel = value;
            }
        }

        public string FileName
        {
            get { return _fileName; }
            set 
            {
                _fileName = value;
                NotifyPropertyChanged("FileName");
            }
        }

        public FedAutoTestModelView CreateModelView(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return null;
            }

            _fileName = filePath;
           // _fileName is assigned directly rather than through FileName, so no PropertyChanged is
           // raised here.
           return new FedAutoTestModelView(filePath);
        }

        public void FedChartData(FedAutoTestModelView modelView)
        {
            if (modelView == null) { return; }
            // Items are appended to the chart's own collections; GetChart and GetBaseLine then
            // receive those same collections, snapshot them with ToList, clear and refill them, so
            // the appended contents remain and the collections raise fresh change notifications.
            foreach (KeyValuePair<float, float>  kvp in modelView.KeyValuePairList)
            {
                this.fedChart1.KeyValuePairList.Add(kvp);
            }

            foreach (KeyValuePair<float, float> kvp in modelView.AdslRefKeyValueList)
            {
                this.fedChart1.AdslReferenceLine.Add(kvp);
            }

            this.fedChart1.GetChart(this.fedChart1.KeyValuePairList);
            this.fedChart1.GetBaseLine(this.fedChart1.AdslReferenceLine);
            // Bindings on the chart element then resolve against the FedChart instance.
            this.fedChart1.wbLineChart.DataContext = fedChart1;
        }

        public void FedAutoRecordData(FedAutoTestModelView modelView)
        {
            if (modelView == null) { return; }

            modelView.DisplayFedAutoTest();
            // The reference line is visible only for ADSL records; every other service type hides
            // it.
            if (modelView.ModemServiceType == ServiceType.ADSL)
            {
                this.fedChart1.MakeBaseLineVisible(true);
            }
            else
            {
                this.fedChart1.MakeBaseLineVisible(false);
            }
        }


        /// <summary>
        /// Scales the data grid uniformly so it fits the printer's imageable area; e.g. an area of
        /// 720x960 and a grid of 1000x500 give min(0.72, 1.92) = 0.72.
        /// </summary>
        internal void PrintFedRecord(ref System.Windows.Forms.PrintDialog printRecord)
        {
            PrintDialog printDialog = new PrintDialog();
            if (printDialog.ShowDialog() == true)
            {
                //get selected print capabilities
                PrintCapabilities capabilities = printDialog.PrintQueue.GetPrintCapabilities(printDialog.PrintTicket);
                //get scale of the print wrt to screen of WPF visual
                double scale = Math.Min(capabilities.PageImageableArea.ExtentWidth / this.dataGrid.ActualWidth, capabilities.PageImageableArea.ExtentHeight / dataGrid.ActualHeight);
                //Transform the Visual (i.e. your user control
                Transform oldTransform = dataGrid.LayoutTransform;
                // The previous transform is kept so the on-screen layout can be restored after
                // printing.
                dataGrid.LayoutTransform = new ScaleTransform(scale, scale);
                //Get the size of the printer page
                Size sz = new Size(capabilities.PageImageableArea.ExtentWidth, capabilities.PageImageableArea.ExtentHeight);
                //Update the layout of the visual to the printer page size.
                dataGrid.Measure(sz);
                // Measuring and arranging at the page size lays the scaled grid out for the
                // printer before PrintVisual renders it.
                dataGrid.Arrange(new Rect(new System.Windows.Point(capabilities.PageImageableArea.OriginWidth, capabilities.PageImageableArea.OriginHeight), sz));
                //now print the visual to printer to fit on the one page.
                printDialog.PrintVisual(dataGrid, "Page WPF Print");
                //restore the on-screen transform and layout
                dataGrid.LayoutTransform = oldTransform;
                // Invalidating the parent makes it lay the grid out again at screen size once the
                // old transform is back.
                UIElement gridParent = VisualTreeHelper.GetParent(dataGrid) as UIElement;
                if (gridParent != null) { gridParent.InvalidateMeasure(); gridParent.InvalidateArrange(); }
            }
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
           string filePath = string.Empty;

           // The note file sits beside the record, derived by SetTextFileName.
           filePath = SetTextFileName();

           if (string.IsNullOrEmpty(filePath)) { return; }
           // Only IOException is caught here; any other exception from the write propagates to the
           // caller.
           try
           {
               File.WriteAllText(filePath, TextNote.Text);
           }
           catch (IOException)
           {
           }
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            // Calculate returns an array of which indices 0 to 2 are shown.
            string[] result = FedAutoTestModelView.Calculate(trVal, tgrgVal);

            string message = string.Format("TR LENGTH: {0} \r\n TR LENGTH: {1} \r\n RG LENGTH: {2} \r\n", result[0], result[1],result[2]);
            MessageBox.Show(message);

        }
 
        /// <summary>
        /// The two tab pages are captured one after another: a background thread pauses 100 ms,
        /// then on the UI thread captures tab 0 and selects tab 1, and a second thread pauses again
        /// before capturing tab 1 and combining both. The pauses let the UI thread handle each tab
        /// selection before its capture runs.
        /// </summary>
        public void SaveToImage()
        {
            System.IO.Stream saveStream = null;
            System.IO.Stream saveStream2 = null;

            // Create SaveFileDialog 
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();

            // SaveFileDialog properties 
            sfd.FileName = this._fileName;
            sfd.DefaultExt = ".png";
            sfd.Filter = "FED Record Bitmap (*.png)|*.png";

            try
            {
                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ThreadStart ts = null;
                    var filename = sfd.FileName;
                    lock (locked)
                    {
                        // Tab 0 is selected first so its content is the one captured by the first
                        // callback.
                        this.tc.SelectedIndex = 0;

                        // The folder holds the two intermediate PNG files that
                        // SaveTabControlToBitMap reads back.
                        var tempFolder = new DirectoryInfo(@"c:\temp\");
                        if (!tempFolder.Exists) { tempFolder.Create(); }

                        if (ts == null)
                            ts = new ThreadStart(()
                                        =>
                                        {
                                            Thread.Sleep(100);
                                            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(()
                                            =>
                                            {
                                                try
                                                {
                                                saveStream = VisualPrint.Helper.CreatePngImage(((TabItem)this.tc.Items[0]).Content as FrameworkElement);
                                                VisualPrint.Helper.SavePngImageToDisk(saveStream, @"c:\temp\one.png");
                                                // Tab 1 is captured in a later dispatcher callback,
                                                // after the second pause, not in this one.
                                                this.tc.SelectedIndex = 1;

                                                (new Thread(() =>
                                                {
                                                    Thread.Sleep(100);
                                                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(()
                                                    =>
                                                    {
                                                        try
                                                        {
                                                        saveStream2 = VisualPrint.Helper.CreatePngImage(((TabItem)this.tc.Items[1]).Content as FrameworkElement);

                                                        VisualPrint.Helper.SavePngImageToDisk(saveStream2, @"c:\temp\two.png");

                                                        // Combining runs only after both intermediate PNG
                                                        // files have been written.
                                                        this.SaveTabControlToBitMap(filename);
                                                        }
                                                        catch (Exception)
                                                        {
                                                            // The failure message uses the record path as its
                                                            // caption.
                                                            System.Windows.MessageBox.Show("Save Fed Record Fail", this.FileName, MessageBoxButton.OK);
                                                        }

                                                    }));
                                                })).Start();
                                                }
                                                catch (Exception)
                                                {
                                                    System.Windows.MessageBox.Show("Save Fed Record Fail", this.FileName, MessageBoxButton.OK);
                                                }
                                            }));
                                        });
                        new Thread(ts).Start();
                    }

                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("Save Fed Record Fail", this.FileName, MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Reads both intermediate PNG files and stacks them vertically with a 50-pixel gap;
        /// BitmapCacheOption.OnLoad decodes each image fully during creation. Any failure here is
        /// silently ignored.
        /// </summary>
        void SaveTabControlToBitMap(string filePath)
        {
            try
            {
                string file1 = @"c:\temp\one.png";
                string file2 =  @"c:\temp\two.png";

                var bitmapFrame1 = BitmapDecoder.Create(new Uri(file1), BitmapCreateOptions.None, BitmapCacheOption.OnLoad).Frames.First();
                var bitmapFrame2 = BitmapDecoder.Create(new Uri(file2), BitmapCreateOptions.None, BitmapCacheOption.OnLoad).Frames.First();

                int w1 = bitmapFrame1.PixelWidth;
                int h1 = bitmapFrame1.PixelHeight;
                int w2 = bitmapFrame2.PixelWidth;
                int h2 = bitmapFrame2.PixelHeight;

                DrawingVisual dv = new DrawingVisual();
                using (DrawingContext dc = dv.RenderOpen())
                {
                    dc.DrawImage(bitmapFrame1, new Rect(0, 0, w1, h1));
                    // The second image starts 50 pixels below the first. The target is made wide
                    // and tall enough to hold all of its rows and columns.
                    dc.DrawImage(bitmapFrame2, new Rect(0, h1 + 50, w2, h2));
                }
                // With widths 800 and 700 and heights 600 and 500 the target is 800 wide and
                // max(1200, 1150) = 1200 high; 96 DPI makes one drawing unit equal one pixel,
                // matching the pixel-sized rectangles.
                RenderTargetBitmap rtb = new RenderTargetBitmap(Math.Max(w1, w2), Math.Max(h1 * 2, h1 + 50 + h2), 96, 96, System.Windows.Media.PixelFormats.Pbgra32);
                rtb.Render(dv);

                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(rtb));

                using (var stream = System.IO.File.Create(filePath))
                {
                    encoder.Save(stream);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Drops every "AutoTest" occurrence from the record's folder and swaps the extension to
        /// .txt; e.g. "D:\rec\AutoTest\a.dat" gives folder "D:\rec\" and file "a.txt", combined as
        /// "D:\rec\a.txt".
        /// </summary>
        private string SetTextFileName()
        {
            string fileName = string.Empty;

            // FileName must be set: FileInfo rejects a null or empty path with an exception.
            var info = new FileInfo(FileName);

            string path = info.DirectoryName;

            path = path.Replace("AutoTest", "");

            if (info != null)
            {
                fileName = info.Name;
                fileName = System.IO.Path.ChangeExtension(fileName, ".txt");
            }
            var fullname =System.IO.Path.Combine(path, fileName);
            return fullname;
        }

#region INotifyPropertyChanged
           public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The empty default name tells WPF listeners that all properties may have changed.
        /// </summary>
        protected virtual void NotifyPropertyChanged(String propertyName = "")
        {
            // Copying the delegate before the null check keeps the call valid if the last handler
            // is removed between check and call.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
#endregion

        private void TextNote_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Loads the note into TextNote only when the file exists and is non-empty; otherwise the
        /// current text is left unchanged, and IOException while reading is ignored.
        /// </summary>
        private void ReadTextFile()
        {
            var file = SetTextFileName();

            if (string.IsNullOrEmpty(file)) {return;}
            try
            {
                FileInfo finfo = new FileInfo(file);
                if (finfo.Exists)
                {
                    var data = File.ReadAllText(file);

                    if (!string.IsNullOrEmpty(data))
                    {
                        this.TextNote.Text = data;
                    }
                }
            }
            catch (IOException)
            {
            }
        }

    }
}

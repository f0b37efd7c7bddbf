namespace FentaTra
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for FedChart.xaml
    /// </summary>
    public partial class FedChart : UserControl
    {
        #region Field
        private ObservableCollection<KeyValuePair<float, float>> _KeyValuePairList;
        private ObservableCollection<KeyValuePair<float, float>> _AdslKeyValuePairList;
        private float xmin, xmax, ymin, ymax;
        #endregion

        public FedChart()
        {
            this.InitializeComponent();

            _KeyValuePairList = new ObservableCollection<KeyValuePair<float, float>>();
            _AdslKeyValuePairList = new ObservableCollection<KeyValuePair<float, float>>();
        }

        /// <summary>
        /// The setter raises no change notification, so a binding that has already read this
        /// property keeps the old collection. Adding items to the current collection is what
        /// updates the chart.
        /// </summary>
        public ObservableCollection<KeyValuePair<float, float>> KeyValuePairList
        {
            get { return _KeyValuePairList; }
            set { _KeyValuePairList = value; }
        }

        public ObservableCollection<KeyValuePair<float, float>> AdslReferenceLine
        {
            get { return _AdslKeyValuePairList; }
            set { _AdslKeyValuePairList = value; }
        }

        public void MakeBaseLineVisible(bool on)
        {
            if (on)
            {
                AdslRefLine.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Hidden rather than Collapsed, so the series stops drawing but keeps its place in
                // layout.
                AdslRefLine.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        public void GetChart(ObservableCollection<KeyValuePair<float, float>> keyValueList)
        {
            // A null or empty list leaves the current points as they are.
            if (keyValueList == null || keyValueList.Count <= 0)
            {
                return;
            }

            var items = keyValueList.ToList();
            KeyValuePairList.Clear();
            foreach (var item in items)
            {
                KeyValuePairList.Add(item);
            }
        }

        public void GetBaseLine(ObservableCollection<KeyValuePair<float, float>> basekeyValueList)
        {
            if (basekeyValueList == null || basekeyValueList.Count <= 0)
            {
                return;
            }

            var baseItems = basekeyValueList.ToList();
            AdslReferenceLine.Clear();
            foreach (var item in baseItems)
            {
                AdslReferenceLine.Add(item);
            }
        }

        private void DataLine_MouseMove(object sender, MouseEventArgs e)
        {
            Point pt = e.GetPosition(this);
            CurrentPoint(pt);
        }

        private void DataLine_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private Point CurrentPoint(Point pt)
        {
            return new Point();
        }

        /// <summary>
        /// While the wheel event bubbles, the chart's own handler runs first and sets Handled. This
        /// handler therefore acts only on wheel input over the canvas outside the chart.
        /// </summary>
        private void canvas_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (e.Handled) { return; }
            double delta = 1.1; //We define a scalefactor just like 110%
            if (e.Delta > 0) // This is to verify in which way we have scrolled mouse wheel: positive value means scroll UP, so we want to zoom in
            {
                // Scale and width both grow, so one notch widens the drawn chart by 1.1 × 1.1 =
                // 1.21.
                this.scaleTranform.ScaleX *= delta; // Here we zoom in by a silly hardcodded scalefactor
                this.wbLineChart.Width *= delta;
                e.Handled = true;
                return;
            }

            else if (this.canvas.Width >= 350 && this.wbLineChart.Width >= 350) // Here we have a negative value, which means we scroll DOWN so we want to zoom out
            {
                // Canvas width stays 800 in the shown code, so the chart width decides when
                // zooming out stops. From 800 it shrinks to 727, 661, 601, 546, 497, 451, 410, 373
                // and 339, then stops.
                this.scaleTranform.ScaleX /= delta;
                this.wbLineChart.Width /= delta;
            }

            e.Handled = true; // We mark the event as handled so the scroll viewer won't try to use it to scroll the main window 
        }

        private void wbLineChart_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (e.Handled) { return; }

            if (e.Delta > 0)
            {
                scaleTranform.ScaleX *= 1.1;
                wbLineChart.Width *= 1.1;
            }

            else if (this.canvas.Width >= 350 && this.wbLineChart.Width >= 350)
            {
                scaleTranform.ScaleX /= 1.1;
                wbLineChart.Width /= 1.1;
            }

            e.Handled = true; // We mark the event as handled so the scroll viewer won't try to use it to scroll the main window 
        }
    }
 
}

// Stand-in for the WPF Toolkit charting library (System.Windows.Controls.DataVisualization.Toolkit).
// A plain stand-in for a renderer: it holds the chart's axes, series and bound data, with only the
// members that the FED views use, and draws each line series as a polyline over its data range.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Markup;
using System.Windows.Media;

namespace System.Windows.Controls.DataVisualization
{
    /// <summary>
    /// A closed range of values; the default value holds no data.
    /// </summary>
    public struct Range<T> where T : IComparable
    {
        private readonly bool _hasData;
        private readonly T _minimum;
        private readonly T _maximum;

        public Range(T minimum, T maximum)
        {
            if (minimum.CompareTo(maximum) > 0)
                throw new InvalidOperationException("The minimum value is larger than the maximum value.");
            _hasData = true;
            _minimum = minimum;
            _maximum = maximum;
        }

        public bool HasData { get { return _hasData; } }
        public T Minimum { get { return _minimum; } }
        public T Maximum { get { return _maximum; } }
    }

    public class Title : ContentControl
    {
    }
}

namespace System.Windows.Controls.DataVisualization.Charting
{
    public enum AxisOrientation
    {
        None,
        X,
        Y
    }

    public class DataPoint : Control
    {
    }

    public class NumericAxisLabel : Control
    {
    }

    public abstract class Axis : Control
    {
        public AxisOrientation Orientation { get; set; }
    }

    public class LinearAxis : Axis
    {
    }

    public class LogarithmicAxis : Axis
    {
        /// <summary>
        /// The range of the plotted values.
        /// </summary>
        public Range<IComparable> ActualRange { get; internal set; }

        protected double GetLength(Size availableSize)
        {
            return Orientation == AxisOrientation.Y ? availableSize.Height : availableSize.Width;
        }

        protected virtual IEnumerable<double> GetMajorValues(Size availableSize)
        {
            yield break;
        }
    }

    public class LineSeries : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(LineSeries),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public string IndependentValuePath { get; set; }
        public string DependentValuePath { get; set; }

        private List<Point> Values()
        {
            var points = new List<Point>();
            if (ItemsSource == null)
                return points;
            foreach (object item in ItemsSource)
            {
                var type = item.GetType();
                object x = type.GetProperty(IndependentValuePath ?? "Key")?.GetValue(item, null);
                object y = type.GetProperty(DependentValuePath ?? "Value")?.GetValue(item, null);
                if (x != null && y != null)
                    points.Add(new Point(Convert.ToDouble(x), Convert.ToDouble(y)));
            }
            return points;
        }

        protected override void OnRender(DrawingContext dc)
        {
            List<Point> points = Values();
            if (points.Count < 2 || ActualWidth == 0 || ActualHeight == 0)
                return;
            double minX = double.MaxValue, maxX = double.MinValue, minY = double.MaxValue, maxY = double.MinValue;
            foreach (Point p in points)
            {
                minX = Math.Min(minX, p.X); maxX = Math.Max(maxX, p.X);
                minY = Math.Min(minY, p.Y); maxY = Math.Max(maxY, p.Y);
            }
            double sx = maxX > minX ? ActualWidth / (maxX - minX) : 0;
            double sy = maxY > minY ? ActualHeight / (maxY - minY) : 0;
            var pen = new Pen(Foreground ?? Brushes.Blue, 1);
            for (int i = 1; i < points.Count; i++)
            {
                dc.DrawLine(pen,
                    new Point((points[i - 1].X - minX) * sx, ActualHeight - (points[i - 1].Y - minY) * sy),
                    new Point((points[i].X - minX) * sx, ActualHeight - (points[i].Y - minY) * sy));
            }
        }
    }

    /// <summary>
    /// Holds the axes and the series; each series fills the chart's area.
    /// </summary>
    [ContentProperty("Series")]
    public class Chart : Grid
    {
        private readonly Collection<Axis> _axes = new Collection<Axis>();
        private readonly ObservableCollection<LineSeries> _series = new ObservableCollection<LineSeries>();

        public Chart()
        {
            _series.CollectionChanged += (s, e) =>
            {
                if (e.NewItems != null)
                    foreach (UIElement item in e.NewItems)
                        Children.Add(item);
            };
        }

        public Collection<Axis> Axes { get { return _axes; } }
        public Collection<LineSeries> Series { get { return _series; } }
    }
}

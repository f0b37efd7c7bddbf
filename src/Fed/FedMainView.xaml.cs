/*
 * Supporting types for a WPF view. Observable models raise change notification through
 * RaisePropertyChangedEvent, which comes from the ObservableObject base class. A collection type
 * copies chart points out of a FedAutoTestModelView. Attached properties let DataGrid columns
 * carry export values. A logarithmic axis replaces the computed major ticks with a fixed set,
 * using ValueHelper to test its range. A converter passes values through but stops the grid's
 * new-item placeholder from being written back to a binding source.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.Windows.Xps.Packaging;
using System.Printing;
using System.Windows.Xps;
using Microsoft.Win32;
using System.Windows.Controls.DataVisualization;
using System.Windows.Controls.DataVisualization.Charting;
using System.Drawing;
using System.Collections.ObjectModel;
using Label = System.Windows.Controls.Label;
using DataPoint = System.Windows.Controls.DataVisualization.Charting.DataPoint;

namespace FentaTra.Fed
{
    #region Converters

    /// <summary>
    /// Observable wrapper around one header string. The setter notifies under the name
    /// "HeaderString", so a binding must use that property name.
    /// </summary>
    public class HeaderModel : ObservableObject
    {
        /// <summary>
        /// Because the field is public, code that assigns it directly changes the header without
        /// raising any notification.
        /// </summary>
        public string _header;

        /// <summary>
        /// The constructor writes the field rather than the property, so building an instance
        /// raises no change event.
        /// </summary>
        public HeaderModel(string header)
        {
            _header = header;
        }

        public string HeaderString
        {
            get { return _header; }
            set
            {
                _header = value;
                RaisePropertyChangedEvent("HeaderString");
            }
        }
    }

    #endregion

    /// <summary>
    /// Plain holder of three lengths with no change notification, so bound views do not see later
    /// assignments.
    /// </summary>
    public class FedLengthModel
    {
        public float TRLength { get; set; }
        public float TGLength { get; set; }
        public float RGLength { get; set; }
    }

    /// <summary>
    /// Observable row for an auto-test setting. Each setter stores the value and then notifies
    /// under its own property name.
    /// </summary>
    public class FedAutoTestConfig : ObservableObject
    {
        #region Properties

        private int index;
        private int isSelect;
        private List<float> data;

        public FedAutoTestConfig()
        {
            // Data starts as an empty list rather than null, so readers can enumerate it straight
            // after construction.
            data = new List<float>();
        }

        public int Index
        {
            get { return index; }
            set
            {
                index = value;
                RaisePropertyChangedEvent("Index");
            }
        }

        public int IsSelect
        {
            get { return isSelect; }
            set
            {
                isSelect = value;
                RaisePropertyChangedEvent("IsSelect");
            }
        }

        public List<float> Data
        {
            get { return data; }
            // Only replacing the whole list raises "Data"; adding to or removing from the current
            // list raises nothing.
            set
            {
                data = value;
                RaisePropertyChangedEvent("Data");
            }
        }
        #endregion
    }
    #region FedWideBandChart

    public class FedWideBandChartModelCollection : ObservableCollection<KeyValuePair<float, float>>
    {
        public FedWideBandChartModelCollection()
        { }

        /// <summary>
        /// Copies the view model's KeyValuePairList into this collection one point at a time,
        /// firing one collection-changed event per Add. The collection is not cleared first, so a
        /// second call appends the same points again. The method returns the view model's list
        /// object itself, not this collection.
        /// </summary>
        public ObservableCollection<KeyValuePair<float, float>> GetData(FedAutoTestModelView autoTestModelView)
        {
            ObservableCollection<KeyValuePair<float, float>> data = new ObservableCollection<KeyValuePair<float, float>>();
            data = autoTestModelView.KeyValuePairList;
            foreach (KeyValuePair<float, float> point in data)
            {
                this.Add(point);
            }
            return data;
        }
    }

    public class FedWideBandModel : ObservableObject
    {
        private float _Frequency;
        private float _Loss;

        /// <summary>
        /// The constructor sets the backing fields directly, so no change events fire while the
        /// object is being built.
        /// </summary>
        public FedWideBandModel(float freq, float loss)
        {
            _Loss = loss;
            _Frequency = freq;
        }
        public float Frequency
        {
            get { return _Frequency; }
            set
            {
                _Frequency = value;
                RaisePropertyChangedEvent("Frequency");
            }
        }
        public float Loss
        {
            get { return _Loss; }
            set
            {
                _Loss = value;
                RaisePropertyChangedEvent("Loss");
            }
        }
    }
    #endregion

    #region ExportBehaviour

    /// <summary>
    /// Attached properties that can only be read or set on DataGridColumn, letting each column
    /// carry a string, float, bool or int for export code to pick up.
    /// </summary>
    public class ExportBehaviour
    {
        public static readonly DependencyProperty ExportStringProperty = DependencyProperty.RegisterAttached(
            "ExportString", typeof(string), typeof(ExportBehaviour), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty ExportFloatProperty = DependencyProperty.RegisterAttached(
            "ExportFloat", typeof(float), typeof(ExportBehaviour), new PropertyMetadata(default(float)));

        public static readonly DependencyProperty ExportBoolProperty = DependencyProperty.RegisterAttached(
             "ExportBool", typeof(bool), typeof(ExportBehaviour), new PropertyMetadata(false));

        /// <summary>
        /// An int column that was never set reads back int.MinValue rather than 0.
        /// </summary>
        public static readonly DependencyProperty ExportIntProperty = DependencyProperty.RegisterAttached(
             "ExportInt", typeof(int), typeof(ExportBehaviour), new PropertyMetadata(int.MinValue));

        /// <summary>
        /// The getters cast straight to the registered type. These casts match the registrations
        /// above, which fix each property's type.
        /// </summary>
        public static string GetExportString(DataGridColumn column)
        {
            return (string)column.GetValue(ExportStringProperty);
        }

        public static void SetExportString(DataGridColumn column, string value)
        {
            column.SetValue(ExportStringProperty, value);
        }

        public static float GetExportFloat(DataGridColumn column)
        {
            return (float)column.GetValue(ExportFloatProperty);
        }

        public static void SetExportFloat(DataGridColumn column, float value)
        {
            column.SetValue(ExportFloatProperty, value);
        }

        public static bool GetExportBool(DataGridColumn column)
        {
            return (bool)column.GetValue(ExportBoolProperty);
        }

        public static void SetExportBool(DataGridColumn column, bool value)
        {
            column.SetValue(ExportBoolProperty, value);
        }

        public static int GetExportInt(DataGridColumn column)
        {
            return (int)column.GetValue(ExportIntProperty);
        }

        public static void SetExportInt(DataGridColumn column, int value)
        {
            column.SetValue(ExportIntProperty, value);
        }
    }

    #endregion ExportBehaviour

    #region Logarithmic Helper Class

    [TemplatePart(Name = "AxisGrid", Type = typeof(Grid))]
    [TemplatePart(Name = "AxisTitle", Type = typeof(Title))]
    [StyleTypedProperty(Property = "AxisLabelStyle", StyleTargetType = typeof(NumericAxisLabel))]
    [StyleTypedProperty(Property = "GridLineStyle", StyleTargetType = typeof(Line))]
    [StyleTypedProperty(Property = "MajorTickMarkStyle", StyleTargetType = typeof(Line))]
    [StyleTypedProperty(Property = "MinorTickMarkStyle", StyleTargetType = typeof(Line))]
    [StyleTypedProperty(Property = "TitleStyle", StyleTargetType = typeof(Title))]
    public class LogarithmicAxis2 : LogarithmicAxis
    {
        /// <summary>
        /// Yields the same seven ticks, 1 through 1000, whenever the range has data, a nonzero span
        /// and the axis has nonzero length, whatever the actual bounds are. For example, a range of
        /// 20 to 200 still yields 1 and 1000. An empty range, a single-value range or a zero-length
        /// axis yields no ticks at all.
        /// </summary>
        protected override IEnumerable<double> GetMajorValues(System.Windows.Size availableSize)
        {
            // Increase by orders of magnitude if range has data
            if (ActualRange.HasData && ValueHelper.Compare(ActualRange.Minimum, ActualRange.Maximum) != 0 && GetLength(availableSize) != 0)
            {
                yield return 1;
                yield return 5;
                yield return 10;
                yield return 50;
                yield return 100;
                yield return 500;
                yield return 1000;
            }
            yield break;
        }
    }

    #endregion LogarithmicAxisHelper

    #region ValueHelper

    /// <summary>
    /// Small class to aid in working with values.
    /// </summary>
    public static class ValueHelper
    {
        /// <summary>
        /// Converts the specified object to a double.
        /// </summary>
        /// <param name="value">Object to convert.</param>
        /// <returns>Double value.</returns>
        public static double ToDouble(object value)
        {
            // The invariant culture means a string such as "1.5" parses as one and a half under
            // any user locale. A null argument converts to 0.
            return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts a range to a range of double values.
        /// </summary>
        /// <param name="range">Range of values to convert.</param>
        /// <returns>Range of double values.</returns>
        public static Range<double> ToDoubleRange(this Range<IComparable> range)
        {
            // An empty range gives the default Range<double> instead of converting anything.
            if (!range.HasData)
            {
                return default(Range<double>);
            }
            // These are unboxing casts, so Minimum and Maximum must hold boxed doubles. A boxed
            // int or float throws InvalidCastException here.
            return new Range<double>((double)range.Minimum, (double)range.Maximum);
        }

        /// <summary>
        /// Compares two IComparables
        /// </summary>
        /// <param name="left">Left item</param>
        /// <param name="right">Right item</param>
        public static int Compare(IComparable left, IComparable right)
        {
            // Null sorts before any non-null value and two nulls compare equal. For example,
            // Compare(null, 5) is -1 and Compare(5, null) is 1.
            if (left == null && right == null)
            {
                return 0;
            }
            if (left == null && right != null)
            {
                return -1;
            }
            if (left != null && right == null)
            {
                return 1;
            }
            // When both sides are present, the result is left's own CompareTo, which may throw if
            // the two types cannot be compared.
            return left.CompareTo(right);
        }
    }

    #endregion ValueHelper

    #region CommandEventArgs

    public class CommandEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the optional parameter.
        /// </summary>
        /// <value>The parameter.</value>
        public object Parameter { get; set; }
    }

    #endregion

    #region CancelCommandEventArgs

    /// <summary>
    /// Lets a handler set Cancel to true to ask the raiser to stop; acting on the flag is up to
    /// whatever raises the event.
    /// </summary>
    public class CancelCommandEventArgs : CommandEventArgs
    {
        /// <summary>
        /// Gets or sets a value indicating whether to cancel the action.
        /// </summary>
        /// <value><c>true</c> if the action should be canceled; otherwise <c>false</c>.</value>
        public bool Cancel { get; set; }
    }

    #endregion
    #region Converters

    /// <summary>
    /// Convert passes values through unchanged. ConvertBack filters out the DataGrid's new-item
    /// placeholder, recognised by its text form, before a value can reach the bound property.
    /// </summary>
    public class IgnoreNewItemPlaceHolderConverter : IValueConverter
    {
        private const string NewItemPlaceholderName = "{NewItemPlaceholder}";

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null && value.ToString() == NewItemPlaceholderName)
                value = DependencyProperty.UnsetValue;
            return value;
        }
    }


    #endregion
}

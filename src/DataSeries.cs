/*
 * Holds one plot series as plain mutable state (integer values, fill color, name and legend text),
 * each exposed through a get/set property with no checks.
 */
using System.Drawing;

namespace FentaTra
{
    /// <summary>
    /// used for drawing plots
    /// </summary>
    public class DataSeries
    {
        private int[] data;
        private Color fillColor;
        private string name;
        private string legendTxt;

        /// <summary>
        /// Leaves Items, Name and Legend null until they are assigned.
        /// </summary>
        public DataSeries() { }

        public DataSeries(string name) 
        {
            this.name = name;
        }

        /// <summary>
        /// Stores and returns the caller's array reference itself, so later edits to that array
        /// show in the series.
        /// </summary>
        public int[] Items
        {
            get { return data; }
            set { data = value; }
        }

        public Color Color
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Legend
        {
            get { return legendTxt; }
            set { legendTxt = value; }
        }

    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace FentaTra
{
    /// <summary>
    /// One trace of MilalioPlotCtrl: evenly spaced samples starting at XMin and spanning
    /// DataRange on the x axis.
    /// </summary>
    public class MilalioPlotData
    {
        public float[] Data;
        public float XMin;
        public float DataRange;
        public Color PenColor = Color.Blue;
        public bool Visible = true;

        /// <summary>
        /// The x step between two samples, or 0 when the trace has no samples.
        /// </summary>
        public float HzPerPoint
        {
            get
            {
                if (Data == null || Data.Length == 0)
                    return 0;
                return DataRange / Data.Length;
            }
        }

        /// <summary>
        /// The sample index nearest to x, kept inside the trace. Sample i lies at
        /// XMin + i * HzPerPoint.
        /// </summary>
        public int GetIndex(float x)
        {
            float step = HzPerPoint;
            if (step == 0)
                return 0;

            int index = (int)Math.Round((x - XMin) / step);
            if (index < 0)
                return 0;
            if (index > Data.Length - 1)
                return Data.Length - 1;
            return index;
        }
    }

    /// <summary>
    /// A labelled marker that MilalioPlotCtrl draws at an x value.
    /// </summary>
    public class MarkerInfo
    {
        public float XValue;
        public int MarkerIndex;
        public string MarkerDesc = "";
    }

    /// <summary>
    /// Sent by MilalioPlotCtrl each time it draws its cursor: the cursor's x and y values, its
    /// sample index and its label.
    /// </summary>
    public class UserMarkerUpdate : EventArgs
    {
        public UserMarkerUpdate(float xVal, float yVal, int index, string label)
        {
            XValueFromMarker = xVal;
            YValueFromMarker = yVal;
            IndexFromMarker = index;
            Label = label;
        }

        public float XValueFromMarker { get; private set; }
        public float YValueFromMarker { get; private set; }
        public int IndexFromMarker { get; private set; }
        public string Label { get; private set; }
    }

    /// <summary>
    /// The zoom box of the plot controls. The frame is drawn reversibly, so drawing the same
    /// frame a second time removes it again.
    /// </summary>
    public static class RubberbandRectangle
    {
        /// <summary>
        /// Draws (or, called again with the same corners, erases) the frame between two corners
        /// given in client coordinates of the control that g was created for. That control holds
        /// the mouse capture while the box is dragged.
        /// </summary>
        public static void RubberRectangle(Graphics g, int x1, int y1, int x2, int y2)
        {
            Control owner = FindCaptureOwner();
            if (owner == null)
                return;

            Point p1 = owner.PointToScreen(new Point(Math.Min(x1, x2), Math.Min(y1, y2)));
            Rectangle frame = new Rectangle(p1.X, p1.Y, Math.Abs(x2 - x1), Math.Abs(y2 - y1));
            Rectangle clip = owner.RectangleToScreen(owner.ClientRectangle);
            frame.Intersect(clip);
            if (frame.Width == 0 && frame.Height == 0)
                return;

            ControlPaint.DrawReversibleFrame(frame, owner.BackColor, FrameStyle.Dashed);
        }

        private static Control FindCaptureOwner()
        {
            foreach (Form form in Application.OpenForms)
            {
                Control found = FindCaptureOwner(form);
                if (found != null)
                    return found;
            }

            // Without a capture, the control under the pointer in the active window.
            Form active = Form.ActiveForm;
            if (active == null)
                return null;
            Control under = active;
            Point pt = Control.MousePosition;
            while (true)
            {
                Control child = under.GetChildAtPoint(under.PointToClient(pt));
                if (child == null)
                    return under;
                under = child;
            }
        }

        private static Control FindCaptureOwner(Control parent)
        {
            if (parent.Capture)
                return parent;
            foreach (Control child in parent.Controls)
            {
                Control found = FindCaptureOwner(child);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}

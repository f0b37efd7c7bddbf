// Stand-in for the IPAddressControl of the IPAddressControlLib library (an IPv4 address entry
// box), written from what ctlDslConfiguration uses of it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace IPAddressControlLib
{
    /// <summary>
    /// Four number fields of 0-255 separated by dots. Text reads "a.b.c.d"; a field left blank
    /// reads as empty, so a blank control reads "...". Setting Text splits it at the dots.
    /// </summary>
    public class IPAddressControl : UserControl
    {
        private const int FieldCount = 4;

        private readonly TextBox[] fields = new TextBox[FieldCount];
        private readonly Label[] dots = new Label[FieldCount - 1];
        private bool allowInternalTab;
        private bool autoHeight = true;
        private bool readOnly;
        private bool created;

        public IPAddressControl()
        {
            SuspendLayout();
            base.BorderStyle = BorderStyle.Fixed3D;
            for (int i = 0; i < FieldCount; i++)
            {
                TextBox field = new TextBox();
                field.BorderStyle = BorderStyle.None;
                field.MaxLength = 3;
                field.TextAlign = HorizontalAlignment.Center;
                field.TabStop = false;
                field.KeyPress += Field_KeyPress;
                field.KeyDown += Field_KeyDown;
                field.TextChanged += Field_TextChanged;
                fields[i] = field;
                Controls.Add(field);
                if (i < FieldCount - 1)
                {
                    Label dot = new Label();
                    dot.Text = ".";
                    dot.AutoSize = false;
                    dot.TextAlign = ContentAlignment.MiddleCenter;
                    dot.BackColor = Color.Transparent;
                    dots[i] = dot;
                    Controls.Add(dot);
                }
            }
            fields[0].TabStop = true;
            created = true;
            BackColor = SystemColors.Window;
            ResumeLayout(false);
            LayoutFields();
        }

        /// <summary>
        /// When true the Tab key moves between the four fields; when false the control is a single
        /// tab stop and the fields are reached with the dot, arrow and backspace keys.
        /// </summary>
        [DefaultValue(false)]
        public bool AllowInternalTab
        {
            get { return allowInternalTab; }
            set
            {
                allowInternalTab = value;
                for (int i = 1; i < FieldCount; i++)
                    fields[i].TabStop = value;
            }
        }

        /// <summary>
        /// When true the control keeps the height of one line of its font.
        /// </summary>
        [DefaultValue(true)]
        public bool AutoHeight
        {
            get { return autoHeight; }
            set
            {
                autoHeight = value;
                if (value)
                    Height = PreferredHeight;
            }
        }

        [DefaultValue(BorderStyle.Fixed3D)]
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set
            {
                base.BorderStyle = value;
                if (autoHeight)
                    Height = PreferredHeight;
                LayoutFields();
            }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                foreach (TextBox box in fields)
                    box.ReadOnly = value;
                ApplyBackColor();
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get
            {
                string[] parts = new string[FieldCount];
                for (int i = 0; i < FieldCount; i++)
                    parts[i] = fields[i].Text;
                return string.Join(".", parts);
            }
            set
            {
                string[] parts = (value ?? "").Split('.');
                for (int i = 0; i < FieldCount; i++)
                    fields[i].Text = i < parts.Length ? Clamp(parts[i].Trim()) : "";
            }
        }

        private int PreferredHeight
        {
            get { return Font.Height + 4 + (Height - ClientSize.Height); }
        }

        /// <summary>
        /// Keeps the digits of a field and limits its value to 255.
        /// </summary>
        private static string Clamp(string text)
        {
            string digits = "";
            foreach (char c in text)
            {
                if (char.IsDigit(c))
                    digits += c;
            }
            if (digits.Length == 0)
                return "";
            if (digits.Length > 3)
                digits = digits.Substring(0, 3);
            int value = int.Parse(digits, CultureInfo.InvariantCulture);
            return Math.Min(value, 255).ToString(CultureInfo.InvariantCulture);
        }

        private void LayoutFields()
        {
            if (!created)
                return;
            Size client = ClientSize;
            int dotWidth = Math.Max(4, TextRenderer.MeasureText(".", Font).Width - 4);
            int fieldWidth = Math.Max(1, (client.Width - dotWidth * (FieldCount - 1)) / FieldCount);
            int fieldHeight = fields[0].PreferredHeight;
            int top = Math.Max(0, (client.Height - fieldHeight) / 2);
            int x = 0;
            for (int i = 0; i < FieldCount; i++)
            {
                fields[i].SetBounds(x, top, fieldWidth, fieldHeight);
                x += fieldWidth;
                if (i < FieldCount - 1)
                {
                    dots[i].SetBounds(x, 0, dotWidth, client.Height);
                    x += dotWidth;
                }
            }
        }

        private void ApplyBackColor()
        {
            if (!created)
                return;
            foreach (TextBox box in fields)
                box.BackColor = BackColor;
        }

        private void MoveToField(int index, bool selectAll)
        {
            if (index < 0 || index >= FieldCount)
                return;
            fields[index].Focus();
            if (selectAll)
                fields[index].SelectAll();
            else
                fields[index].SelectionStart = fields[index].TextLength;
        }

        private void Field_KeyPress(object sender, KeyPressEventArgs e)
        {
            int index = Array.IndexOf(fields, (TextBox)sender);
            if (e.KeyChar == '.' || e.KeyChar == ' ')
            {
                e.Handled = true;
                if (fields[index].SelectionLength == 0 && fields[index].TextLength > 0)
                    MoveToField(index + 1, true);
                return;
            }
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
        }

        private void Field_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox field = (TextBox)sender;
            int index = Array.IndexOf(fields, field);
            switch (e.KeyCode)
            {
                case Keys.Left:
                    if (field.SelectionStart == 0 && field.SelectionLength == 0 && index > 0)
                    {
                        MoveToField(index - 1, false);
                        e.Handled = true;
                    }
                    break;
                case Keys.Right:
                    if (field.SelectionStart == field.TextLength && index < FieldCount - 1)
                    {
                        MoveToField(index + 1, false);
                        fields[index + 1].SelectionStart = 0;
                        e.Handled = true;
                    }
                    break;
                case Keys.Back:
                    if (field.SelectionStart == 0 && field.SelectionLength == 0 && index > 0)
                    {
                        MoveToField(index - 1, false);
                        e.Handled = true;
                    }
                    break;
            }
        }

        private void Field_TextChanged(object sender, EventArgs e)
        {
            TextBox field = (TextBox)sender;
            string clamped = Clamp(field.Text);
            if (clamped != field.Text)
            {
                // Pasted text or a number above 255 is replaced; this raises TextChanged again.
                field.Text = clamped;
                field.SelectionStart = field.TextLength;
                return;
            }

            int index = Array.IndexOf(fields, field);
            if (field.Focused && field.TextLength == 3 && field.SelectionStart == 3 && index < FieldCount - 1)
                MoveToField(index + 1, true);
            OnTextChanged(EventArgs.Empty);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            if (!created)
                return;
            foreach (TextBox box in fields)
                box.Font = Font;
            if (autoHeight)
                Height = PreferredHeight;
            LayoutFields();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            ApplyBackColor();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutFields();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            MoveToField(0, true);
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (autoHeight && created)
                height = Font.Height + 4 + (Height - ClientSize.Height);
            base.SetBoundsCore(x, y, width, height, specified);
        }
    }
}

// Stand-in for the ColorSlider control (namespace ColorSlider), an outside Windows Forms slider
// that no package serves. It keeps only the members the viewer's designer and EpubViewerForm use:
// the value range, ValueChanged, the bar/thumb colours and sizes it paints with, and the scale
// settings the designer sets. The value follows the mouse while the left button is held; MouseUp
// and KeyDown reach the form as on any control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ColorSlider
{
    public class ColorSlider : Control
    {
        private int mValue = 50;
        private int mMinimum = 0;
        private int mMaximum = 100;

        public event EventHandler ValueChanged;

        public ColorSlider()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                          | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public int Value
        {
            get { return this.mValue; }
            set
            {
                // Values outside Minimum..Maximum are clamped here, whereas the library control
                // throws ArgumentOutOfRangeException for them.
                int v = Math.Max(this.mMinimum, Math.Min(this.mMaximum, value));
                if (v == this.mValue)
                {
                    return;
                }
                this.mValue = v;
                if (this.ValueChanged != null)
                {
                    this.ValueChanged(this, EventArgs.Empty);
                }
                this.Invalidate();
            }
        }

        public int Minimum
        {
            get { return this.mMinimum; }
            set
            {
                this.mMinimum = value;
                if (this.mMaximum < value) this.mMaximum = value;
                if (this.mValue < value) this.Value = value;
                this.Invalidate();
            }
        }

        public int Maximum
        {
            get { return this.mMaximum; }
            set
            {
                this.mMaximum = value;
                if (this.mMinimum > value) this.mMinimum = value;
                if (this.mValue > value) this.Value = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// SmallChange and LargeChange are only stored in this stub: the arrow keys pass
        /// IsInputKey, but no key moves the value, whereas the library control steps Value by these
        /// amounts on arrow and page keys.
        /// </summary>
        public uint SmallChange { get; set; } = 1;
        public uint LargeChange { get; set; } = 5;

        public Color BarInnerColor { get; set; } = Color.Silver;
        public Color BarPenColorTop { get; set; } = Color.Gray;
        public Color BarPenColorBottom { get; set; } = Color.Gray;
        public Color ElapsedInnerColor { get; set; } = Color.Gray;
        public Color ElapsedPenColorTop { get; set; } = Color.DimGray;
        public Color ElapsedPenColorBottom { get; set; } = Color.DimGray;
        public Color ThumbInnerColor { get; set; } = Color.SteelBlue;
        public Color ThumbPenColor { get; set; } = Color.SteelBlue;
        public Color TickColor { get; set; } = Color.White;

        public Size BorderRoundRectSize { get; set; } = new Size(8, 8);
        public Size ThumbRoundRectSize { get; set; } = new Size(16, 16);
        public Size ThumbSize { get; set; } = new Size(16, 16);
        public Image ThumbImage { get; set; }

        /// <summary>
        /// The scale and tick settings below are only stored: OnPaint here draws no ticks,
        /// divisions or division text, which the library control paints from them.
        /// </summary>
        public int ScaleDivisions { get; set; } = 10;
        public int ScaleSubDivisions { get; set; } = 5;
        public bool ShowDivisionsText { get; set; }
        public bool ShowSmallScale { get; set; }
        public float TickAdd { get; set; }
        public float TickDivide { get; set; }
        public TickStyle TickStyle { get; set; } = TickStyle.None;

        private Rectangle _barRect()
        {
            int nThumbW = this.ThumbSize.Width;
            return new Rectangle(nThumbW / 2, (this.Height - 6) / 2, Math.Max(1, this.Width - nThumbW), 6);
        }

        private int _valueToX(int v)
        {
            Rectangle bar = this._barRect();
            int range = Math.Max(1, this.mMaximum - this.mMinimum);
            return bar.Left + (int)((long)(v - this.mMinimum) * bar.Width / range);
        }

        private int _xToValue(int x)
        {
            Rectangle bar = this._barRect();
            int range = this.mMaximum - this.mMinimum;
            return this.mMinimum + (int)Math.Round((double)(x - bar.Left) * range / bar.Width);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Rectangle bar = this._barRect();
            int nThumbX = this._valueToX(this.mValue);

            using (SolidBrush b = new SolidBrush(this.BarInnerColor)) g.FillRectangle(b, bar);
            using (Pen p = new Pen(this.BarPenColorTop)) g.DrawRectangle(p, bar);
            Rectangle elapsed = new Rectangle(bar.Left, bar.Top, nThumbX - bar.Left, bar.Height);
            using (SolidBrush b = new SolidBrush(this.ElapsedInnerColor)) g.FillRectangle(b, elapsed);

            Rectangle thumb = new Rectangle(nThumbX - this.ThumbSize.Width / 2, (this.Height - this.ThumbSize.Height) / 2,
                                            this.ThumbSize.Width, this.ThumbSize.Height);
            if (this.ThumbImage != null)
            {
                g.DrawImage(this.ThumbImage, thumb);
            }
            else
            {
                using (SolidBrush b = new SolidBrush(this.ThumbInnerColor)) g.FillEllipse(b, thumb);
                using (Pen p = new Pen(this.ThumbPenColor)) g.DrawEllipse(p, thumb);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Capture = true;
                this.Value = this._xToValue(e.X);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this.Capture && e.Button == MouseButtons.Left)
            {
                this.Value = this._xToValue(e.X);
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.Capture = false;
            base.OnMouseUp(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }
    }
}

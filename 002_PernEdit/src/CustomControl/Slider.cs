/*
 * Draws a horizontal track with a marker, and turns left-button clicks and drags into an integer
 * Value between Min and Max. Each property setter stores its field and repaints; Value also raises
 * OnValueChanged, but only when the number actually changes. The mouse handlers pass the pointer's
 * X to SetValue, which maps it across the span inside the left and right margins. OnPaint maps
 * Value back to a marker position across that same span.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace PernEdit.CustomControl
{
    public class Slider : UserControl
    {
        #region Component Designer Code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
                sliderPen.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Slider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "Slider";
            this.Size = new System.Drawing.Size(82, 15);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
        #region Private Variables

        /// <summary>
        /// The same pen draws both the track and the marker outline, and OnPaint resets its colour
        /// and width on every paint, so its constructor colour has no effect.
        /// </summary>
        Pen sliderPen;
        Color m_sliderColor;
        Color m_slideColor;
        Bitmap m_slideBitmap;
        Size m_slideSize;
        int m_min;
        int m_max;
        int m_value;

        #endregion

        #region Public Events
        public delegate void ValueChangedEventHandler(object sender, int value);
        /// <summary>
        /// Raised from the Value setter with the new value, before the repaint; assigning the
        /// current value raises nothing.
        /// </summary>
        public event ValueChangedEventHandler OnValueChanged;
        #endregion

        #region Public Properties

        public Color SliderColor
        {
            get
            {
                return m_sliderColor;
            }
            set
            {
                m_sliderColor = value;
                this.Refresh();
            }
        }

        public Color SlideColor
        {
            get
            {
                return m_slideColor;
            }
            set
            {
                m_slideColor = value;
                this.Refresh();
            }
        }

        public Size SlideSize
        {
            get
            {
                return m_slideSize;
            }
            set
            {
                m_slideSize = value;
                this.Refresh();
            }
        }

        public Bitmap SlideBitmap
        {
            get
            {
                return m_slideBitmap;
            }
            set
            {
                m_slideBitmap = value;
                this.Refresh();
            }
        }

        public int Min
        {
            get
            {
                return m_min;
            }
            set
            {
                m_min = value;
                this.Refresh();
            }
        }

        public int Max
        {
            get
            {
                return m_max;
            }
            set
            {
                // Zero or negative input is stored as 1, so with the default Min of 0 the Max -
                // Min divisor in OnPaint is never zero; e.g. Max = -5 stores 1.
                m_max = value > 0 ? value : 1;
                this.Refresh();
            }
        }

        public int Value
        {
            get
            {
                return m_value;
            }
            set
            {
                // Mouse-move events at the same position assign the same value again, and this
                // check keeps them from raising the event or repainting.
                if (m_value != value)
                {
                    m_value = value;
                    if (OnValueChanged != null)
                    {
                        OnValueChanged(this, value);
                    }
                    this.Refresh();
                }
            }
        }

        #endregion

        #region Constructor
        public Slider()
        {
            sliderPen = new Pen(Color.DarkBlue);
            // Every setter calls Refresh, so these run before InitializeComponent; Value = 0
            // equals the field's initial 0 and raises no event.
            SliderColor = Color.DarkBlue;
            SlideColor = Color.DarkBlue;
            SlideSize = new Size(3, 8);
            Max = 100;
            Min = 0;
            Value = 0;

            InitializeComponent();
        }
        #endregion
        #region Overrided events

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Drawing Slider
            Point left = new Point(Margin.Left, this.Height / 2);
            Point right = new Point(this.Width - Margin.Right, this.Height / 2);

            Rectangle slideRectangle = new Rectangle(0, 0, SlideSize.Width, SlideSize.Height);
            // Marker X is the left margin plus Value - Min scaled over the span between the
            // margins, plus half the marker width; e.g. a left margin of 3 and a 76-pixel span
            // with Value 50 of 0..100 give 3 + 50*76/100 = 41, plus 3/2 = 1, so X = 42.
            slideRectangle.X = left.X + ((this.Value - this.Min) * (right.X - left.X) / (this.Max - this.Min)) + SlideSize.Width / 2;
            // Centres the marker vertically; e.g. a height of 15 with a marker height of 8 gives Y
            // = (15-8)/2 = 3.
            slideRectangle.Y = (this.Height - SlideSize.Height) / 2;

            sliderPen.Color = SliderColor;
            sliderPen.Width = 2f;
            e.Graphics.DrawLine(sliderPen, left, right);

            sliderPen.Color = SlideColor;
            // A bitmap, when one is set, replaces the outlined rectangle and is scaled to
            // SlideSize.
            if (SlideBitmap != null)
            {
                e.Graphics.DrawImage(SlideBitmap, slideRectangle);
            }
            else
            {
                e.Graphics.DrawRectangle(sliderPen, slideRectangle);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                SetValue(e.X);
            }
            base.OnMouseClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // MouseMove reports the buttons held during the move, so this makes a left-button drag
            // update the value continuously.
            if (e.Button == MouseButtons.Left)
            {
                SetValue(e.X);
            }
            base.OnMouseMove(e);
        }
        #endregion

        #region Private methods

        private void SetValue(int x)
        {
            // Clicks on or beyond either margin snap straight to m_min or m_max without scaling.
            if (x <= this.Margin.Left)
            {
                Value = m_min;
                return;
            }

            if (x >= this.Width - this.Margin.Right)
            {
                Value = m_max;
                return;
            }

            // The usable span excludes both margins, and the zero check below keeps the ratio from
            // dividing by zero.
            float range = this.Width - (this.Margin.Right + this.Margin.Left);
            if (range == 0)
            {
                Value = 0;
                return;
            }

            float ratio = (x - this.Margin.Left) / range;

            // The fraction is truncated toward zero and counted from Min; e.g. with a left margin
            // of 3 and a range of 76, x = 41 gives ratio 38/76 = 0.5, and over 0..100 that gives
            // Value 50.
            Value = Min + (int)((Max - Min) * ratio);
        }

        #endregion
    }
}

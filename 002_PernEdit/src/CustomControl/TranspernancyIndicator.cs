/*
 * Shows how see-through a layer is: a checkerboard of the two background colours (or the
 * Background image when one is set), and over it the ForgroundColor (or the Forground image)
 * drawn at Alpha. Every property setter repaints.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PernEdit.CustomControl
{
    public partial class TranspernancyIndicator : UserControl
    {
        private const int CheckerSize = 4;

        private float m_alpha = 1.0f;
        private Bitmap m_background;
        private Color m_backgroundColorOne = Color.LightGray;
        private Color m_backgroundColorTwo = Color.DarkGray;
        private Bitmap m_forground;
        private Color m_forgroundColor = Color.RoyalBlue;

        public TranspernancyIndicator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 0 is clear, 1 is solid.
        /// </summary>
        public float Alpha
        {
            get { return m_alpha; }
            set { m_alpha = value; Invalidate(); }
        }

        public Bitmap Background
        {
            get { return m_background; }
            set { m_background = value; Invalidate(); }
        }

        public Color BackgroundColorOne
        {
            get { return m_backgroundColorOne; }
            set { m_backgroundColorOne = value; Invalidate(); }
        }

        public Color BackgroundColorTwo
        {
            get { return m_backgroundColorTwo; }
            set { m_backgroundColorTwo = value; Invalidate(); }
        }

        public Bitmap Forground
        {
            get { return m_forground; }
            set { m_forground = value; Invalidate(); }
        }

        public Color ForgroundColor
        {
            get { return m_forgroundColor; }
            set { m_forgroundColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = ClientRectangle;
            int alpha = (int)(Math.Max(0.0f, Math.Min(1.0f, m_alpha)) * 255);

            if (m_background != null)
            {
                g.DrawImage(m_background, r);
            }
            else
            {
                using (SolidBrush one = new SolidBrush(m_backgroundColorOne))
                using (SolidBrush two = new SolidBrush(m_backgroundColorTwo))
                {
                    for (int y = 0; y < r.Height; y += CheckerSize)
                    {
                        for (int x = 0; x < r.Width; x += CheckerSize)
                        {
                            g.FillRectangle(((x + y) / CheckerSize) % 2 == 0 ? one : two, x, y, CheckerSize, CheckerSize);
                        }
                    }
                }
            }

            if (m_forground != null)
            {
                ColorMatrix matrix = new ColorMatrix();
                matrix.Matrix33 = alpha / 255.0f;
                using (ImageAttributes attributes = new ImageAttributes())
                {
                    attributes.SetColorMatrix(matrix);
                    g.DrawImage(m_forground, r, 0, 0, m_forground.Width, m_forground.Height, GraphicsUnit.Pixel, attributes);
                }
            }
            else
            {
                using (SolidBrush fore = new SolidBrush(Color.FromArgb(alpha, m_forgroundColor)))
                {
                    g.FillRectangle(fore, r);
                }
            }

            base.OnPaint(e);
        }
    }
}

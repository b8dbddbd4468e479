/*
 * Draws a picture toggle: one image while checked, another while unchecked, with an optional
 * one-pixel border. Every property setter calls Refresh, so a change repaints at once, and OnPaint
 * picks the image from Checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PernEdit.CustomControl
{
	public partial class ABetterButton : UserControl
	{
		public event EventHandler OnClick;
		public Color BorderColor
		{
			set
			{
				this.m_borderColor = value;
				this.Refresh();
			}
			get
			{
				return this.m_borderColor;
			}
		}

		public bool Border
		{
			set
			{
				this.m_border = value;
				this.Refresh();
			}
			get
			{
				return this.m_border;
			}
		}

		private bool m_border;

		private Color m_borderColor;

		public Bitmap ImageClicked
		{
			get
			{
				return m_imageClicked;
			}
			set
			{
				m_imageClicked = value;
				this.Refresh();
			}
		}

		public Bitmap ImageUnclicked
		{
			get
			{
				return m_imageUnclicked;
			}
			set
			{
				m_imageUnclicked = value;
				this.Refresh();
			}
		}

		private Bitmap m_imageClicked;

		private Bitmap m_imageUnclicked;

		private bool m_checked;

		public bool Checked
		{
			get
			{
				return m_checked;
			}
			set
			{
				m_checked = value;
				this.Refresh();
			}
		}

		public ABetterButton()
		{
			InitializeComponent();
			m_borderColor = Color.Black;
			m_checked = false;
			m_border = false;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (m_border)
			{
				// The outline is one pixel smaller than the control because DrawRectangle also
				// covers the right and bottom pixel. A 32x32 control gets a border from 0 to 31,
				// and its images are drawn into (1, 1, 30, 30).
				Rectangle r = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
				Pen p = new Pen(m_borderColor);
				e.Graphics.DrawRectangle(p, r);
				p.Dispose();
			}
			Rectangle r1 = new Rectangle(1, 1, this.Width - 2, this.Height - 2);
			if (m_checked)
			{
				if (m_imageClicked != null)
				{
					e.Graphics.DrawImage(m_imageClicked, r1);
				}

			}
			else
			{
				if (m_imageUnclicked != null)
				{
					e.Graphics.DrawImage(m_imageUnclicked, r1);
				}
			}
			base.OnPaint(e);
		}

		private void ABetterButton_Click(object sender, EventArgs e)
		{
			// Toggling through the Checked setter repaints before OnClick subscribers are told,
			// with null event args.
			this.Checked = !this.Checked;
			if (OnClick != null)
			{
				OnClick(this, null);
			}
		}
	}
}

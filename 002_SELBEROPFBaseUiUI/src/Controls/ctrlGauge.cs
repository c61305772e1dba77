/*
 * Draws a horizontal bar gauge. The background colour fills the whole control, and a BarColor bar
 * starting at the left edge covers the share of the width that Value takes within MinValue to
 * MaxValue. Each property setter repaints only when its value actually changes.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SELBERO.PF.BaseUi.UI.Controls
{
	[ComVisible(false)]
	public class ctrlGauge : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;

		private int m_Value;
		private int m_MinValue;
		private int m_MaxValue;
		private Color m_BarColor;

		public ctrlGauge()
		{
			InitializeComponent();
			// With user painting in WM_PAINT and double buffering, DrawBar paints the whole
			// surface itself, including the background.
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.BackColor = SystemColors.Control;
			this.Name = "CtrlLED1";
		} 

		private void DrawBar(Graphics graphic)
		{
			Rectangle rect;
			int val = m_Value;

			rect = new Rectangle( 0,0, this.Width, this.Height);
			using(Brush brush = new SolidBrush(this.BackColor))
			{
				graphic.FillRectangle(brush, rect);
			}

			// With a positive range, Value is clamped into it and scaled to pixels: min 0, max 200
			// and value 50 on a 100-pixel width give (50/200)*100 = 25.
			if (m_MaxValue - m_MinValue > 0)
			{
				if (val < m_MinValue)
				{
					val = m_MinValue;
				}
				else if (val > m_MaxValue)
				{
					val = m_MaxValue;
				}

				val =	(int) (((float) (val-m_MinValue) / (float) (m_MaxValue - m_MinValue)) * this.Width);
			}
			else
			{
				// When MaxValue is not above MinValue, the bar is all or nothing: full width only
				// when Value exceeds MaxValue, otherwise empty.
				if (val > m_MaxValue)
				{
					val = this.Width;
				}
				else
				{
					val = 0;
				}
			}

			// A zero-width bar is not drawn, leaving only the background.
			if ( val > 0)
			{
				using(Brush brush = new SolidBrush( m_BarColor ))
				{
					rect = new Rectangle( 0,0, val, this.Height);
					graphic.FillRectangle(brush, rect);
				}
			}
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= 0x20;
				return cp;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			DrawBar(e.Graphics);

			// Base painting runs after the bar, so Paint handlers draw on top of it.
			base.OnPaint(e);
		}

		public Color BarColor
		{
			get {return m_BarColor;}
			set
			{
				if (m_BarColor != value)
				{
					m_BarColor = value;
					this.Invalidate();
				}
			}
		}

		public int Value
		{
			get {return m_Value;}
			set
			{
				if (m_Value != value)
				{
					m_Value = value;
					this.Invalidate();
				}
			}
		}

		public int MinValue
		{
			get {return m_MinValue;}
			set
			{
				if (m_MinValue != value)
				{
					m_MinValue = value;
					this.Invalidate();
				}
			}
		}

		public int MaxValue
		{
			get {return m_MaxValue;}
			set
			{
				if (m_MaxValue != value)
				{
					m_MaxValue = value;
					this.Invalidate();
				}
			}
		}
	}
}

using System.Drawing;
using System.Windows.Forms;

namespace SELBERO.PF.BaseUi.UI.Controls
{
	/// <summary>
	/// Draws a 2-pixel vertical line at the horizontal centre over the full height.
	/// </summary>
	public class ctrlVerticalSeparator : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public ctrlVerticalSeparator()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.SetStyle(ControlStyles.UserPaint, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Controls 4 pixels wide or less draw nothing.
			if (this.Height > 0 && this.Width > 4)
			{
				Graphics graphic = e.Graphics;

				using (Pen pen = new Pen(Color.FromArgb(97,117,135),2))
				{
					// Example: a width of 84 draws the line at x = 41.
					graphic.DrawLine(pen, (this.Width / 2) -1, this.Height, (this.Width / 2) -1, 0 );
				}
			}

			base.OnPaint (e);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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
            // ctrlVerticalSeparator
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctrlVerticalSeparator";
            this.Size = new System.Drawing.Size(84, 150);
			this.ResumeLayout(false);

		}
		#endregion

	}
}

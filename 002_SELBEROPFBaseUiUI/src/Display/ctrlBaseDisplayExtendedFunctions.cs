using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SELBERO.PF.BaseUi.UI.Display
{
	/// <summary>
	/// A pop-up display: its content goes into panelData. It hides itself when it loses the focus
	/// or a click lands outside it (CloseOnLeave) or on Escape, and then raises HideControl, which
	/// closes a dialog hosting it.
	/// </summary>
	[ComVisible(false)]
	public class ctrlBaseDisplayExtendedFunctions : ctrlBaseDisplayControl, IMessageFilter
	{
		protected Panel panelData;
		private bool m_CloseOnLeave = true;

		public event EventHandler<EventArgs> HideControl;

		public ctrlBaseDisplayExtendedFunctions()
			: this(String.Empty, "")
		{
		}

		public ctrlBaseDisplayExtendedFunctions(string displayname, string headervariablename)
			: base(displayname, false, false, headervariablename)
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.panelData = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// panelData
			// 
			this.panelData.BackColor = System.Drawing.Color.Transparent;
			this.panelData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelData.Name = "panelData";
			this.panelData.Padding = new System.Windows.Forms.Padding(2);
			this.panelData.TabIndex = 0;
			// 
			// ctrlBaseDisplayExtendedFunctions
			// 
			this.Controls.Add(this.panelData);
			this.Controls.SetChildIndex(this.panelData, 0);
			this.Name = "ctrlBaseDisplayExtendedFunctions";
			this.Padding = new System.Windows.Forms.Padding(1);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Hide the pop-up as soon as the focus leaves it.
		/// </summary>
		[DefaultValue(true)]
		public bool CloseOnLeave
		{
			get { return m_CloseOnLeave; }
			set { m_CloseOnLeave = value; }
		}

		/// <summary>
		/// Hides the pop-up and raises HideControl.
		/// </summary>
		public void CloseControl()
		{
			this.Hide();
			OnHideControl(EventArgs.Empty);
		}

		protected virtual void OnHideControl(EventArgs e)
		{
			if (HideControl != null)
			{
				HideControl(this, e);
			}
		}

		/// <summary>
		/// A shown pop-up takes the focus, so that leaving it can hide it.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (this.Visible && m_CloseOnLeave)
			{
				this.Select();
			}
		}

		/// <summary>
		/// The pop-up watches the clicks of the application, as a click that moves no focus
		/// raises no Leave (Mono).
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			Application.AddMessageFilter(this);
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			Application.RemoveMessageFilter(this);
			base.OnHandleDestroyed(e);
		}

		/// <summary>
		/// A mouse button pressed outside the shown pop-up hides it.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			const int WM_LBUTTONDOWN = 0x0201;
			const int WM_RBUTTONDOWN = 0x0204;
			if ((m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN) && m_CloseOnLeave && this.Visible &&
				!this.RectangleToScreen(this.ClientRectangle).Contains(Control.MousePosition))
			{
				BeginInvoke(new MethodInvoker(CloseControl));
			}
			return false;
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			if (m_CloseOnLeave)
			{
				CloseControl();
			}
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Escape)
			{
				CloseControl();
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}
	}
}

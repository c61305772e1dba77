/*
 * A COM-visible container view with a header strip docked to the top and an upload/download
 * display filling the rest. The constructor first creates the children, then hides the status
 * panel and sets the write menu, the help file variable, the background colour and the header's
 * device variables from VAR entries. OnLoad shows both children after the base load, and COM
 * registration is forwarded to FDTGuiContainerControl.
 */
using System;
using System.Runtime.InteropServices;
using SDKTYPELIBLib;
using SELBERO.BaseUI;
using SELBERO.BaseUI.Container;
using SELBERO.BaseUI.GenericControl;
using SELBERO.PF.UCF77.Dtm;
using SELBERO.PF.UCF77.UI.Display;

namespace SELBERO.PF.UCF77.UI.Container
{
	/// <summary>
	/// Summary description for ctrlConnectUpDownload.
	/// </summary>
	[ComVisible(true), Guid("F5C18AB3-5090-4294-8E14-9EFAEE9BBD52"),ProgId("PFUCF77Dtm.ConnectUpDownControl")]
	public class ctrlConnectUpDownload : FDTBaseContainerControl
	{
		#region members

		private SELBERO.PF.BaseUi.UI.Controls.ctrlHeaderControl ctrlHeaderControl;
		private ctrlDisplayUpDownload ctrlDisplayUpDownload;
		private System.ComponentModel.Container components = null;

		#endregion
		#region registration

		/// <summary>
		/// COM registration hook; it only forwards the type to the shared GUI registration routine.
		/// </summary>
		[ComRegisterFunction()]
		private static void ComRegister( Type t )
		{
			FDTGuiContainerControl.ComRegisterGui(t);
		}

		[ComUnregisterFunction()]
		private static void ComUnregister( Type t )
		{
			FDTGuiContainerControl.ComUnregisterGui(t);	
		}

		#endregion
		#region construction

		/// <summary>
		/// InitializeComponent must come first, because the header field used below is null until
		/// it runs.
		/// </summary>
		public ctrlConnectUpDownload(): base(false)
		{
			InitializeComponent();

			this.StatusPanelVisible = false; // Nicht Statuszeile ein-, sondern ausblenden
			this.SetWriteMenu(VAR.MenuParameter.ToString());
			// The help file is given as a VAR variable name, not as a file path.
			this.VariableHelpfile = VAR.VarHelpFile.ToString();
			this.BackColor = DtmConsts.CCOLOR_DEFBACKCOLOR;
			this.ctrlHeaderControl.VariableDeviceFamily = VAR.LabelDeviceFamily.ToString();
			this.ctrlHeaderControl.VariableDeviceName = VAR.VarDeviceName.ToString();
		}

		
		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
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

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert
		/// werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.ctrlHeaderControl = new SELBERO.PF.BaseUi.UI.Controls.ctrlHeaderControl();
            this.ctrlDisplayUpDownload = new SELBERO.PF.UCF77.UI.Display.ctrlDisplayUpDownload();
            this.SuspendLayout();
            // 
            // ctrlHeaderControl
            // 
            this.ctrlHeaderControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(192)))), ((int)(((byte)(203)))));
            this.ctrlHeaderControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlHeaderControl.Location = new System.Drawing.Point(0, 0);
            this.ctrlHeaderControl.Name = "ctrlHeaderControl";
            this.ctrlHeaderControl.ShowBorder = false;
            this.ctrlHeaderControl.Size = new System.Drawing.Size(612, 30);
            this.ctrlHeaderControl.TabIndex = 0;
            this.ctrlHeaderControl.TabStop = false;
            // 
            // ctrlDisplayUpDownload
            // 
            this.ctrlDisplayUpDownload.AutoScroll = true;
            this.ctrlDisplayUpDownload.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.ctrlDisplayUpDownload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplayUpDownload.Location = new System.Drawing.Point(0, 30);
            this.ctrlDisplayUpDownload.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlDisplayUpDownload.Name = "ctrlDisplayUpDownload";
            this.ctrlDisplayUpDownload.ShowBorder = false;
            this.ctrlDisplayUpDownload.ShowHeadline = false;
            this.ctrlDisplayUpDownload.ShowLogo = false;
            this.ctrlDisplayUpDownload.Size = new System.Drawing.Size(612, 87);
            this.ctrlDisplayUpDownload.SupportDifferentStateIcon = true;
            this.ctrlDisplayUpDownload.TabIndex = 3;
            this.ctrlDisplayUpDownload.TabStop = false;
            // 
            // ctrlConnectUpDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ctrlDisplayUpDownload);
            this.Controls.Add(this.ctrlHeaderControl);
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.Name = "ctrlConnectUpDownload";
            this.Size = new System.Drawing.Size(612, 117);
            this.StatusPanelVisible = false;
            this.Controls.SetChildIndex(this.ctrlHeaderControl, 0);
            this.Controls.SetChildIndex(this.ctrlDisplayUpDownload, 0);
            this.ResumeLayout(false);

		}
		#endregion

		#region OnLoad

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad (e);

            // Visibility is set only after base.OnLoad has completed.
            this.ctrlHeaderControl.Visible = true;
            this.ctrlDisplayUpDownload.Visible = true;
        }
		#endregion
	
		#endregion
	}
}

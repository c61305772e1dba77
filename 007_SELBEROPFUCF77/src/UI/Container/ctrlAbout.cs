/*
 * A COM-visible container view that stacks a header strip docked to the top over an information
 * display that fills the remaining space. The constructor first builds both children in
 * InitializeComponent, then sets the write menu, the background colour and the header's device
 * family and device name variables from VAR entries. OnLoad makes both children visible once the
 * base load has run, and COM registration is passed to FDTGuiContainerControl.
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
	/// Summary description for ctrlAbout.
	/// </summary>
	[ComVisible(true), Guid("D12467DD-52AF-4742-A80B-970980A43D03"),ProgId("PFUCF77Dtm.AboutControl")]
    public class ctrlAbout : FDTBaseContainerControl
	{
		#region members

		private SELBERO.PF.BaseUi.UI.Controls.ctrlHeaderControl ctrlHeaderControl;
		private ctrlDisplayInformationDTM ctrlDisplayAbout;
		private System.ComponentModel.Container components = null;

		#endregion
		#region registration

		/// <summary>
		/// Run by COM registration tools for this type; it only forwards the type to the shared GUI
		/// registration routine.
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
		/// InitializeComponent must run first, because the lines after it use ctrlHeaderControl,
		/// and that field stays null until InitializeComponent creates it.
		/// </summary>
		public ctrlAbout(): base(false)
		{
			InitializeComponent();

			this.SetWriteMenu(VAR.MenuParameter.ToString());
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
            this.ctrlDisplayAbout = new SELBERO.PF.UCF77.UI.Display.ctrlDisplayInformationDTM();
            this.SuspendLayout();
            // 
            // ctrlHeaderControl
            // 
            this.ctrlHeaderControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(192)))), ((int)(((byte)(203)))));
            this.ctrlHeaderControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlHeaderControl.Location = new System.Drawing.Point(0, 0);
            this.ctrlHeaderControl.Name = "ctrlHeaderControl";
            this.ctrlHeaderControl.ShowBorder = false;
            this.ctrlHeaderControl.Size = new System.Drawing.Size(621, 30);
            this.ctrlHeaderControl.TabIndex = 0;
            this.ctrlHeaderControl.TabStop = false;
            // 
            // ctrlDisplayAbout
            // 
            this.ctrlDisplayAbout.AutoScroll = true;
            this.ctrlDisplayAbout.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.ctrlDisplayAbout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplayAbout.Font = new System.Drawing.Font("Arial Narrow", 9.75F);
            this.ctrlDisplayAbout.HelpContextId = "html\\DTMDetails.html";
            this.ctrlDisplayAbout.Location = new System.Drawing.Point(0, 30);
            this.ctrlDisplayAbout.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlDisplayAbout.Name = "ctrlDisplayAbout";
            this.ctrlDisplayAbout.ShowBorder = false;
            this.ctrlDisplayAbout.ShowLogo = false;
            this.ctrlDisplayAbout.Size = new System.Drawing.Size(621, 322);
            this.ctrlDisplayAbout.SupportDifferentStateIcon = true;
            this.ctrlDisplayAbout.TabIndex = 3;
            this.ctrlDisplayAbout.TabStop = false;
            // 
            // ctrlAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ctrlDisplayAbout);
            this.Controls.Add(this.ctrlHeaderControl);
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.Name = "ctrlAbout";
            this.Size = new System.Drawing.Size(621, 372);
            this.Controls.SetChildIndex(this.ctrlHeaderControl, 0);
            this.Controls.SetChildIndex(this.ctrlDisplayAbout, 0);
            this.ResumeLayout(false);

		}
		#endregion

		#region OnLoad

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad (e);

            // Both children are made visible only after base.OnLoad has finished its own load
            // handling.
            this.ctrlHeaderControl.Visible = true;
            this.ctrlDisplayAbout.Visible = true;
        }
		#endregion
	
		#endregion
	}
}

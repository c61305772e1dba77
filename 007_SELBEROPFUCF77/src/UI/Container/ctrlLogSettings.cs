/*
 * A COM-visible container view for log settings: a header strip docked on top and a log-settings
 * display filling the rest. The constructor builds the children, hides the status panel and sets
 * the write menu, the help file variable and the background colour. It also sets the default write
 * mode to OnEntry and gives the header its device family and device name variables. OnLoad shows
 * both children, and COM registration goes through FDTGuiContainerControl.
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
	/// Summary description for LogSettingsControl.
	/// </summary>
	[ComVisible(true), Guid("9F57D5B4-D680-47CB-B31D-3A13414C718D"),ProgId("PFUCF77Dtm.LogSettingsControl")]
	public class ctrlLogSettings : FDTBaseContainerControl
	{
		#region members

		private SELBERO.PF.BaseUi.UI.Controls.ctrlHeaderControl ctrlHeaderControl;
		private ctrlDisplayLogSettings ctrlDisplayLogSettings;
		private System.ComponentModel.Container components = null;

		#endregion
		#region registration

		/// <summary>
		/// COM registration hook; it only passes the type on to the shared GUI registration
		/// routine.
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
		/// InitializeComponent must run before the header field is used, because it creates that
		/// field.
		/// </summary>
		public ctrlLogSettings(): base(false)
		{
			InitializeComponent();

			this.StatusPanelVisible = false; // Nicht Statuszeile ein-, sondern ausblenden
			this.SetWriteMenu(VAR.MenuParameter.ToString());
			this.VariableHelpfile = VAR.VarHelpFile.ToString();
			// Unlike the other container views here, this one sets a default write mode of
			// OnEntry.
			this.DefaultWriteValueMode = enumWriteValueMode.OnEntry;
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
            this.ctrlDisplayLogSettings = new SELBERO.PF.UCF77.UI.Display.ctrlDisplayLogSettings();
            this.SuspendLayout();
            // 
            // ctrlHeaderControl
            // 
            this.ctrlHeaderControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(192)))), ((int)(((byte)(203)))));
            this.ctrlHeaderControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlHeaderControl.Location = new System.Drawing.Point(0, 0);
            this.ctrlHeaderControl.Name = "ctrlHeaderControl";
            this.ctrlHeaderControl.ShowBorder = false;
            this.ctrlHeaderControl.Size = new System.Drawing.Size(601, 30);
            this.ctrlHeaderControl.TabIndex = 0;
            this.ctrlHeaderControl.TabStop = false;
            // 
            // ctrlDisplayLogSettings
            // 
            this.ctrlDisplayLogSettings.AutoScroll = true;
            this.ctrlDisplayLogSettings.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.ctrlDisplayLogSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplayLogSettings.Font = new System.Drawing.Font("Arial Narrow", 9.75F);
            this.ctrlDisplayLogSettings.HelpContextId = "html\\LogSettings.html";
            this.ctrlDisplayLogSettings.Location = new System.Drawing.Point(0, 30);
            this.ctrlDisplayLogSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlDisplayLogSettings.Name = "ctrlDisplayLogSettings";
            this.ctrlDisplayLogSettings.ShowBorder = false;
            this.ctrlDisplayLogSettings.ShowHeadline = false;
            this.ctrlDisplayLogSettings.ShowLogo = false;
            this.ctrlDisplayLogSettings.Size = new System.Drawing.Size(601, 271);
            this.ctrlDisplayLogSettings.SupportDifferentStateIcon = true;
            this.ctrlDisplayLogSettings.TabIndex = 3;
            this.ctrlDisplayLogSettings.TabStop = false;
            // 
            // ctrlLogSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ctrlDisplayLogSettings);
            this.Controls.Add(this.ctrlHeaderControl);
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.Name = "ctrlLogSettings";
            this.Size = new System.Drawing.Size(601, 301);
            this.StatusPanelVisible = false;
            this.Controls.SetChildIndex(this.ctrlHeaderControl, 0);
            this.Controls.SetChildIndex(this.ctrlDisplayLogSettings, 0);
            this.ResumeLayout(false);

		}
		#endregion

		#region OnLoad

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad (e);

            this.ctrlHeaderControl.Visible = true;
            // Both children are shown only after base.OnLoad has run.
            this.ctrlDisplayLogSettings.Visible = true;
        }
		#endregion
	
		#endregion
	}
}

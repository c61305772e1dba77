using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SELBERO.BaseUI;
using SELBERO.BaseUI.GenericControl;

namespace SELBERO.PF.BaseUi.UI.Controls
{
	/// <summary>
	/// Header strip of a container: the label of the device family followed by the device name
	/// (the value of its variable). The container initialises the two labels like its other
	/// controls.
	/// </summary>
	[ComVisible(false)]
	public class ctrlHeaderControl : BaseControl
	{
		private BaseLabel lblDeviceFamily;
		private BaseLabel lblDeviceName;

		public ctrlHeaderControl()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblDeviceFamily = new SELBERO.BaseUI.GenericControl.BaseLabel();
			this.lblDeviceName = new SELBERO.BaseUI.GenericControl.BaseLabel();
			this.SuspendLayout();
			// 
			// lblDeviceFamily
			// 
			this.lblDeviceFamily.AutoSize = true;
			this.lblDeviceFamily.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblDeviceFamily.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDeviceFamily.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.Label;
			this.lblDeviceFamily.Name = "lblDeviceFamily";
			this.lblDeviceFamily.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
			this.lblDeviceFamily.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblDeviceFamily.UseValidity = false;
			// 
			// lblDeviceName
			// 
			this.lblDeviceName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDeviceName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDeviceName.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.Value;
			this.lblDeviceName.Name = "lblDeviceName";
			this.lblDeviceName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblDeviceName.UseValidity = false;
			// 
			// ctrlHeaderControl
			// 
			this.Controls.Add(this.lblDeviceName);
			this.Controls.Add(this.lblDeviceFamily);
			this.Name = "ctrlHeaderControl";
			this.Size = new System.Drawing.Size(600, 30);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// The variable whose label names the device family.
		/// </summary>
		[DefaultValue("")]
		public string VariableDeviceFamily
		{
			get { return lblDeviceFamily.VariableName; }
			set
			{
				lblDeviceFamily.VariableName = value;
				lblDeviceFamily.Text = "";
			}
		}

		/// <summary>
		/// The variable whose value names the device.
		/// </summary>
		[DefaultValue("")]
		public string VariableDeviceName
		{
			get { return lblDeviceName.VariableName; }
			set
			{
				lblDeviceName.VariableName = value;
				lblDeviceName.Text = "";
			}
		}
	}
}

/*
 * Builds a settings panel of labelled controls, each bound through its VariableName to a VAR
 * entry, with a help button placed on the inherited top panel. The constructor must call
 * InitializeComponent first, so the controls exist before their names and the click handler are
 * assigned.
 */
using SELBERO.BaseUI.GenericControl;
using SELBERO.PF.UCF77.UI.Controls;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SDKTYPELIBLib;
using SELBERO.PF.UCF77.Dtm;
namespace SELBERO.PF.UCF77.UI.Display
{
	[ComVisible(false)]
	public class ctrlDisplayConfigurationLocalControls : ctrlDisplayUCF77Base
	{
		private System.ComponentModel.Container components;
		private BaseLabel lblLocalControls;
		private BaseLabel lblLocalControlStatus;
		private ctrlUCF77VariableControl ctrlVarProgrammingButton2;
		private ctrlUCF77VariableControl ctrlVarProgrammingButton1;
		private BaseButton btHelp;
		private PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarProgrammingButtons;
		/// <summary>
		/// The same VAR.MenuSensorLocalControls name passed to the base is also bound to the
		/// heading label below.
		/// </summary>
		public ctrlDisplayConfigurationLocalControls() : base(VAR.MenuSensorLocalControls.ToString(), false, false, "")
		{
			// Every control field stays null until this runs, so it must precede the assignments
			// below.
			InitializeComponent();
			base.HelpContextId = "html\\SensorLocalControls.html";
			btHelp.VariableName = VAR.ButtonContextHelp.ToString();
			btHelp.Click += btHelp_Click;
			lblLocalControls.VariableName = VAR.MenuSensorLocalControls.ToString();
			ctrlVarProgrammingButtons.VariableName = VAR.VarProgrammingButtons.ToString();
			lblLocalControlStatus.VariableName = VAR.LabelLocalControlStatus.ToString();
			ctrlVarProgrammingButton1.VariableName = VAR.VarProgrammingButton1.ToString();
			ctrlVarProgrammingButton2.VariableName = VAR.VarProgrammingButton2.ToString();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Each SetChildIndex(…, 0) call moves its control to the front, so the last one moved ends
		/// up topmost in z-order.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ctrlDisplayConfigurationLocalControls));
			this.ctrlVarProgrammingButtons = new PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.lblLocalControls = new BaseLabel();
			this.lblLocalControlStatus = new BaseLabel();
			this.ctrlVarProgrammingButton2 = new PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarProgrammingButton1 = new PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.btHelp = new BaseButton();
			this.panelTop.SuspendLayout();
			this.SuspendLayout();
			this.panelTop.Controls.Add(this.btHelp);
			this.panelTop.Size = new System.Drawing.Size(424, 36);
			this.panelTop.Controls.SetChildIndex(this.btHelp, 0);
			this.ctrlVarProgrammingButtons.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarProgrammingButtons.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ctrlVarProgrammingButtons.HelpContextId = null;
			this.ctrlVarProgrammingButtons.Location = new System.Drawing.Point(0, 32);
			this.ctrlVarProgrammingButtons.Name = "ctrlVarProgrammingButtons";
			this.ctrlVarProgrammingButtons.ShowBorder = false;
			this.ctrlVarProgrammingButtons.ShowEnumItems = ((SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems)(1));
			this.ctrlVarProgrammingButtons.Size = new System.Drawing.Size(382, 26);
			this.ctrlVarProgrammingButtons.TabIndex = 138;
			this.ctrlVarProgrammingButtons.Text = "#ProgrammingButtons#";
			this.ctrlVarProgrammingButtons.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarProgrammingButtons.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.enumVariableControlComboBox;
			this.ctrlVarProgrammingButtons.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.enumSegmentedWriting;
			this.ctrlVarProgrammingButtons.WriteVariableName = "VarWriteValue";
			this.lblLocalControls.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLocalControls.Location = new System.Drawing.Point(24, 4);
			this.lblLocalControls.Name = "lblLocalControls";
			this.lblLocalControls.Size = new System.Drawing.Size(314, 24);
			this.lblLocalControls.TabIndex = 140;
			this.lblLocalControls.Text = "#LocalControls#";
			this.lblLocalControls.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblLocalControls.UseMnemonic = false;
			this.lblLocalControls.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.enumSegmentedWriting;
			this.lblLocalControlStatus.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLocalControlStatus.Location = new System.Drawing.Point(24, 88);
			this.lblLocalControlStatus.Name = "lblLocalControlStatus";
			this.lblLocalControlStatus.Size = new System.Drawing.Size(314, 24);
			this.lblLocalControlStatus.TabIndex = 141;
			this.lblLocalControlStatus.Text = "#LocalControlStatus#";
			this.lblLocalControlStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblLocalControlStatus.UseMnemonic = false;
			this.lblLocalControlStatus.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.enumSegmentedWriting;
			this.ctrlVarProgrammingButton2.AccessType = SDKTYPELIBLib.enumSDKAccessType.enumSDKRead;
			this.ctrlVarProgrammingButton2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarProgrammingButton2.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ctrlVarProgrammingButton2.HelpContextId = null;
			this.ctrlVarProgrammingButton2.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.enumBaseLabelRight;
			this.ctrlVarProgrammingButton2.Location = new System.Drawing.Point(0, 142);
			this.ctrlVarProgrammingButton2.Name = "ctrlVarProgrammingButton2";
			this.ctrlVarProgrammingButton2.ShowBorder = false;
			this.ctrlVarProgrammingButton2.ShowEnumItems = ((SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems)(2));
			this.ctrlVarProgrammingButton2.Size = new System.Drawing.Size(382, 26);
			this.ctrlVarProgrammingButton2.TabIndex = 142;
			this.ctrlVarProgrammingButton2.Text = "#ProgrammingButton2#";
			this.ctrlVarProgrammingButton2.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarProgrammingButton2.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.enumVariableControlUnifiedEvent;
			this.ctrlVarProgrammingButton2.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.enumSegmentedWriting;
			this.ctrlVarProgrammingButton2.WriteVariableName = "VarWriteValue";
			this.ctrlVarProgrammingButton1.AccessType = SDKTYPELIBLib.enumSDKAccessType.enumSDKRead;
			this.ctrlVarProgrammingButton1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarProgrammingButton1.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ctrlVarProgrammingButton1.HelpContextId = null;
			this.ctrlVarProgrammingButton1.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.enumBaseLabelRight;
			this.ctrlVarProgrammingButton1.Location = new System.Drawing.Point(0, 116);
			this.ctrlVarProgrammingButton1.Name = "ctrlVarProgrammingButton1";
			this.ctrlVarProgrammingButton1.ShowBorder = false;
			this.ctrlVarProgrammingButton1.ShowEnumItems = ((SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems)(2));
			this.ctrlVarProgrammingButton1.Size = new System.Drawing.Size(382, 26);
			this.ctrlVarProgrammingButton1.TabIndex = 143;
			this.ctrlVarProgrammingButton1.Text = "#ProgrammingButton1#";
			this.ctrlVarProgrammingButton1.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarProgrammingButton1.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.enumVariableControlUnifiedEvent;
			this.ctrlVarProgrammingButton1.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.enumSegmentedWriting;
			this.ctrlVarProgrammingButton1.WriteVariableName = "VarWriteValue";
			this.btHelp.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btHelp.HelpContextId = null;
			this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
			this.btHelp.LabelUsage = (SELBERO.BaseUI.enumSDKLabelUsage)1;
			this.btHelp.Location = new System.Drawing.Point(390, 2);
			this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btHelp.Name = "btHelp";
			this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
			this.btHelp.Size = new System.Drawing.Size(33, 33);
			this.btHelp.TabIndex = 147;
			this.btHelp.TabStop = false;
			this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScroll = true;
			base.Controls.Add(this.ctrlVarProgrammingButton1);
			base.Controls.Add(this.ctrlVarProgrammingButton2);
			base.Controls.Add(this.lblLocalControlStatus);
			base.Controls.Add(this.lblLocalControls);
			base.Controls.Add(this.ctrlVarProgrammingButtons);
			base.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			base.Name = "ctrlDisplayConfigurationLocalControls";
			base.Size = new System.Drawing.Size(424, 175);
			base.Controls.SetChildIndex(this.panelTop, 0);
			base.Controls.SetChildIndex(this.ctrlVarProgrammingButtons, 0);
			base.Controls.SetChildIndex(this.lblLocalControls, 0);
			base.Controls.SetChildIndex(this.lblLocalControlStatus, 0);
			base.Controls.SetChildIndex(this.ctrlVarProgrammingButton2, 0);
			base.Controls.SetChildIndex(this.ctrlVarProgrammingButton1, 0);
			this.panelTop.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

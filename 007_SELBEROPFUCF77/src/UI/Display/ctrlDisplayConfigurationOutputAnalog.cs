/*
 * Builds the analog-output configuration page. The constructor binds each child control to a
 * device variable using the string form of a VAR member, and InitializeComponent lays the controls
 * out. Every editable field shares the "VarWriteValue" and "VarValidateVariable" names and uses
 * EnterButton mode, so values are written when Enter is pressed. OnResize keeps the
 * distance/voltage caption panel at the bottom of the page.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SDKTYPELIBLib;
using SELBERO.PF.UCF77.Dtm;
using SELBERO.PF.UCF77.UI.Controls;
using SELBERO.BaseUI.GenericControl;
using System.Runtime.InteropServices;

namespace SELBERO.PF.UCF77.UI.Display
{
    /// <summary>
    /// Summary description for ctrlDisplayConfigurationOutputAnalog.
    /// </summary>
    [ComVisible(false)]
    public class ctrlDisplayConfigurationOutputAnalog : ctrlDisplayUCF77Base
    {
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null unless set elsewhere;
        /// Dispose checks for that.
        /// </summary>
        private System.ComponentModel.Container components;
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarOutputType;
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarSwitchPoint1;
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarSwitchPoint2;
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarLowerOutputValueVoltage;
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarUpperOutputValueVoltage;
        private SELBERO.BaseUI.GenericControl.BaseButton btTeachSwitchPoint2;
        private SELBERO.BaseUI.GenericControl.BaseButton btTeachSwitchPoint1;
        private SELBERO.PF.UCF77.UI.Controls.ctrlSwitchModeAnalog ctrlSwitchModeAnalog;
        private System.Windows.Forms.Panel panelDistance;
        private SELBERO.BaseUI.GenericControl.BaseLabel lblDistance;
        private SELBERO.BaseUI.GenericControl.BaseLabel lblVoltage;
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarLowerOutputValueCurrent;
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarUpperOutputValueCurrent;
        private SELBERO.BaseUI.GenericControl.BaseButton btHelp;
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarOutputMode;

        /// <summary>
        /// InitializeComponent must run before the bindings below, because they dereference child
        /// fields that are null until it creates them.
        /// </summary>
        public ctrlDisplayConfigurationOutputAnalog(string menuname) : base(menuname, false, false, "")
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            //Contexthilfe
            base.HelpContextId = "html\\SensorOutputConfigurationAnalog.html";
            // The help button's click is handled by the base class handler, not by a handler in
            // this class.
            btHelp.VariableName = VAR.ButtonContextHelp.ToString();
            btHelp.Click += new EventHandler(base.btHelp_Click);

            // The mode drop-down and ctrlSwitchModeAnalog are bound to the same variable,
            // VarOutputModeAnalog1, so both show and edit one value.
            ctrlVarOutputMode.VariableName = VAR.VarOutputModeAnalog1.ToString();
            ctrlVarOutputType.VariableName = VAR.VarOutputTypeAnalog1.ToString();
            ctrlVarSwitchPoint1.VariableName = VAR.VarNearLimit1.ToString();
            ctrlVarSwitchPoint2.VariableName = VAR.VarFarLimit1.ToString();
            // The voltage controls sit at the same positions as the current controls; only the set
            // the output type makes valid is shown.
            ctrlVarLowerOutputValueVoltage.VariableName = VAR.VarLowerOutputVoltage1.ToString();
            ctrlVarUpperOutputValueVoltage.VariableName = VAR.VarUpperOutputVoltage1.ToString();
            ctrlVarLowerOutputValueCurrent.VariableName = VAR.VarLowerOutputCurrent1.ToString();
            ctrlVarUpperOutputValueCurrent.VariableName = VAR.VarUpperOutputCurrent1.ToString();
            // The teach buttons use the near and far limit button variables, matching switch
            // points 1 and 2 above.
            btTeachSwitchPoint1.VariableName = VAR.ButtonTeachNearLimit1.ToString();
            btTeachSwitchPoint2.VariableName = VAR.ButtonTeachFarLimit1.ToString();
            ctrlSwitchModeAnalog.OutputModeVariable = VAR.VarOutputModeAnalog1.ToString();

            // The caption labels are read-only (AccessType Read in the designer) and bound to text
            // variables rather than to values the user edits.
            lblDistance.VariableName = VAR.VarDistanceText.ToString();
            lblVoltage.VariableName = VAR.VarAnalogOutputText.ToString();
            
        }

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{			
			// Managed children are released only on an explicit Dispose call, not from the
			// finalizer path.
			if (disposing)
			{				
				if (components != null)
				{
					components.Dispose();
				}		
			}
			// The base class is disposed in both cases so that it can free its own resources.
			base.Dispose( disposing );
		}

        /// <summary>
        /// Move lblDistance anc lblVoltage panel if the control panel is sized.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // The guard covers a resize raised before InitializeComponent has created the panel.
            if (panelDistance != null)
            {
                // The panel is pinned to the lower edge of whichever is taller, the visible area
                // or the scroll area. For example, with Height 276 and a scroll minimum of 0, Top
                // is 276 - 41 = 235. With Height 200 and a scroll minimum of 300, Top is 300 - 41
                // = 259.
                if (this.Height > this.AutoScrollMinSize.Height)
                {
                    panelDistance.Top = this.Height - panelDistance.Height;
                }
                else
                {
                    panelDistance.Top = this.AutoScrollMinSize.Height - panelDistance.Height;
                }
            }

            // The panel is repositioned before the base resize logic runs.
            base.OnResize(e);
        }



		#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplayConfigurationOutputAnalog));
            this.ctrlVarOutputMode = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarOutputType = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarSwitchPoint1 = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarSwitchPoint2 = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarLowerOutputValueVoltage = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarUpperOutputValueVoltage = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.btTeachSwitchPoint2 = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btTeachSwitchPoint1 = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.ctrlSwitchModeAnalog = new SELBERO.PF.UCF77.UI.Controls.ctrlSwitchModeAnalog();
            this.panelDistance = new System.Windows.Forms.Panel();
            this.lblVoltage = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.lblDistance = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.ctrlVarLowerOutputValueCurrent = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarUpperOutputValueCurrent = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.panelDistance.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Size = new System.Drawing.Size(715, 36);
            // 
            // ctrlVarOutputMode
            // 
            this.ctrlVarOutputMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarOutputMode.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ctrlVarOutputMode.Location = new System.Drawing.Point(0, 4);
            this.ctrlVarOutputMode.Name = "ctrlVarOutputMode";
            this.ctrlVarOutputMode.ShowBorder = false;
            this.ctrlVarOutputMode.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.value;
            this.ctrlVarOutputMode.Size = new System.Drawing.Size(382, 26);
            this.ctrlVarOutputMode.TabIndex = 0;
            this.ctrlVarOutputMode.Text = "#OutputMode#";
            this.ctrlVarOutputMode.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarOutputMode.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ReadWrite;
            this.ctrlVarOutputMode.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.EnterButton;
            this.ctrlVarOutputMode.WriteVariableName = "VarWriteValue";
            // 
            // ctrlVarOutputType
            // 
            this.ctrlVarOutputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarOutputType.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ctrlVarOutputType.Location = new System.Drawing.Point(0, 32);
            this.ctrlVarOutputType.Name = "ctrlVarOutputType";
            this.ctrlVarOutputType.ShowBorder = false;
            this.ctrlVarOutputType.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.value;
            this.ctrlVarOutputType.Size = new System.Drawing.Size(382, 26);
            this.ctrlVarOutputType.TabIndex = 1;
            this.ctrlVarOutputType.Text = "#OutputType#";
            this.ctrlVarOutputType.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarOutputType.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ReadWrite;
            this.ctrlVarOutputType.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.EnterButton;
            this.ctrlVarOutputType.WriteVariableName = "VarWriteValue";
            // 
            // ctrlVarSwitchPoint1
            // 
            this.ctrlVarSwitchPoint1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarSwitchPoint1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ctrlVarSwitchPoint1.Location = new System.Drawing.Point(0, 116);
            this.ctrlVarSwitchPoint1.MaxLength = 8;
            this.ctrlVarSwitchPoint1.Name = "ctrlVarSwitchPoint1";
            this.ctrlVarSwitchPoint1.ShowBorder = false;
            this.ctrlVarSwitchPoint1.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.value;
            this.ctrlVarSwitchPoint1.Size = new System.Drawing.Size(314, 26);
            this.ctrlVarSwitchPoint1.TabIndex = 2;
            this.ctrlVarSwitchPoint1.Text = "#NearLimit#";
            this.ctrlVarSwitchPoint1.UnitsVisible = true;
            this.ctrlVarSwitchPoint1.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarSwitchPoint1.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Write;
            this.ctrlVarSwitchPoint1.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.EnterButton;
            this.ctrlVarSwitchPoint1.WriteVariableName = "VarWriteValue";
            // 
            // ctrlVarSwitchPoint2
            // 
            this.ctrlVarSwitchPoint2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarSwitchPoint2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ctrlVarSwitchPoint2.Location = new System.Drawing.Point(0, 142);
            this.ctrlVarSwitchPoint2.MaxLength = 8;
            this.ctrlVarSwitchPoint2.Name = "ctrlVarSwitchPoint2";
            this.ctrlVarSwitchPoint2.ShowBorder = false;
            this.ctrlVarSwitchPoint2.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.value;
            this.ctrlVarSwitchPoint2.Size = new System.Drawing.Size(314, 26);
            this.ctrlVarSwitchPoint2.TabIndex = 4;
            this.ctrlVarSwitchPoint2.Text = "#FarLimit#";
            this.ctrlVarSwitchPoint2.UnitsVisible = true;
            this.ctrlVarSwitchPoint2.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarSwitchPoint2.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Write;
            this.ctrlVarSwitchPoint2.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.EnterButton;
            this.ctrlVarSwitchPoint2.WriteVariableName = "VarWriteValue";
            // 
            // ctrlVarLowerOutputValueVoltage
            // 
            this.ctrlVarLowerOutputValueVoltage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarLowerOutputValueVoltage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ctrlVarLowerOutputValueVoltage.Location = new System.Drawing.Point(0, 170);
            this.ctrlVarLowerOutputValueVoltage.Name = "ctrlVarLowerOutputValueVoltage";
            this.ctrlVarLowerOutputValueVoltage.ShowBorder = false;
            this.ctrlVarLowerOutputValueVoltage.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.value;
            this.ctrlVarLowerOutputValueVoltage.Size = new System.Drawing.Size(314, 26);
            this.ctrlVarLowerOutputValueVoltage.TabIndex = 145;
            this.ctrlVarLowerOutputValueVoltage.Text = "#LowerOutputValue#";
            this.ctrlVarLowerOutputValueVoltage.UnitsVisible = true;
            this.ctrlVarLowerOutputValueVoltage.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarLowerOutputValueVoltage.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Write;
            this.ctrlVarLowerOutputValueVoltage.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.EnterButton;
            this.ctrlVarLowerOutputValueVoltage.WriteVariableName = "VarWriteValue";
            // 
            // ctrlVarUpperOutputValueVoltage
            // 
            this.ctrlVarUpperOutputValueVoltage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarUpperOutputValueVoltage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ctrlVarUpperOutputValueVoltage.Location = new System.Drawing.Point(0, 198);
            this.ctrlVarUpperOutputValueVoltage.Name = "ctrlVarUpperOutputValueVoltage";
            this.ctrlVarUpperOutputValueVoltage.ShowBorder = false;
            this.ctrlVarUpperOutputValueVoltage.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.value;
            this.ctrlVarUpperOutputValueVoltage.Size = new System.Drawing.Size(314, 26);
            this.ctrlVarUpperOutputValueVoltage.TabIndex = 146;
            this.ctrlVarUpperOutputValueVoltage.Text = "#UpperOutputValue#";
            this.ctrlVarUpperOutputValueVoltage.UnitsVisible = true;
            this.ctrlVarUpperOutputValueVoltage.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarUpperOutputValueVoltage.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Write;
            this.ctrlVarUpperOutputValueVoltage.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.EnterButton;
            this.ctrlVarUpperOutputValueVoltage.WriteVariableName = "VarWriteValue";
            // 
            // btTeachSwitchPoint2
            // 
            this.btTeachSwitchPoint2.Location = new System.Drawing.Point(333, 143);
            this.btTeachSwitchPoint2.Name = "btTeachSwitchPoint2";
            this.btTeachSwitchPoint2.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btTeachSwitchPoint2.Size = new System.Drawing.Size(112, 25);
            this.btTeachSwitchPoint2.TabIndex = 5;
            this.btTeachSwitchPoint2.Text = "#Determine#";
            this.btTeachSwitchPoint2.UseVisualStyleBackColor = true;
            this.btTeachSwitchPoint2.ValueColor = System.Drawing.Color.Empty;
            // 
            // btTeachSwitchPoint1
            // 
            this.btTeachSwitchPoint1.Location = new System.Drawing.Point(333, 116);
            this.btTeachSwitchPoint1.Name = "btTeachSwitchPoint1";
            this.btTeachSwitchPoint1.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btTeachSwitchPoint1.Size = new System.Drawing.Size(112, 25);
            this.btTeachSwitchPoint1.TabIndex = 3;
            this.btTeachSwitchPoint1.Text = "#Determine#";
            this.btTeachSwitchPoint1.UseVisualStyleBackColor = true;
            this.btTeachSwitchPoint1.ValueColor = System.Drawing.Color.Empty;
            // 
            // ctrlSwitchModeAnalog
            // 
            this.ctrlSwitchModeAnalog.AccessType = SDKTYPELIBLib.enumSDKAccessType.ReadAndWrite;
            this.ctrlSwitchModeAnalog.AutoWrite = true;
            this.ctrlSwitchModeAnalog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ctrlSwitchModeAnalog.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.value;
            this.ctrlSwitchModeAnalog.Location = new System.Drawing.Point(388, 4);
            this.ctrlSwitchModeAnalog.Name = "ctrlSwitchModeAnalog";
            this.ctrlSwitchModeAnalog.ShowStatus = false;
            this.ctrlSwitchModeAnalog.Size = new System.Drawing.Size(287, 80);
            this.ctrlSwitchModeAnalog.TabIndex = 150;
            this.ctrlSwitchModeAnalog.UseValidity = true;
            // 
            // panelDistance
            // 
            this.panelDistance.Controls.Add(this.lblVoltage);
            this.panelDistance.Controls.Add(this.lblDistance);
            this.panelDistance.Location = new System.Drawing.Point(0, 230);
            this.panelDistance.Name = "panelDistance";
            this.panelDistance.Size = new System.Drawing.Size(509, 41);
            this.panelDistance.TabIndex = 151;
            // 
            // lblVoltage
            // 
            this.lblVoltage.AccessType = SDKTYPELIBLib.enumSDKAccessType.Read;
            this.lblVoltage.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(77)), ((System.Byte)(177)), ((System.Byte)(192)));
            this.lblVoltage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblVoltage.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblVoltage.ForeColor = System.Drawing.Color.White;
            this.lblVoltage.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.Caption;
            this.lblVoltage.Location = new System.Drawing.Point(279, 0);
            this.lblVoltage.Name = "lblVoltage";
            this.lblVoltage.Size = new System.Drawing.Size(228, 41);
            this.lblVoltage.TabIndex = 1;
            this.lblVoltage.Text = "VOLTAGE";
            this.lblVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVoltage.UseMnemonic = false;
            this.lblVoltage.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.EnterButton;
            // 
            // lblDistance
            // 
            this.lblDistance.AccessType = SDKTYPELIBLib.enumSDKAccessType.Read;
            this.lblDistance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(77)), ((System.Byte)(177)), ((System.Byte)(192)));
            this.lblDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDistance.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDistance.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.Caption;
            this.lblDistance.Location = new System.Drawing.Point(24, 0);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(228, 41);
            this.lblDistance.TabIndex = 0;
            this.lblDistance.Text = "DISTANCE";
            this.lblDistance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDistance.UseMnemonic = false;
            this.lblDistance.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.EnterButton;
            // 
            // ctrlVarLowerOutputValueCurrent
            // 
            this.ctrlVarLowerOutputValueCurrent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarLowerOutputValueCurrent.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ctrlVarLowerOutputValueCurrent.Location = new System.Drawing.Point(0, 170);
            this.ctrlVarLowerOutputValueCurrent.MaxLength = 8;
            this.ctrlVarLowerOutputValueCurrent.Name = "ctrlVarLowerOutputValueCurrent";
            this.ctrlVarLowerOutputValueCurrent.ShowBorder = false;
            this.ctrlVarLowerOutputValueCurrent.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.value;
            this.ctrlVarLowerOutputValueCurrent.Size = new System.Drawing.Size(314, 26);
            this.ctrlVarLowerOutputValueCurrent.TabIndex = 6;
            this.ctrlVarLowerOutputValueCurrent.Text = "#LowerOutputValue#";
            this.ctrlVarLowerOutputValueCurrent.UnitsVisible = true;
            this.ctrlVarLowerOutputValueCurrent.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarLowerOutputValueCurrent.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Write;
            this.ctrlVarLowerOutputValueCurrent.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.EnterButton;
            this.ctrlVarLowerOutputValueCurrent.WriteVariableName = "VarWriteValue";
            // 
            // ctrlVarUpperOutputValueCurrent
            // 
            this.ctrlVarUpperOutputValueCurrent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarUpperOutputValueCurrent.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ctrlVarUpperOutputValueCurrent.Location = new System.Drawing.Point(0, 198);
            this.ctrlVarUpperOutputValueCurrent.MaxLength = 8;
            this.ctrlVarUpperOutputValueCurrent.Name = "ctrlVarUpperOutputValueCurrent";
            this.ctrlVarUpperOutputValueCurrent.ShowBorder = false;
            this.ctrlVarUpperOutputValueCurrent.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.value;
            this.ctrlVarUpperOutputValueCurrent.Size = new System.Drawing.Size(314, 26);
            this.ctrlVarUpperOutputValueCurrent.TabIndex = 7;
            this.ctrlVarUpperOutputValueCurrent.Text = "#UpperOutputValue#";
            this.ctrlVarUpperOutputValueCurrent.UnitsVisible = true;
            this.ctrlVarUpperOutputValueCurrent.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarUpperOutputValueCurrent.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Write;
            this.ctrlVarUpperOutputValueCurrent.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.EnterButton;
            this.ctrlVarUpperOutputValueCurrent.WriteVariableName = "VarWriteValue";
            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.tooltiptext;
            this.btHelp.Location = new System.Drawing.Point(680, 2);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(33, 33);
            this.btHelp.TabIndex = 154;
            this.btHelp.TabStop = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // ctrlDisplayConfigurationOutputAnalog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.Controls.Add(this.btHelp);
            this.Controls.Add(this.ctrlVarUpperOutputValueCurrent);
            this.Controls.Add(this.ctrlVarLowerOutputValueCurrent);
            this.Controls.Add(this.panelDistance);
            this.Controls.Add(this.ctrlSwitchModeAnalog);
            this.Controls.Add(this.btTeachSwitchPoint1);
            this.Controls.Add(this.btTeachSwitchPoint2);
            this.Controls.Add(this.ctrlVarUpperOutputValueVoltage);
            this.Controls.Add(this.ctrlVarLowerOutputValueVoltage);
            this.Controls.Add(this.ctrlVarSwitchPoint2);
            this.Controls.Add(this.ctrlVarSwitchPoint1);
            this.Controls.Add(this.ctrlVarOutputType);
            this.Controls.Add(this.ctrlVarOutputMode);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplayConfigurationOutputAnalog";
            this.Size = new System.Drawing.Size(715, 276);
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.ctrlVarOutputMode, 0);
            this.Controls.SetChildIndex(this.ctrlVarOutputType, 0);
            this.Controls.SetChildIndex(this.ctrlVarSwitchPoint1, 0);
            this.Controls.SetChildIndex(this.ctrlVarSwitchPoint2, 0);
            this.Controls.SetChildIndex(this.ctrlVarLowerOutputValueVoltage, 0);
            this.Controls.SetChildIndex(this.ctrlVarUpperOutputValueVoltage, 0);
            this.Controls.SetChildIndex(this.btTeachSwitchPoint2, 0);
            this.Controls.SetChildIndex(this.btTeachSwitchPoint1, 0);
            this.Controls.SetChildIndex(this.ctrlSwitchModeAnalog, 0);
            this.Controls.SetChildIndex(this.panelDistance, 0);
            this.Controls.SetChildIndex(this.ctrlVarLowerOutputValueCurrent, 0);
            this.Controls.SetChildIndex(this.ctrlVarUpperOutputValueCurrent, 0);
            this.Controls.SetChildIndex(this.btHelp, 0);
            this.panelDistance.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        

        #region Methods


		#region Methodaccess
        public void SetOutput(int output)
        {
        }
        #endregion
        
        #endregion
    }
}

#pragma warning disable 1591

namespace SELBERO.PF.UCF77.UI.Display
{
    partial class ctrlDisplayConfigurationErrorHandling
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplayConfigurationErrorHandling));
            this.ctrlVarNoEcho = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.lblViewSelection = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.ctrlVarOutput1Analog = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarOutput1Switching = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarOutput2Switching = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarReplacementValueCurrent1 = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarReplacementValueVoltage1 = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.btHelp);
            this.panelTop.Size = new System.Drawing.Size(684, 36);
            this.panelTop.Controls.SetChildIndex(this.btHelp, 0);
            // 
            // ctrlVarNoEcho
            // 
            this.ctrlVarNoEcho.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarNoEcho.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarNoEcho.Location = new System.Drawing.Point(0, 4);
            this.ctrlVarNoEcho.Name = "ctrlVarNoEcho";
            this.ctrlVarNoEcho.ShowBorder = false;
            this.ctrlVarNoEcho.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.SDKShowEnumKey;
            this.ctrlVarNoEcho.Size = new System.Drawing.Size(382, 26);
            this.ctrlVarNoEcho.TabIndex = 138;
            this.ctrlVarNoEcho.Text = "#NoEcho#";
            this.ctrlVarNoEcho.UseValidity = true;
            this.ctrlVarNoEcho.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarNoEcho.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.SDKDropDownVariableControl;
            this.ctrlVarNoEcho.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            this.ctrlVarNoEcho.WriteVariableName = "VarWriteValue";
            // 
            // lblViewSelection
            // 
            this.lblViewSelection.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblViewSelection.Location = new System.Drawing.Point(24, 60);
            this.lblViewSelection.Name = "lblViewSelection";
            this.lblViewSelection.Size = new System.Drawing.Size(314, 24);
            this.lblViewSelection.TabIndex = 139;
            this.lblViewSelection.Text = "#OutputStateIdErrorOccurs#";
            this.lblViewSelection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblViewSelection.UseMnemonic = false;
            this.lblViewSelection.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            // 
            // ctrlVarOutput1Analog
            // 
            this.ctrlVarOutput1Analog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarOutput1Analog.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarOutput1Analog.Location = new System.Drawing.Point(0, 88);
            this.ctrlVarOutput1Analog.Name = "ctrlVarOutput1Analog";
            this.ctrlVarOutput1Analog.ShowBorder = false;
            this.ctrlVarOutput1Analog.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.SDKShowEnumKey;
            this.ctrlVarOutput1Analog.Size = new System.Drawing.Size(382, 26);
            this.ctrlVarOutput1Analog.TabIndex = 141;
            this.ctrlVarOutput1Analog.Text = "#Output1AnalogOutput#";
            this.ctrlVarOutput1Analog.UseValidity = true;
            this.ctrlVarOutput1Analog.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarOutput1Analog.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.SDKDropDownVariableControl;
            this.ctrlVarOutput1Analog.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            this.ctrlVarOutput1Analog.WriteVariableName = "VarWriteValue";
            // 
            // ctrlVarOutput1Switching
            // 
            this.ctrlVarOutput1Switching.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarOutput1Switching.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarOutput1Switching.Location = new System.Drawing.Point(0, 88);
            this.ctrlVarOutput1Switching.Name = "ctrlVarOutput1Switching";
            this.ctrlVarOutput1Switching.ShowBorder = false;
            this.ctrlVarOutput1Switching.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.SDKShowEnumKey;
            this.ctrlVarOutput1Switching.Size = new System.Drawing.Size(382, 26);
            this.ctrlVarOutput1Switching.TabIndex = 142;
            this.ctrlVarOutput1Switching.Text = "#Output1Switching#";
            this.ctrlVarOutput1Switching.UseValidity = true;
            this.ctrlVarOutput1Switching.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarOutput1Switching.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.SDKDropDownVariableControl;
            this.ctrlVarOutput1Switching.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            this.ctrlVarOutput1Switching.WriteVariableName = "VarWriteValue";
            // 
            // ctrlVarOutput2Switching
            // 
            this.ctrlVarOutput2Switching.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarOutput2Switching.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarOutput2Switching.Location = new System.Drawing.Point(0, 116);
            this.ctrlVarOutput2Switching.Name = "ctrlVarOutput2Switching";
            this.ctrlVarOutput2Switching.ShowBorder = false;
            this.ctrlVarOutput2Switching.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.SDKShowEnumKey;
            this.ctrlVarOutput2Switching.Size = new System.Drawing.Size(382, 26);
            this.ctrlVarOutput2Switching.TabIndex = 143;
            this.ctrlVarOutput2Switching.Text = "#Output2Switching#";
            this.ctrlVarOutput2Switching.UseValidity = true;
            this.ctrlVarOutput2Switching.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarOutput2Switching.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.SDKDropDownVariableControl;
            this.ctrlVarOutput2Switching.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            this.ctrlVarOutput2Switching.WriteVariableName = "VarWriteValue";
            // 
            // ctrlVarReplacementValueCurrent1
            // 
            this.ctrlVarReplacementValueCurrent1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarReplacementValueCurrent1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarReplacementValueCurrent1.Location = new System.Drawing.Point(398, 88);
            this.ctrlVarReplacementValueCurrent1.Name = "ctrlVarReplacementValueCurrent1";
            this.ctrlVarReplacementValueCurrent1.ShowBorder = false;
            this.ctrlVarReplacementValueCurrent1.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.SDKShowEnumKey;
            this.ctrlVarReplacementValueCurrent1.Size = new System.Drawing.Size(282, 26);
            this.ctrlVarReplacementValueCurrent1.TabIndex = 153;
            this.ctrlVarReplacementValueCurrent1.Text = "#ErrorReplacementValue#";
            this.ctrlVarReplacementValueCurrent1.UnitsVisible = true;
            this.ctrlVarReplacementValueCurrent1.UseValidity = true;
            this.ctrlVarReplacementValueCurrent1.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarReplacementValueCurrent1.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.SDKNumericVariableControl;
            this.ctrlVarReplacementValueCurrent1.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            this.ctrlVarReplacementValueCurrent1.WriteVariableName = "VarWriteValue";
            // 
            // ctrlVarReplacementValueVoltage1
            // 
            this.ctrlVarReplacementValueVoltage1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarReplacementValueVoltage1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarReplacementValueVoltage1.Location = new System.Drawing.Point(398, 88);
            this.ctrlVarReplacementValueVoltage1.Name = "ctrlVarReplacementValueVoltage1";
            this.ctrlVarReplacementValueVoltage1.ShowBorder = false;
            this.ctrlVarReplacementValueVoltage1.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.SDKShowEnumKey;
            this.ctrlVarReplacementValueVoltage1.Size = new System.Drawing.Size(282, 26);
            this.ctrlVarReplacementValueVoltage1.TabIndex = 155;
            this.ctrlVarReplacementValueVoltage1.Text = "#ErrorReplacementValue#";
            this.ctrlVarReplacementValueVoltage1.UnitsVisible = true;
            this.ctrlVarReplacementValueVoltage1.UseValidity = true;
            this.ctrlVarReplacementValueVoltage1.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarReplacementValueVoltage1.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.SDKNumericVariableControl;
            this.ctrlVarReplacementValueVoltage1.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            this.ctrlVarReplacementValueVoltage1.WriteVariableName = "VarWriteValue";
            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.Value;
            this.btHelp.Location = new System.Drawing.Point(649, 2);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(33, 33);
            this.btHelp.TabIndex = 148;
            this.btHelp.TabStop = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // ctrlDisplayConfigurationErrorHandling
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.Controls.Add(this.ctrlVarReplacementValueVoltage1);
            this.Controls.Add(this.ctrlVarReplacementValueCurrent1);
            this.Controls.Add(this.ctrlVarOutput1Switching);
            this.Controls.Add(this.ctrlVarOutput1Analog);
            this.Controls.Add(this.lblViewSelection);
            this.Controls.Add(this.ctrlVarNoEcho);
            this.Controls.Add(this.ctrlVarOutput2Switching);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplayConfigurationErrorHandling";
            this.Size = new System.Drawing.Size(684, 151);
            this.Controls.SetChildIndex(this.ctrlVarOutput2Switching, 0);
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.ctrlVarNoEcho, 0);
            this.Controls.SetChildIndex(this.lblViewSelection, 0);
            this.Controls.SetChildIndex(this.ctrlVarOutput1Analog, 0);
            this.Controls.SetChildIndex(this.ctrlVarOutput1Switching, 0);
            this.Controls.SetChildIndex(this.ctrlVarReplacementValueCurrent1, 0);
            this.Controls.SetChildIndex(this.ctrlVarReplacementValueVoltage1, 0);
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        private BaseUI.GenericControl.BaseLabel lblViewSelection;
        private UI.Controls.ctrlUCF77VariableControl ctrlVarOutput1Analog;
        private UI.Controls.ctrlUCF77VariableControl ctrlVarOutput1Switching;
        private UI.Controls.ctrlUCF77VariableControl ctrlVarOutput2Switching;
        private UI.Controls.ctrlUCF77VariableControl ctrlVarReplacementValueCurrent1;
        private UI.Controls.ctrlUCF77VariableControl ctrlVarReplacementValueVoltage1;
        private BaseUI.GenericControl.BaseButton btHelp;
        private UI.Controls.ctrlUCF77VariableControl ctrlVarNoEcho;

    }
}

#pragma warning restore 1591

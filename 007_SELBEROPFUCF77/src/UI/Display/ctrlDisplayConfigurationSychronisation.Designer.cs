#pragma warning disable 1591

namespace SELBERO.PF.UCF77.UI.Display
{
    partial class ctrlDisplayConfigurationSychronisation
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplayConfigurationSychronisation));
            this.ctrlVarSynchronizationMode = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.btHelp);
            this.panelTop.Size = new System.Drawing.Size(498, 36);
            this.panelTop.Controls.SetChildIndex(this.btHelp, 0);
            // 
            // ctrlVarSynchronizationMode
            // 
            this.ctrlVarSynchronizationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarSynchronizationMode.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarSynchronizationMode.Location = new System.Drawing.Point(0, 4);
            this.ctrlVarSynchronizationMode.Name = "ctrlVarSynchronizationMode";
            this.ctrlVarSynchronizationMode.ShowBorder = false;
            this.ctrlVarSynchronizationMode.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.SDKShowEnumKey;
            this.ctrlVarSynchronizationMode.Size = new System.Drawing.Size(459, 26);
            this.ctrlVarSynchronizationMode.TabIndex = 138;
            this.ctrlVarSynchronizationMode.Text = "#SynchronizationMode#";
            this.ctrlVarSynchronizationMode.UseValidity = true;
            this.ctrlVarSynchronizationMode.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarSynchronizationMode.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.SDKDropDownVariableControl;
            this.ctrlVarSynchronizationMode.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediate;
            this.ctrlVarSynchronizationMode.WriteVariableName = "VarWriteValue";
            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.Value;
            this.btHelp.Location = new System.Drawing.Point(462, 2);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(33, 33);
            this.btHelp.TabIndex = 155;
            this.btHelp.TabStop = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // ctrlDisplayConfigurationSychronisation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.Controls.Add(this.ctrlVarSynchronizationMode);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplayConfigurationSychronisation";
            this.Size = new System.Drawing.Size(498, 55);
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.ctrlVarSynchronizationMode, 0);
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        private BaseUI.GenericControl.BaseButton btHelp;
        private UI.Controls.ctrlUCF77VariableControl ctrlVarSynchronizationMode;

    }
}

#pragma warning restore 1591

/*
 * Builds the "Service" menu page, which holds a button for restoring factory settings, a
 * locator-indication control shown as an enum label button, and a help button in the top panel.
 * InitializeComponent creates and positions the controls. The constructor then assigns each one
 * its VAR variable name and connects the help button to the inherited click handler. The locator
 * control starts hidden, and because no AccessType is set here it keeps that control's default
 * access.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SELBERO.PF.UCF77.Dtm;
using SELBERO.PF.UCF77.UI.Controls;

namespace SELBERO.PF.UCF77.UI.Display
{
    /// <summary>
    /// Menu "Service".
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ctrlDisplayServiceOperations : ctrlDisplayUCF77Base
    {
        #region fields

        private System.ComponentModel.Container components;
        /// <summary>
        /// Button bound to VAR.ButtonRestoreFactorySettings and placed at (24, 4), above the
        /// locator control at y = 60.
        /// </summary>
        private SELBERO.BaseUI.GenericControl.BaseButton btResetToFactoryDefaults;
        private SELBERO.BaseUI.GenericControl.BaseButton btHelp;
        /// <summary>
        /// Enum label button for the locator indication; it writes its value when focus leaves the
        /// control.
        /// </summary>
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarLocatorIndication;

        #endregion

        #region constructor

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        public ctrlDisplayServiceOperations()
            : base(VAR.MenuService.ToString(),false,false,"")
        {
            // Creates the child controls, so it has to run before any of the VariableName
            // assignments below.
            InitializeComponent();

            // Help
            HelpContextId = "html\\SensorService.html";
            this.btHelp.VariableName = VAR.ButtonContextHelp.ToString();
            // The help page comes from HelpContextId, which is set just above; the click logic
            // itself is in the base class.
            this.btHelp.Click += new System.EventHandler(base.btHelp_Click);

            //Button
            this.btResetToFactoryDefaults.VariableName = VAR.ButtonRestoreFactorySettings.ToString();

            //Variable
            this.ctrlVarLocatorIndication.VariableName = VAR.VarLocatorIndication.ToString();

        }

        #endregion

        #region Methods

        /// <summary>
        /// Windows generated method can not be changed
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The components field is released only during explicit disposal and only when it
            // exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs in every case so the base class also disposes of its own resources.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplayServiceOperations));
            this.ctrlVarLocatorIndication = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.btResetToFactoryDefaults = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.btHelp);
            this.panelTop.Size = new System.Drawing.Size(387, 36);
            this.panelTop.Controls.SetChildIndex(this.btHelp, 0);
            // 
            // ctrlVarLocatorIndication
            // 
            this.ctrlVarLocatorIndication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarLocatorIndication.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarLocatorIndication.Location = new System.Drawing.Point(0, 60);
            this.ctrlVarLocatorIndication.Name = "ctrlVarLocatorIndication";
            this.ctrlVarLocatorIndication.ShowBorder = false;
            this.ctrlVarLocatorIndication.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.SDK_SHOW_APPLICATION_ENUMITEMS;
            this.ctrlVarLocatorIndication.Size = new System.Drawing.Size(382, 26);
            this.ctrlVarLocatorIndication.TabIndex = 138;
            this.ctrlVarLocatorIndication.Text = "#LocatorIndication#";
            this.ctrlVarLocatorIndication.UseValidity = true;
            this.ctrlVarLocatorIndication.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarLocatorIndication.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ControlEnumLabelButton;
            this.ctrlVarLocatorIndication.Visible = false;
            this.ctrlVarLocatorIndication.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK_WRITE_ON_LEAVING;
            this.ctrlVarLocatorIndication.WriteVariableName = "VarWriteValue";
            // 
            // btResetToFactoryDefaults
            // 
            this.btResetToFactoryDefaults.Location = new System.Drawing.Point(24, 4);
            this.btResetToFactoryDefaults.Name = "btResetToFactoryDefaults";
            this.btResetToFactoryDefaults.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btResetToFactoryDefaults.Size = new System.Drawing.Size(246, 25);
            this.btResetToFactoryDefaults.TabIndex = 150;
            this.btResetToFactoryDefaults.Text = "#ResetToFactoryDefaults#";
            this.btResetToFactoryDefaults.UseVisualStyleBackColor = true;
            this.btResetToFactoryDefaults.ValueColor = System.Drawing.Color.Empty;
            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.SDK_LABEL_USAGE_SCREEN;
            this.btHelp.Location = new System.Drawing.Point(351, 2);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(33, 33);
            this.btHelp.TabIndex = 151;
            this.btHelp.TabStop = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // ctrlDisplayServiceOperations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.Controls.Add(this.btResetToFactoryDefaults);
            this.Controls.Add(this.ctrlVarLocatorIndication);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplayServiceOperations";
            this.Size = new System.Drawing.Size(387, 93);
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.ctrlVarLocatorIndication, 0);
            this.Controls.SetChildIndex(this.btResetToFactoryDefaults, 0);
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
    }
}

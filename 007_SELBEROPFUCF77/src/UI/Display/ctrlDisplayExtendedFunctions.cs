/*
 * A pop-up of four image buttons in one column of the inherited panelData, named by
 * VAR.MenuExtendedFunctions. InitializeComponent creates and places the buttons, then the
 * constructor sets each button's VariableName to a VAR member name. The buttons are 34 px high and
 * start at y = 1, 41, 81 and 121, a 40 px step, so the last ends at 155 inside the 159 px panel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using CwLib = CWGenericSDKModule;
using xpWhk = CWGenericSDKModule;
using FSControl = SELBERO.BaseUI.GenericControl; 
using System.Runtime.InteropServices;
using System.Drawing;
using BaseUi = SELBERO.PF.BaseUi;
using Dtm = SELBERO.PF.UCF77.Dtm;

namespace SELBERO.PF.UCF77.UI.Display
{
    [ComVisible(false)]
    public class ctrlDisplayExtendedFunctions : BaseUi.UI.Display.ctrlBaseDisplayExtendedFunctions
    {

        #region Windows Form Designer generated code

        private System.ComponentModel.Container components;
        private SELBERO.BaseUI.GenericControl.BaseButton btPrint;
        private SELBERO.BaseUI.GenericControl.BaseButton btSaveData;
        private SELBERO.BaseUI.GenericControl.BaseButton btHelp;
        private SELBERO.BaseUI.GenericControl.BaseButton btLoadData;
        #endregion

        public ctrlDisplayExtendedFunctions()
            : base(Dtm.VAR.MenuExtendedFunctions.ToString(),"")
		{
			InitializeComponent();

            this.CloseOnLeave = true;
            this.BorderColor = Color.FromArgb(100, 120, 137);
            // The names are set after InitializeComponent because the button fields stay null
            // until that call creates them.
            this.btLoadData.VariableName = Dtm.VAR.ButtonLoadData.ToString();
            this.btSaveData.VariableName = Dtm.VAR.ButtonSaveData.ToString();
            this.btPrint.VariableName = Dtm.VAR.ButtonPrint.ToString();
            this.btHelp.VariableName = Dtm.VAR.ButtonHelp.ToString();

		}

		override protected void Dispose(Boolean disposing)
		{
            if ( disposing && (this.components != null) )
				components.Dispose();
			base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// ATTENTION: The following code is necessary for the Windows Form Designer
        /// and must not be changed.
        /// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplayExtendedFunctions));
            this.btPrint = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btSaveData = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btLoadData = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.panelData.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelData
            // 
            this.panelData.Controls.Add(this.btHelp);
            this.panelData.Controls.Add(this.btPrint);
            this.panelData.Controls.Add(this.btSaveData);
            this.panelData.Controls.Add(this.btLoadData);
            this.panelData.Size = new System.Drawing.Size(107, 159);
            // 
            // btPrint
            // 
            this.btPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btPrint.HelpContextId = null;
            this.btPrint.Image = ((System.Drawing.Image)(resources.GetObject("btPrint.Image")));
            this.btPrint.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.Legend;
            this.btPrint.Location = new System.Drawing.Point(19, 81);
            this.btPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btPrint.Name = "btPrint";
            this.btPrint.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btPrint.Size = new System.Drawing.Size(71, 34);
            this.btPrint.TabIndex = 54;
            this.btPrint.TabStop = false;
            this.btPrint.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // btSaveData
            // 
            this.btSaveData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btSaveData.HelpContextId = null;
            this.btSaveData.Image = ((System.Drawing.Image)(resources.GetObject("btSaveData.Image")));
            this.btSaveData.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.Legend;
            this.btSaveData.Location = new System.Drawing.Point(19, 1);
            this.btSaveData.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btSaveData.Name = "btSaveData";
            this.btSaveData.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btSaveData.Size = new System.Drawing.Size(71, 34);
            this.btSaveData.TabIndex = 53;
            this.btSaveData.TabStop = false;
            this.btSaveData.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // btLoadData
            // 
            this.btLoadData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btLoadData.HelpContextId = null;
            this.btLoadData.Image = ((System.Drawing.Image)(resources.GetObject("btLoadData.Image")));
            this.btLoadData.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.Legend;
            this.btLoadData.Location = new System.Drawing.Point(19, 41);
            this.btLoadData.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btLoadData.Name = "btLoadData";
            this.btLoadData.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btLoadData.Size = new System.Drawing.Size(71, 34);
            this.btLoadData.TabIndex = 52;
            this.btLoadData.TabStop = false;
            this.btLoadData.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btHelp.HelpContextId = null;
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.Legend;
            this.btHelp.Location = new System.Drawing.Point(19, 121);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(71, 34);
            this.btHelp.TabIndex = 55;
            this.btHelp.TabStop = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // ctrlDisplayExtendedFunctions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.Name = "ctrlDisplayExtendedFunctions";
            this.Size = new System.Drawing.Size(111, 199);
            this.panelData.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
	}
}

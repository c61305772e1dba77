/*
 * Asks the user how to settle differing parameters: read them from the device, write them to it,
 * or cancel. Each of the three buttons carries a Tag string and shares one click handler. That
 * handler writes the pressed button's Tag into a connect variable through WriteVariable, then
 * closes the UI. The constructor must run InitializeComponent before it sets button names, tags
 * and handlers, because those controls are created there.
 */
using SDKTYPELIBLib;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SELBERO.BaseUI;
using SELBERO.BaseUI.GenericControl;
using SELBERO.PF.UCF77.Dtm;

namespace SELBERO.PF.UCF77.UI.Display
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ctrlDisplayUpDownload : ctrlDisplayUCF77Base
    {
        #region Windows Form Designer generated code	

        /// <summary>
        /// This constructor is used by the Windows Form designer.
        /// </summary>
        public ctrlDisplayUpDownload() : base(VAR.MenuConnectUpDownload.ToString(), false, false, "")
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();

            HelpContextId = @"html\ParameterMatching.html";

            btHelp.VariableName = VAR.ButtonContextHelp.ToString();
            btHelp.Click += btHelp_Click;

            // cancel button
            btCancel.VariableName = VAR.ButtonCancel.ToString();
            // An empty Tag is still not null, so Cancel also passes the handler's check, writes an
            // empty value and closes the UI.
            btCancel.Tag = "";

            // Download button
            btDownload.VariableName = VAR.ButtonConnectDownload.ToString();
            btDownload.Tag = "DOWNLOAD";

            // Upload button
            btUpload.VariableName = VAR.ButtonConnectUpload.ToString();
            btUpload.Tag = "UPLOAD";

            // Add click handler
            btCancel.Click += btOK_Click;
            btDownload.Click += btOK_Click;
            btUpload.Click += btOK_Click;

            lblComment.VariableName = VAR.LabelConnectUpDownload.ToString();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplayUpDownload));
            this.btUpload = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btCancel = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.lblComment = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.btDownload = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Size = new System.Drawing.Size(508, 36);
            // 
            // btUpload
            // 
            this.btUpload.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btUpload.HelpContextId = null;
            this.btUpload.Location = new System.Drawing.Point(82, 7);
            this.btUpload.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btUpload.Name = "btUpload";
            this.btUpload.OnlyLabelObserver = true;
            this.btUpload.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btUpload.Size = new System.Drawing.Size(171, 28);
            this.btUpload.TabIndex = 148;
            this.btUpload.Text = "#Read data from device#";
            this.btUpload.UseHandling = false;
            this.btUpload.ValueColor = System.Drawing.SystemColors.Control;
            this.btUpload.VariableName = "ButtonDiscard";
            // 
            // btCancel
            // 
            this.btCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btCancel.HelpContextId = null;
            this.btCancel.Location = new System.Drawing.Point(437, 7);
            this.btCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btCancel.Name = "btCancel";
            this.btCancel.OnlyLabelObserver = true;
            this.btCancel.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btCancel.Size = new System.Drawing.Size(171, 28);
            this.btCancel.TabIndex = 149;
            this.btCancel.Text = "#Cancel#";
            this.btCancel.UseHandling = false;
            this.btCancel.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // lblComment
            // 
            this.lblComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComment.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComment.Location = new System.Drawing.Point(0, 1);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(611, 51);
            this.lblComment.TabIndex = 150;
            this.lblComment.Text = "#The Dtm parameter are different from the device parameters.#";
            this.lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblComment.UseMnemonic = false;
            this.lblComment.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.WriteValueChange;
            // 
            // btDownload
            // 
            this.btDownload.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btDownload.HelpContextId = null;
            this.btDownload.Location = new System.Drawing.Point(260, 7);
            this.btDownload.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btDownload.Name = "btDownload";
            this.btDownload.OnlyLabelObserver = true;
            this.btDownload.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btDownload.Size = new System.Drawing.Size(171, 28);
            this.btDownload.TabIndex = 151;
            this.btDownload.Text = "#Write data to device#";
            this.btDownload.UseHandling = false;
            this.btDownload.ValueColor = System.Drawing.SystemColors.Control;
            this.btDownload.VariableName = "ButtonDiscard";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btHelp);
            this.panelButtons.Controls.Add(this.btCancel);
            this.panelButtons.Controls.Add(this.btDownload);
            this.panelButtons.Controls.Add(this.btUpload);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 52);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(611, 41);
            this.panelButtons.TabIndex = 152;
            // 
            // btHelp
            // 
            this.btHelp.HelpContextId = null;
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.eslValue;
            this.btHelp.Location = new System.Drawing.Point(3, 4);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(33, 33);
            this.btHelp.TabIndex = 157;
            this.btHelp.TabStop = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // ctrlDisplayUpDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.panelButtons);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplayUpDownload";
            this.ShowHeadline = false;
            this.ShowLogo = false;
            this.Size = new System.Drawing.Size(611, 93);
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.panelButtons, 0);
            this.Controls.SetChildIndex(this.lblComment, 0);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.Container components;
        private SELBERO.BaseUI.GenericControl.BaseButton btUpload;
        private SELBERO.BaseUI.GenericControl.BaseLabel lblComment;
        private SELBERO.BaseUI.GenericControl.BaseButton btDownload;
        private System.Windows.Forms.Panel panelButtons;
        private SELBERO.BaseUI.GenericControl.BaseButton btHelp;
        private SELBERO.BaseUI.GenericControl.BaseButton btCancel;
        #endregion


        private void btOK_Click(object sender, EventArgs e)
        {
            BaseButton btPressed = sender as BaseButton;
            // If the sender is not a BaseButton or has no Tag, nothing is written and the UI stays
            // open.
            if ((btPressed != null) && (btPressed.Tag != null))
            {
                // For example, pressing "Read data from device" writes "UPLOAD" to
                // VarConnectUpdownload under the manager's write menu name.
                WriteVariable(enumSDKAccessType.satWrite, DisplayManager.WriteMenuName, VAR.VarConnectUpdownload.ToString(), btPressed.Tag.ToString());

                DisplayManager.CloseUI();
            }
        }
    }
}

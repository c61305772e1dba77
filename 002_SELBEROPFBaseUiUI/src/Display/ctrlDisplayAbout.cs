using System;
using System.ComponentModel;
using SELBERO.BaseUI.GenericControl;
using System.Windows.Forms;
using SELBERO.PF.BaseUi.General;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace SELBERO.PF.BaseUi.UI.Display
{
    [ComVisible(false)]
    public class ctrlDisplayAbout : ctrlBaseDisplayControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ctrlDisplayAbout()
            : this(String.Empty)
        {
        }
        public ctrlDisplayAbout(string displayname)
            : base(displayname, false)
        {
            // The read-only colors are set after InitializeComponent, because the labels exist
            // only from then on.
            InitializeComponent();

            // Some features
            lblDeviceInfo.BackColor = UiConsts.CCOLOR_READONLY;
            lblDTMVersion.BackColor = UiConsts.CCOLOR_READONLY;
            lblBuildDate.BackColor = UiConsts.CCOLOR_READONLY;

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region designer
        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.baseLabel1 = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.lblLinkPF = new System.Windows.Forms.LinkLabel();
            this.lblDeviceInfo = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.lblCDeviceInfo = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.lblDTMVersion = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.lblCDTMVersion = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.lblBuildDate = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.lblCBuildDate = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Size = new System.Drawing.Size(265, 36);
            // 
            // baseLabel1
            // 
            this.baseLabel1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.baseLabel1.Location = new System.Drawing.Point(36, 242);
            this.baseLabel1.Name = "baseLabel1";
            this.baseLabel1.Size = new System.Drawing.Size(268, 22);
            this.baseLabel1.TabIndex = 12;
            this.baseLabel1.Text = "© Devicemaker SE";
            this.baseLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.baseLabel1.UseMnemonic = false;
            this.baseLabel1.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.DirectIfPossible;
            // 
            // lblLinkPF
            // 
            this.lblLinkPF.BackColor = System.Drawing.Color.Transparent;
            this.lblLinkPF.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLinkPF.Location = new System.Drawing.Point(36, 271);
            this.lblLinkPF.Name = "lblLinkPF";
            this.lblLinkPF.Size = new System.Drawing.Size(268, 22);
            this.lblLinkPF.TabIndex = 90;
            this.lblLinkPF.TabStop = true;
            this.lblLinkPF.Text = "http://www.devicemaker.example";
            this.lblLinkPF.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLinkPF.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblLinkPF_LinkClicked);
            // 
            // lblDeviceInfo
            // 
            this.lblDeviceInfo.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAccessTypeReadOnly;
            this.lblDeviceInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDeviceInfo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeviceInfo.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.ControlTextVariable;
            this.lblDeviceInfo.Location = new System.Drawing.Point(36, 68);
            this.lblDeviceInfo.Name = "lblDeviceInfo";
            this.lblDeviceInfo.Size = new System.Drawing.Size(201, 22);
            this.lblDeviceInfo.TabIndex = 98;
            this.lblDeviceInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDeviceInfo.UseMnemonic = false;
            this.lblDeviceInfo.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.DirectIfPossible;
            // 
            // lblCDeviceInfo
            // 
            this.lblCDeviceInfo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCDeviceInfo.Location = new System.Drawing.Point(36, 39);
            this.lblCDeviceInfo.Name = "lblCDeviceInfo";
            this.lblCDeviceInfo.Size = new System.Drawing.Size(195, 22);
            this.lblCDeviceInfo.TabIndex = 99;
            this.lblCDeviceInfo.Text = "#DeviceInfo#";
            this.lblCDeviceInfo.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lblCDeviceInfo.UseMnemonic = false;
            this.lblCDeviceInfo.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.DirectIfPossible;
            // 
            // lblDTMVersion
            // 
            this.lblDTMVersion.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAccessTypeReadOnly;
            this.lblDTMVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDTMVersion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDTMVersion.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.ControlTextVariable;
            this.lblDTMVersion.Location = new System.Drawing.Point(36, 126);
            this.lblDTMVersion.Name = "lblDTMVersion";
            this.lblDTMVersion.Size = new System.Drawing.Size(201, 22);
            this.lblDTMVersion.TabIndex = 100;
            this.lblDTMVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDTMVersion.UseMnemonic = false;
            this.lblDTMVersion.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.DirectIfPossible;
            // 
            // lblCDTMVersion
            // 
            this.lblCDTMVersion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCDTMVersion.Location = new System.Drawing.Point(36, 97);
            this.lblCDTMVersion.Name = "lblCDTMVersion";
            this.lblCDTMVersion.Size = new System.Drawing.Size(195, 22);
            this.lblCDTMVersion.TabIndex = 101;
            this.lblCDTMVersion.Text = "#DTMVersion#";
            this.lblCDTMVersion.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lblCDTMVersion.UseMnemonic = false;
            this.lblCDTMVersion.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.DirectIfPossible;
            // 
            // lblBuildDate
            // 
            this.lblBuildDate.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAccessTypeReadOnly;
            this.lblBuildDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBuildDate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBuildDate.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.ControlTextVariable;
            this.lblBuildDate.Location = new System.Drawing.Point(36, 184);
            this.lblBuildDate.Name = "lblBuildDate";
            this.lblBuildDate.Size = new System.Drawing.Size(201, 22);
            this.lblBuildDate.TabIndex = 102;
            this.lblBuildDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblBuildDate.UseMnemonic = false;
            this.lblBuildDate.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.DirectIfPossible;
            // 
            // lblCBuildDate
            // 
            this.lblCBuildDate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCBuildDate.Location = new System.Drawing.Point(36, 155);
            this.lblCBuildDate.Name = "lblCBuildDate";
            this.lblCBuildDate.Size = new System.Drawing.Size(195, 22);
            this.lblCBuildDate.TabIndex = 103;
            this.lblCBuildDate.Text = "#BuildDate#";
            this.lblCBuildDate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lblCBuildDate.UseMnemonic = false;
            this.lblCBuildDate.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.DirectIfPossible;
            // 
            // ctrlDisplayAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.Controls.Add(this.lblBuildDate);
            this.Controls.Add(this.lblCBuildDate);
            this.Controls.Add(this.lblDTMVersion);
            this.Controls.Add(this.lblCDTMVersion);
            this.Controls.Add(this.lblDeviceInfo);
            this.Controls.Add(this.lblCDeviceInfo);
            this.Controls.Add(this.lblLinkPF);
            this.Controls.Add(this.baseLabel1);
            this.Name = "ctrlDisplayAbout";
            this.ShowHeadline = true;
            this.Size = new System.Drawing.Size(265, 307);
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.baseLabel1, 0);
            this.Controls.SetChildIndex(this.lblLinkPF, 0);
            this.Controls.SetChildIndex(this.lblCDeviceInfo, 0);
            this.Controls.SetChildIndex(this.lblDeviceInfo, 0);
            this.Controls.SetChildIndex(this.lblCDTMVersion, 0);
            this.Controls.SetChildIndex(this.lblDTMVersion, 0);
            this.Controls.SetChildIndex(this.lblCBuildDate, 0);
            this.Controls.SetChildIndex(this.lblBuildDate, 0);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Process.Start passes the link text to the shell, which opens it with the default
        /// handler; any launch failure is swallowed, so the click then has no effect.
        /// </summary>
        private void lblLinkPF_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(lblLinkPF.Text);
            }
            catch (Exception)
            {
            }
        }

        [DefaultValue("")]
        public string VariableDevice
        {
            get { return lblDeviceInfo.VariableName; }
            set { lblDeviceInfo.VariableName = value; }
        }
        /// <summary>
        /// Unlike the version and build-date properties, the device caption and value labels take
        /// separate variables.
        /// </summary>
        [DefaultValue("")]
        public string VariableLabelDevice
        {
            get { return lblCDeviceInfo.VariableName; }
            set { lblCDeviceInfo.VariableName = value; }
        }
        [DefaultValue("")]
        public string VariableVersion
        {
            get { return lblCDTMVersion.VariableName; }
            // The caption and value labels share one variable. The getter reads only the caption
            // label, so the two stay equal only when set through this property.
            set { lblCDTMVersion.VariableName = value; lblDTMVersion.VariableName = value; }
        }
        [DefaultValue("")]
        public string VariableBuildDate
        {
            get { return lblCBuildDate.VariableName; }
            set { lblCBuildDate.VariableName = value; lblBuildDate.VariableName = value; }
        }
        private BaseLabel baseLabel1;
        private LinkLabel lblLinkPF;
        private BaseLabel lblDeviceInfo;
        private BaseLabel lblCDeviceInfo;
        private BaseLabel lblDTMVersion;
        private BaseLabel lblCDTMVersion;
        private BaseLabel lblBuildDate;
        private BaseLabel lblCBuildDate;
        #endregion

    }
}

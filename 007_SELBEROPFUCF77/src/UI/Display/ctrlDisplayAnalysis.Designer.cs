using SELBERO.BaseUI.GenericControl;
namespace SELBERO.PF.UCF77.UI.Display {
    partial class ctrlDisplayAnalysis {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

       #region Component Designer generated code

        /// <summary> 
        /// Required method for designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplayAnalysis));
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.panelSuppressionAreas = new System.Windows.Forms.Panel();
            this.panelSuppression = new System.Windows.Forms.Panel();
            this.ctrlSupressionArea10 = new SELBERO.PF.UCF77.UI.Controls.ctrlSupressionArea();
            this.ctrlSupressionArea9 = new SELBERO.PF.UCF77.UI.Controls.ctrlSupressionArea();
            this.ctrlSupressionArea8 = new SELBERO.PF.UCF77.UI.Controls.ctrlSupressionArea();
            this.ctrlSupressionArea7 = new SELBERO.PF.UCF77.UI.Controls.ctrlSupressionArea();
            this.ctrlSupressionArea6 = new SELBERO.PF.UCF77.UI.Controls.ctrlSupressionArea();
            this.ctrlSupressionArea5 = new SELBERO.PF.UCF77.UI.Controls.ctrlSupressionArea();
            this.ctrlSupressionArea4 = new SELBERO.PF.UCF77.UI.Controls.ctrlSupressionArea();
            this.ctrlSupressionArea3 = new SELBERO.PF.UCF77.UI.Controls.ctrlSupressionArea();
            this.ctrlSupressionArea2 = new SELBERO.PF.UCF77.UI.Controls.ctrlSupressionArea();
            this.ctrlSupressionArea1 = new SELBERO.PF.UCF77.UI.Controls.ctrlSupressionArea();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btClearSuppression = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.lblAreaHeadline = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.ctrlVarEchoSuppression = new SELBERO.BaseUI.GenericControl.ctrlVariableControl();
            this.panelEchoSuppression = new SELBERO.BaseUI.GenericControl.BasePanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btStartAutomaticEchoSuppression = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btLoadFile = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btSaveFile = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.ctrlEchoDiagramm = new SELBERO.PF.UCF77.UI.Controls.ctrlEchoDiagramm();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.ctrlEchoOccurenceFreq = new SELBERO.BaseUI.GenericControl.ctrlVariableControl();
            this.ctrlEchoReserve = new SELBERO.BaseUI.GenericControl.ctrlVariableControl();
            this.ctrlEchoSuppressed = new SELBERO.BaseUI.GenericControl.ctrlVariableControl();
            this.ctrlEchoAmplitude = new SELBERO.BaseUI.GenericControl.ctrlVariableControl();
            this.ctrlEchoDistance = new SELBERO.BaseUI.GenericControl.ctrlVariableControl();
            this.ctrlEchoNumber = new SELBERO.BaseUI.GenericControl.ctrlVariableControl();
            this.lblDetailedInfor = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.lblSampleMode = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.lblDisplay = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.rdSampleSingle = new SELBERO.BaseUI.GenericControl.BaseRadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rdSampleContinous = new SELBERO.BaseUI.GenericControl.BaseRadioButton();
            this.rdSample50 = new SELBERO.BaseUI.GenericControl.BaseRadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.rdDisplayAll = new SELBERO.BaseUI.GenericControl.BaseRadioButton();
            this.rdDisplay1 = new SELBERO.BaseUI.GenericControl.BaseRadioButton();
            this.btSampleStop = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btSampleStart = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btClear = new System.Windows.Forms.Button();
            this.btZoom = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelSuppressionAreas.SuspendLayout();
            this.panelSuppression.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelEchoSuppression.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Size = new System.Drawing.Size(508, 36);
            // 
            // btHelp
            // 
            this.btHelp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btHelp.BackColor = System.Drawing.Color.White;
            this.btHelp.HelpContextId = null;
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.Static;
            this.btHelp.Location = new System.Drawing.Point(842, 2);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(40, 40);
            this.btHelp.TabIndex = 147;
            this.btHelp.TabStop = false;
            this.btHelp.UseVisualStyleBackColor = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // panelSuppressionAreas
            // 
            this.panelSuppressionAreas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSuppressionAreas.Controls.Add(this.panelSuppression);
            this.panelSuppressionAreas.Controls.Add(this.panel1);
            this.panelSuppressionAreas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSuppressionAreas.Location = new System.Drawing.Point(0, 52);
            this.panelSuppressionAreas.Name = "panelSuppressionAreas";
            this.panelSuppressionAreas.Padding = new System.Windows.Forms.Padding(1);
            this.panelSuppressionAreas.Size = new System.Drawing.Size(212, 302);
            this.panelSuppressionAreas.TabIndex = 144;
            // 
            // panelSuppression
            // 
            this.panelSuppression.AutoScroll = true;
            this.panelSuppression.Controls.Add(this.ctrlSupressionArea10);
            this.panelSuppression.Controls.Add(this.ctrlSupressionArea9);
            this.panelSuppression.Controls.Add(this.ctrlSupressionArea8);
            this.panelSuppression.Controls.Add(this.ctrlSupressionArea7);
            this.panelSuppression.Controls.Add(this.ctrlSupressionArea6);
            this.panelSuppression.Controls.Add(this.ctrlSupressionArea5);
            this.panelSuppression.Controls.Add(this.ctrlSupressionArea4);
            this.panelSuppression.Controls.Add(this.ctrlSupressionArea3);
            this.panelSuppression.Controls.Add(this.ctrlSupressionArea2);
            this.panelSuppression.Controls.Add(this.ctrlSupressionArea1);
            this.panelSuppression.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSuppression.Location = new System.Drawing.Point(1, 68);
            this.panelSuppression.Name = "panelSuppression";
            this.panelSuppression.Size = new System.Drawing.Size(208, 231);
            this.panelSuppression.TabIndex = 1;
            // 
            // ctrlSupressionArea10
            // 
            this.ctrlSupressionArea10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ctrlSupressionArea10.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlSupressionArea10.Location = new System.Drawing.Point(0, 981);
            this.ctrlSupressionArea10.Name = "ctrlSupressionArea10";
            this.ctrlSupressionArea10.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.ctrlSupressionArea10.ShowStatus = false;
            this.ctrlSupressionArea10.Size = new System.Drawing.Size(191, 109);
            this.ctrlSupressionArea10.TabIndex = 9;
            // 
            // ctrlSupressionArea9
            // 
            this.ctrlSupressionArea9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ctrlSupressionArea9.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlSupressionArea9.Location = new System.Drawing.Point(0, 872);
            this.ctrlSupressionArea9.Name = "ctrlSupressionArea9";
            this.ctrlSupressionArea9.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.ctrlSupressionArea9.ShowStatus = false;
            this.ctrlSupressionArea9.Size = new System.Drawing.Size(191, 109);
            this.ctrlSupressionArea9.TabIndex = 8;
            // 
            // ctrlSupressionArea8
            // 
            this.ctrlSupressionArea8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ctrlSupressionArea8.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlSupressionArea8.Location = new System.Drawing.Point(0, 763);
            this.ctrlSupressionArea8.Name = "ctrlSupressionArea8";
            this.ctrlSupressionArea8.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.ctrlSupressionArea8.ShowStatus = false;
            this.ctrlSupressionArea8.Size = new System.Drawing.Size(191, 109);
            this.ctrlSupressionArea8.TabIndex = 7;
            // 
            // ctrlSupressionArea7
            // 
            this.ctrlSupressionArea7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ctrlSupressionArea7.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlSupressionArea7.Location = new System.Drawing.Point(0, 654);
            this.ctrlSupressionArea7.Name = "ctrlSupressionArea7";
            this.ctrlSupressionArea7.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.ctrlSupressionArea7.ShowStatus = false;
            this.ctrlSupressionArea7.Size = new System.Drawing.Size(191, 109);
            this.ctrlSupressionArea7.TabIndex = 6;
            // 
            // ctrlSupressionArea6
            // 
            this.ctrlSupressionArea6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ctrlSupressionArea6.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlSupressionArea6.Location = new System.Drawing.Point(0, 545);
            this.ctrlSupressionArea6.Name = "ctrlSupressionArea6";
            this.ctrlSupressionArea6.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.ctrlSupressionArea6.ShowStatus = false;
            this.ctrlSupressionArea6.Size = new System.Drawing.Size(191, 109);
            this.ctrlSupressionArea6.TabIndex = 5;
            // 
            // ctrlSupressionArea5
            // 
            this.ctrlSupressionArea5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ctrlSupressionArea5.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlSupressionArea5.Location = new System.Drawing.Point(0, 436);
            this.ctrlSupressionArea5.Name = "ctrlSupressionArea5";
            this.ctrlSupressionArea5.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.ctrlSupressionArea5.ShowStatus = false;
            this.ctrlSupressionArea5.Size = new System.Drawing.Size(191, 109);
            this.ctrlSupressionArea5.TabIndex = 4;
            // 
            // ctrlSupressionArea4
            // 
            this.ctrlSupressionArea4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ctrlSupressionArea4.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlSupressionArea4.Location = new System.Drawing.Point(0, 327);
            this.ctrlSupressionArea4.Name = "ctrlSupressionArea4";
            this.ctrlSupressionArea4.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.ctrlSupressionArea4.ShowStatus = false;
            this.ctrlSupressionArea4.Size = new System.Drawing.Size(191, 109);
            this.ctrlSupressionArea4.TabIndex = 3;
            // 
            // ctrlSupressionArea3
            // 
            this.ctrlSupressionArea3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ctrlSupressionArea3.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlSupressionArea3.Location = new System.Drawing.Point(0, 218);
            this.ctrlSupressionArea3.Name = "ctrlSupressionArea3";
            this.ctrlSupressionArea3.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.ctrlSupressionArea3.ShowStatus = false;
            this.ctrlSupressionArea3.Size = new System.Drawing.Size(191, 109);
            this.ctrlSupressionArea3.TabIndex = 2;
            // 
            // ctrlSupressionArea2
            // 
            this.ctrlSupressionArea2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ctrlSupressionArea2.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlSupressionArea2.Location = new System.Drawing.Point(0, 109);
            this.ctrlSupressionArea2.Name = "ctrlSupressionArea2";
            this.ctrlSupressionArea2.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.ctrlSupressionArea2.ShowStatus = false;
            this.ctrlSupressionArea2.Size = new System.Drawing.Size(191, 109);
            this.ctrlSupressionArea2.TabIndex = 1;
            // 
            // ctrlSupressionArea1
            // 
            this.ctrlSupressionArea1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ctrlSupressionArea1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlSupressionArea1.Location = new System.Drawing.Point(0, 0);
            this.ctrlSupressionArea1.Name = "ctrlSupressionArea1";
            this.ctrlSupressionArea1.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.ctrlSupressionArea1.ShowStatus = false;
            this.ctrlSupressionArea1.Size = new System.Drawing.Size(191, 109);
            this.ctrlSupressionArea1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btClearSuppression);
            this.panel1.Controls.Add(this.lblAreaHeadline);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(208, 67);
            this.panel1.TabIndex = 2;
            // 
            // btClearSuppression
            // 
            this.btClearSuppression.BackColor = System.Drawing.Color.White;
            this.btClearSuppression.HelpContextId = null;
            this.btClearSuppression.Location = new System.Drawing.Point(24, 42);
            this.btClearSuppression.Name = "btClearSuppression";
            this.btClearSuppression.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btClearSuppression.Size = new System.Drawing.Size(186, 25);
            this.btClearSuppression.TabIndex = 143;
            this.btClearSuppression.Text = "#clear all areas#";
            this.btClearSuppression.UseVisualStyleBackColor = false;
            this.btClearSuppression.ValueColor = System.Drawing.Color.Empty;
            // 
            // lblAreaHeadline
            // 
            this.lblAreaHeadline.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAreaHeadline.Location = new System.Drawing.Point(24, 0);
            this.lblAreaHeadline.Name = "lblAreaHeadline";
            this.lblAreaHeadline.Size = new System.Drawing.Size(186, 43);
            this.lblAreaHeadline.TabIndex = 142;
            this.lblAreaHeadline.Text = "#LocalControlStatus#";
            this.lblAreaHeadline.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAreaHeadline.UseMnemonic = false;
            this.lblAreaHeadline.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.NONE;
            // 
            // ctrlVarEchoSuppression
            // 
            this.ctrlVarEchoSuppression.ControlOrientation = SELBERO.BaseUI.GenericControl.enumControlOrientation.LabelLeft;
            this.ctrlVarEchoSuppression.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarEchoSuppression.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarEchoSuppression.HelpContextId = null;
            this.ctrlVarEchoSuppression.Location = new System.Drawing.Point(0, 57);
            this.ctrlVarEchoSuppression.Name = "ctrlVarEchoSuppression";
            this.ctrlVarEchoSuppression.ShowBorder = false;
            this.ctrlVarEchoSuppression.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.SHOW_ACTIVEATEDENUMS;
            this.ctrlVarEchoSuppression.Size = new System.Drawing.Size(212, 54);
            this.ctrlVarEchoSuppression.TabIndex = 145;
            this.ctrlVarEchoSuppression.Text = "#Echo Suppression#";
            this.ctrlVarEchoSuppression.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.VARIABLECONTROLTYPE_COMBO;
            this.ctrlVarEchoSuppression.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.NONE;
            // 
            // panelEchoSuppression
            // 
            this.panelEchoSuppression.AccessType = SDKTYPELIBLib.enumSDKAccessType.ACCESSTYPE_WRITE;
            this.panelEchoSuppression.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelEchoSuppression.Controls.Add(this.panelSuppressionAreas);
            this.panelEchoSuppression.Controls.Add(this.panel2);
            this.panelEchoSuppression.Location = new System.Drawing.Point(0, 118);
            this.panelEchoSuppression.Name = "panelEchoSuppression";
            this.panelEchoSuppression.Size = new System.Drawing.Size(212, 354);
            this.panelEchoSuppression.TabIndex = 146;
            this.panelEchoSuppression.UseValidity = true;
            this.panelEchoSuppression.VariableName = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btStartAutomaticEchoSuppression);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(212, 52);
            this.panel2.TabIndex = 0;
            // 
            // btStartAutomaticEchoSuppression
            // 
            this.btStartAutomaticEchoSuppression.BackColor = System.Drawing.Color.White;
            this.btStartAutomaticEchoSuppression.HelpContextId = null;
            this.btStartAutomaticEchoSuppression.Location = new System.Drawing.Point(26, 3);
            this.btStartAutomaticEchoSuppression.Name = "btStartAutomaticEchoSuppression";
            this.btStartAutomaticEchoSuppression.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btStartAutomaticEchoSuppression.Size = new System.Drawing.Size(186, 43);
            this.btStartAutomaticEchoSuppression.TabIndex = 144;
            this.btStartAutomaticEchoSuppression.TabStop = false;
            this.btStartAutomaticEchoSuppression.Text = "#start automatic echo suppression#";
            this.btStartAutomaticEchoSuppression.UseVisualStyleBackColor = false;
            this.btStartAutomaticEchoSuppression.ValueColor = System.Drawing.Color.Empty;
            this.btStartAutomaticEchoSuppression.Click += new System.EventHandler(this.btStartAutomaticEchoSuppression_Click);
            // 
            // btLoadFile
            // 
            this.btLoadFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btLoadFile.BackColor = System.Drawing.Color.White;
            this.btLoadFile.HelpContextId = null;
            this.btLoadFile.Location = new System.Drawing.Point(736, 2);
            this.btLoadFile.Name = "btLoadFile";
            this.btLoadFile.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btLoadFile.Size = new System.Drawing.Size(100, 40);
            this.btLoadFile.TabIndex = 148;
            this.btLoadFile.TabStop = false;
            this.btLoadFile.Text = "#Load File#";
            this.btLoadFile.UseVisualStyleBackColor = false;
            this.btLoadFile.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // btSaveFile
            // 
            this.btSaveFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btSaveFile.BackColor = System.Drawing.Color.White;
            this.btSaveFile.HelpContextId = null;
            this.btSaveFile.Location = new System.Drawing.Point(630, 2);
            this.btSaveFile.Name = "btSaveFile";
            this.btSaveFile.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btSaveFile.Size = new System.Drawing.Size(100, 40);
            this.btSaveFile.TabIndex = 149;
            this.btSaveFile.TabStop = false;
            this.btSaveFile.Text = "#Save File#";
            this.btSaveFile.UseHandling = false;
            this.btSaveFile.UseVisualStyleBackColor = false;
            this.btSaveFile.ValueColor = System.Drawing.Color.Empty;
            this.btSaveFile.Click += new System.EventHandler(this.btSaveFile_Click);
            // 
            // ctrlEchoDiagramm
            // 
            this.ctrlEchoDiagramm.AccessType = SDKTYPELIBLib.enumSDKAccessType.ACCESSTYPE_WRITE;
            this.ctrlEchoDiagramm.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlEchoDiagramm.AutoWrite = true;
            this.ctrlEchoDiagramm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ctrlEchoDiagramm.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.Dynamic;
            this.ctrlEchoDiagramm.Location = new System.Drawing.Point(218, 57);
            this.ctrlEchoDiagramm.Name = "ctrlEchoDiagramm";
            this.ctrlEchoDiagramm.SelectedSuppressionAreaIndex = 0;
            this.ctrlEchoDiagramm.ShowStatus = false;
            this.ctrlEchoDiagramm.Size = new System.Drawing.Size(662, 325);
            this.ctrlEchoDiagramm.TabIndex = 153;
            this.ctrlEchoDiagramm.UseValidity = true;
            // 
            // panelInfo
            // 
            this.panelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelInfo.Controls.Add(this.ctrlEchoOccurenceFreq);
            this.panelInfo.Controls.Add(this.ctrlEchoReserve);
            this.panelInfo.Controls.Add(this.ctrlEchoSuppressed);
            this.panelInfo.Controls.Add(this.ctrlEchoAmplitude);
            this.panelInfo.Controls.Add(this.ctrlEchoDistance);
            this.panelInfo.Controls.Add(this.ctrlEchoNumber);
            this.panelInfo.Controls.Add(this.lblDetailedInfor);
            this.panelInfo.Location = new System.Drawing.Point(218, 388);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(662, 84);
            this.panelInfo.TabIndex = 154;
            // 
            // ctrlEchoOccurenceFreq
            // 
            this.ctrlEchoOccurenceFreq.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlEchoOccurenceFreq.HelpContextId = null;
            this.ctrlEchoOccurenceFreq.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.InsideLeft;
            this.ctrlEchoOccurenceFreq.LabelWidth = 150;
            this.ctrlEchoOccurenceFreq.Location = new System.Drawing.Point(246, 29);
            this.ctrlEchoOccurenceFreq.Name = "ctrlEchoOccurenceFreq";
            this.ctrlEchoOccurenceFreq.ShowBorder = false;
            this.ctrlEchoOccurenceFreq.Size = new System.Drawing.Size(200, 24);
            this.ctrlEchoOccurenceFreq.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.LEFT;
            this.ctrlEchoOccurenceFreq.TabIndex = 149;
            this.ctrlEchoOccurenceFreq.Text = "#Freq. of occurence#";
            this.ctrlEchoOccurenceFreq.UnitsWidth = 35;
            this.ctrlEchoOccurenceFreq.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.VARIABLECONTROLTYPE_TEXTBOX_OUTPUT;
            this.ctrlEchoOccurenceFreq.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.NONE;
            // 
            // ctrlEchoReserve
            // 
            this.ctrlEchoReserve.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlEchoReserve.HelpContextId = null;
            this.ctrlEchoReserve.LabelWidth = 140;
            this.ctrlEchoReserve.Location = new System.Drawing.Point(448, 54);
            this.ctrlEchoReserve.Name = "ctrlEchoReserve";
            this.ctrlEchoReserve.ShowBorder = false;
            this.ctrlEchoReserve.Size = new System.Drawing.Size(200, 24);
            this.ctrlEchoReserve.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.LEFT;
            this.ctrlEchoReserve.TabIndex = 148;
            this.ctrlEchoReserve.Text = "#Reserve to threshold#";
            this.ctrlEchoReserve.UnitsVisible = true;
            this.ctrlEchoReserve.UnitsWidth = 20;
            this.ctrlEchoReserve.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.VARIABLECONTROLTYPE_TEXTBOX_OUTPUT;
            this.ctrlEchoReserve.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.NONE;
            // 
            // ctrlEchoSuppressed
            // 
            this.ctrlEchoSuppressed.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlEchoSuppressed.HelpContextId = null;
            this.ctrlEchoSuppressed.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.InsideLeft;
            this.ctrlEchoSuppressed.LabelWidth = 150;
            this.ctrlEchoSuppressed.Location = new System.Drawing.Point(246, 54);
            this.ctrlEchoSuppressed.Name = "ctrlEchoSuppressed";
            this.ctrlEchoSuppressed.ShowBorder = false;
            this.ctrlEchoSuppressed.Size = new System.Drawing.Size(200, 24);
            this.ctrlEchoSuppressed.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.LEFT;
            this.ctrlEchoSuppressed.TabIndex = 147;
            this.ctrlEchoSuppressed.Text = "#Suppressed#";
            this.ctrlEchoSuppressed.UnitsWidth = 35;
            this.ctrlEchoSuppressed.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.VARIABLECONTROLTYPE_TEXTBOX_OUTPUT;
            this.ctrlEchoSuppressed.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.NONE;
            // 
            // ctrlEchoAmplitude
            // 
            this.ctrlEchoAmplitude.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlEchoAmplitude.HelpContextId = null;
            this.ctrlEchoAmplitude.LabelWidth = 140;
            this.ctrlEchoAmplitude.Location = new System.Drawing.Point(448, 29);
            this.ctrlEchoAmplitude.Name = "ctrlEchoAmplitude";
            this.ctrlEchoAmplitude.ShowBorder = false;
            this.ctrlEchoAmplitude.Size = new System.Drawing.Size(200, 24);
            this.ctrlEchoAmplitude.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.LEFT;
            this.ctrlEchoAmplitude.TabIndex = 146;
            this.ctrlEchoAmplitude.Text = "#Amplitude#";
            this.ctrlEchoAmplitude.UnitsVisible = true;
            this.ctrlEchoAmplitude.UnitsWidth = 20;
            this.ctrlEchoAmplitude.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.VARIABLECONTROLTYPE_TEXTBOX_OUTPUT;
            this.ctrlEchoAmplitude.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.NONE;
            // 
            // ctrlEchoDistance
            // 
            this.ctrlEchoDistance.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlEchoDistance.HelpContextId = null;
            this.ctrlEchoDistance.LabelWidth = 120;
            this.ctrlEchoDistance.Location = new System.Drawing.Point(6, 54);
            this.ctrlEchoDistance.Name = "ctrlEchoDistance";
            this.ctrlEchoDistance.ShowBorder = false;
            this.ctrlEchoDistance.Size = new System.Drawing.Size(234, 24);
            this.ctrlEchoDistance.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.LEFT;
            this.ctrlEchoDistance.TabIndex = 145;
            this.ctrlEchoDistance.Text = "#Distance#";
            this.ctrlEchoDistance.UnitsVisible = true;
            this.ctrlEchoDistance.UnitsWidth = 35;
            this.ctrlEchoDistance.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.VARIABLECONTROLTYPE_TEXTBOX_OUTPUT;
            this.ctrlEchoDistance.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.NONE;
            // 
            // ctrlEchoNumber
            // 
            this.ctrlEchoNumber.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlEchoNumber.HelpContextId = null;
            this.ctrlEchoNumber.LabelWidth = 120;
            this.ctrlEchoNumber.Location = new System.Drawing.Point(6, 29);
            this.ctrlEchoNumber.Name = "ctrlEchoNumber";
            this.ctrlEchoNumber.ShowBorder = false;
            this.ctrlEchoNumber.Size = new System.Drawing.Size(234, 24);
            this.ctrlEchoNumber.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.LEFT;
            this.ctrlEchoNumber.TabIndex = 144;
            this.ctrlEchoNumber.Text = "#Echo Number#";
            this.ctrlEchoNumber.UnitsVisible = true;
            this.ctrlEchoNumber.UnitsWidth = 35;
            this.ctrlEchoNumber.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.VARIABLECONTROLTYPE_TEXTBOX_OUTPUT;
            this.ctrlEchoNumber.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.NONE;
            // 
            // lblDetailedInfor
            // 
            this.lblDetailedInfor.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDetailedInfor.Location = new System.Drawing.Point(3, 3);
            this.lblDetailedInfor.Name = "lblDetailedInfor";
            this.lblDetailedInfor.Size = new System.Drawing.Size(422, 23);
            this.lblDetailedInfor.TabIndex = 143;
            this.lblDetailedInfor.Text = "#Detailed Information To Selected Echo#";
            this.lblDetailedInfor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDetailedInfor.UseMnemonic = false;
            this.lblDetailedInfor.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.NONE;
            // 
            // lblSampleMode
            // 
            this.lblSampleMode.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSampleMode.Location = new System.Drawing.Point(3, 2);
            this.lblSampleMode.Name = "lblSampleMode";
            this.lblSampleMode.Size = new System.Drawing.Size(117, 20);
            this.lblSampleMode.TabIndex = 155;
            this.lblSampleMode.Text = "#Echo sampling#";
            this.lblSampleMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSampleMode.UseMnemonic = false;
            this.lblSampleMode.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.NONE;
            // 
            // lblDisplay
            // 
            this.lblDisplay.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDisplay.Location = new System.Drawing.Point(3, 23);
            this.lblDisplay.Name = "lblDisplay";
            this.lblDisplay.Size = new System.Drawing.Size(154, 23);
            this.lblDisplay.TabIndex = 156;
            this.lblDisplay.Text = "#Display in graphic#";
            this.lblDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDisplay.UseMnemonic = false;
            this.lblDisplay.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.NONE;
            // 
            // rdSampleSingle
            // 
            this.rdSampleSingle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdSampleSingle.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.InsideLeft;
            this.rdSampleSingle.Location = new System.Drawing.Point(0, 0);
            this.rdSampleSingle.Name = "rdSampleSingle";
            this.rdSampleSingle.ShowToBeWrittenState = false;
            this.rdSampleSingle.Size = new System.Drawing.Size(92, 23);
            this.rdSampleSingle.TabIndex = 157;
            this.rdSampleSingle.TabStop = true;
            this.rdSampleSingle.Text = "#single#";
            this.rdSampleSingle.UseVisualStyleBackColor = true;
            this.rdSampleSingle.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.NONE;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rdSampleContinous);
            this.panel3.Controls.Add(this.rdSample50);
            this.panel3.Controls.Add(this.rdSampleSingle);
            this.panel3.Location = new System.Drawing.Point(144, 1);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(315, 23);
            this.panel3.TabIndex = 158;
            // 
            // rdSampleContinous
            // 
            this.rdSampleContinous.CheckValue = 2;
            this.rdSampleContinous.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdSampleContinous.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.InsideLeft;
            this.rdSampleContinous.Location = new System.Drawing.Point(189, 0);
            this.rdSampleContinous.Name = "rdSampleContinous";
            this.rdSampleContinous.ShowToBeWrittenState = false;
            this.rdSampleContinous.Size = new System.Drawing.Size(123, 23);
            this.rdSampleContinous.TabIndex = 159;
            this.rdSampleContinous.TabStop = true;
            this.rdSampleContinous.Text = "#contiously#";
            this.rdSampleContinous.UseVisualStyleBackColor = true;
            this.rdSampleContinous.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.NONE;
            // 
            // rdSample50
            // 
            this.rdSample50.CheckValue = 1;
            this.rdSample50.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdSample50.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.InsideLeft;
            this.rdSample50.Location = new System.Drawing.Point(101, 0);
            this.rdSample50.Name = "rdSample50";
            this.rdSample50.ShowToBeWrittenState = false;
            this.rdSample50.Size = new System.Drawing.Size(90, 23);
            this.rdSample50.TabIndex = 158;
            this.rdSample50.TabStop = true;
            this.rdSample50.Text = "#50 cycles";
            this.rdSample50.UseVisualStyleBackColor = true;
            this.rdSample50.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.NONE;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.rdDisplayAll);
            this.panel4.Controls.Add(this.rdDisplay1);
            this.panel4.Location = new System.Drawing.Point(144, 23);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(217, 23);
            this.panel4.TabIndex = 159;
            // 
            // rdDisplayAll
            // 
            this.rdDisplayAll.CheckValue = 1;
            this.rdDisplayAll.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdDisplayAll.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.InsideLeft;
            this.rdDisplayAll.Location = new System.Drawing.Point(101, 0);
            this.rdDisplayAll.Name = "rdDisplayAll";
            this.rdDisplayAll.ShowToBeWrittenState = false;
            this.rdDisplayAll.Size = new System.Drawing.Size(106, 23);
            this.rdDisplayAll.TabIndex = 158;
            this.rdDisplayAll.TabStop = true;
            this.rdDisplayAll.Text = "#all samples#";
            this.rdDisplayAll.UseVisualStyleBackColor = true;
            this.rdDisplayAll.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.NONE;
            // 
            // rdDisplay1
            // 
            this.rdDisplay1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdDisplay1.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.InsideLeft;
            this.rdDisplay1.Location = new System.Drawing.Point(0, 0);
            this.rdDisplay1.Name = "rdDisplay1";
            this.rdDisplay1.ShowToBeWrittenState = false;
            this.rdDisplay1.Size = new System.Drawing.Size(108, 23);
            this.rdDisplay1.TabIndex = 157;
            this.rdDisplay1.TabStop = true;
            this.rdDisplay1.Text = "#1 sample#";
            this.rdDisplay1.UseVisualStyleBackColor = true;
            this.rdDisplay1.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.NONE;
            // 
            // btSampleStop
            // 
            this.btSampleStop.BackColor = System.Drawing.Color.White;
            this.btSampleStop.HelpContextId = null;
            this.btSampleStop.Image = ((System.Drawing.Image)(resources.GetObject("btSampleStop.Image")));
            this.btSampleStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSampleStop.Location = new System.Drawing.Point(465, 2);
            this.btSampleStop.Name = "btSampleStop";
            this.btSampleStop.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btSampleStop.Size = new System.Drawing.Size(88, 40);
            this.btSampleStop.TabIndex = 160;
            this.btSampleStop.TabStop = false;
            this.btSampleStop.Text = "#Stop#";
            this.btSampleStop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btSampleStop.UseVisualStyleBackColor = false;
            this.btSampleStop.ValueColor = System.Drawing.Color.Empty;
            // 
            // btSampleStart
            // 
            this.btSampleStart.BackColor = System.Drawing.Color.White;
            this.btSampleStart.HelpContextId = null;
            this.btSampleStart.Image = ((System.Drawing.Image)(resources.GetObject("btSampleStart.Image")));
            this.btSampleStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSampleStart.Location = new System.Drawing.Point(465, 3);
            this.btSampleStart.Name = "btSampleStart";
            this.btSampleStart.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btSampleStart.Size = new System.Drawing.Size(88, 39);
            this.btSampleStart.TabIndex = 161;
            this.btSampleStart.TabStop = false;
            this.btSampleStart.Text = "#Start#";
            this.btSampleStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btSampleStart.UseVisualStyleBackColor = false;
            this.btSampleStart.ValueColor = System.Drawing.Color.Empty;
            // 
            // btClear
            // 
            this.btClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btClear.Enabled = false;
            this.btClear.Image = ((System.Drawing.Image)(resources.GetObject("btClear.Image")));
            this.btClear.Location = new System.Drawing.Point(248, 352);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(28, 28);
            this.btClear.TabIndex = 163;
            this.btClear.UseVisualStyleBackColor = true;
            // 
            // btZoom
            // 
            this.btZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btZoom.Image = ((System.Drawing.Image)(resources.GetObject("btZoom.Image")));
            this.btZoom.Location = new System.Drawing.Point(220, 352);
            this.btZoom.Name = "btZoom";
            this.btZoom.Size = new System.Drawing.Size(28, 28);
            this.btZoom.TabIndex = 162;
            this.btZoom.UseVisualStyleBackColor = true;
            // 
            // ctrlDisplayAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.btZoom);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.lblDisplay);
            this.Controls.Add(this.lblSampleMode);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.ctrlEchoDiagramm);
            this.Controls.Add(this.btSaveFile);
            this.Controls.Add(this.btLoadFile);
            this.Controls.Add(this.panelEchoSuppression);
            this.Controls.Add(this.btHelp);
            this.Controls.Add(this.ctrlVarEchoSuppression);
            this.Controls.Add(this.btSampleStart);
            this.Controls.Add(this.btSampleStop);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplayAnalysis";
            this.ShowHeadline = false;
            this.Size = new System.Drawing.Size(883, 472);
            this.Controls.SetChildIndex(this.btSampleStop, 0);
            this.Controls.SetChildIndex(this.btSampleStart, 0);
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.ctrlVarEchoSuppression, 0);
            this.Controls.SetChildIndex(this.btHelp, 0);
            this.Controls.SetChildIndex(this.panelEchoSuppression, 0);
            this.Controls.SetChildIndex(this.btLoadFile, 0);
            this.Controls.SetChildIndex(this.btSaveFile, 0);
            this.Controls.SetChildIndex(this.ctrlEchoDiagramm, 0);
            this.Controls.SetChildIndex(this.panelInfo, 0);
            this.Controls.SetChildIndex(this.lblSampleMode, 0);
            this.Controls.SetChildIndex(this.lblDisplay, 0);
            this.Controls.SetChildIndex(this.panel3, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.btZoom, 0);
            this.Controls.SetChildIndex(this.btClear, 0);
            this.panelSuppressionAreas.ResumeLayout(false);
            this.panelSuppression.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelEchoSuppression.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInfo.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelSuppressionAreas;
        private ctrlVariableControl ctrlVarEchoSuppression;
        private System.Windows.Forms.Panel panelSuppression;
        private SELBERO.PF.UCF77.UI.Controls.ctrlSupressionArea ctrlSupressionArea1;
        private System.Windows.Forms.Panel panel1;
        private SELBERO.PF.UCF77.UI.Controls.ctrlSupressionArea ctrlSupressionArea2;
        private SELBERO.PF.UCF77.UI.Controls.ctrlSupressionArea ctrlSupressionArea10;
        private SELBERO.PF.UCF77.UI.Controls.ctrlSupressionArea ctrlSupressionArea9;
        private SELBERO.PF.UCF77.UI.Controls.ctrlSupressionArea ctrlSupressionArea8;
        private SELBERO.PF.UCF77.UI.Controls.ctrlSupressionArea ctrlSupressionArea7;
        private SELBERO.PF.UCF77.UI.Controls.ctrlSupressionArea ctrlSupressionArea6;
        private SELBERO.PF.UCF77.UI.Controls.ctrlSupressionArea ctrlSupressionArea5;
        private SELBERO.PF.UCF77.UI.Controls.ctrlSupressionArea ctrlSupressionArea4;
        private SELBERO.PF.UCF77.UI.Controls.ctrlSupressionArea ctrlSupressionArea3;
        private BaseLabel lblAreaHeadline;
        private BaseButton btClearSuppression;
        private BasePanel panelEchoSuppression;
        private System.Windows.Forms.Panel panel2;
        private BaseButton btStartAutomaticEchoSuppression;
        private BaseButton btLoadFile;
        private BaseButton btSaveFile;
        private PF.UCF77.UI.Controls.ctrlEchoDiagramm ctrlEchoDiagramm;
        private System.Windows.Forms.Panel panelInfo;
        private BaseLabel lblDetailedInfor;
        private ctrlVariableControl ctrlEchoDistance;
        private ctrlVariableControl ctrlEchoNumber;
        private ctrlVariableControl ctrlEchoAmplitude;
        private ctrlVariableControl ctrlEchoSuppressed;
        private ctrlVariableControl ctrlEchoReserve;
        private ctrlVariableControl ctrlEchoOccurenceFreq;
        private BaseButton btHelp;
        private BaseLabel lblSampleMode;
        private BaseLabel lblDisplay;
        private BaseRadioButton rdSampleSingle;
        private System.Windows.Forms.Panel panel3;
        private BaseRadioButton rdSampleContinous;
        private BaseRadioButton rdSample50;
        private System.Windows.Forms.Panel panel4;
        private BaseRadioButton rdDisplayAll;
        private BaseRadioButton rdDisplay1;
        private BaseButton btSampleStop;
        private BaseButton btSampleStart;
        private System.Windows.Forms.Button btClear;
        private System.Windows.Forms.Button btZoom;
        private System.Windows.Forms.ToolTip toolTip;

    }
}

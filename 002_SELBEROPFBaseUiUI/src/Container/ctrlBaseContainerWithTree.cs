/*
 * Hosts a navigation tree on the left and, on the right, the display for the selected tree item,
 * shown either alone in a plain panel or as one or more tab pages, and can be registered as a COM
 * control. ShowDisplay first asks every display currently shown to prepare for hiding; if any
 * refuses, the tree selection snaps back, otherwise the tab pages or panel are rebuilt from the
 * chosen item. Display controls are created lazily through the virtual GetControl the first time a
 * page or panel becomes visible, then initialized with the component manager, connection state and
 * language. Subclasses fill the tree with AddTreeItem, assign button variables, and supply
 * controls and validation hooks by overriding the virtual methods.
 */
using System.Windows.Forms;
using System.Drawing;
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using SELBERO.BaseUI;
using SELBERO.BaseUI.Container;
using SELBERO.BaseUI.GenericControl;
using SELBERO.PF.BaseUi.Classes;
using SELBERO.PF.BaseUi.UI.Controls;
using SELBERO.PF.BaseUi.UI.Display;

namespace SELBERO.PF.BaseUi.UI.Container
{
	/// <summary>
	/// Exposed to COM; the registration hooks below add the registry entries that let a host list
	/// and embed the class as a control.
	/// </summary>
	[ComVisible(true)]
	public class ctrlBaseContainerWithTree : FDTBaseContainerControl
	{
		/// <summary>
		/// Padding placed before and after every tab caption, both when pages are built and when
		/// captions are refreshed, so the two stay alike.
		/// </summary>
		private const string CTABCAPTIONSPACE="     ";
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	    private ctrlHeaderControl ctrlHeaderControl;
		private ctrlTreeControl ctrlTreeControl;
        private System.Windows.Forms.Panel pnlButtons;
        private SELBERO.BaseUI.GenericControl.BaseButton btClose;
        private SELBERO.BaseUI.GenericControl.BaseButton btDiscard;
        private SELBERO.BaseUI.GenericControl.BaseButton btApply;
        private SELBERO.BaseUI.GenericControl.BaseButton btDefault;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panelLeftSplit;
        private System.Windows.Forms.Panel panelTreeButtons;
        private BaseButton btUpload;
        private BaseButton btDownload;
        private DevExpress.XtraTab.XtraTabControl tabData;
        private DevExpress.XtraEditors.PanelControl panelData;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private Panel panelOnlineView;
        private BaseButton btAdditional;
        private ImageList imageList;
        private ctrlVerticalSeparator ctrlVerticalSeparator;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        protected System.Windows.Forms.Panel pnlMain;
        /// <summary>
        /// Set by the first AddTreeItem call; until then the left panel and tree stay hidden.
        /// </summary>
        private bool m_TreeVisible;
        /// <summary>
        /// Created on the first btAdditional click and kept, so later clicks only show it again.
        /// </summary>
        private ctrlBaseDisplayExtendedFunctions m_ExtendedFunctionControl;
        /// <summary>
        /// Set by SetOnlineViewDisplay; its preferred size may widen the left panel in
        /// UpdateTreeSize.
        /// </summary>
        private BaseDisplayControl m_OnlineView;
        /// <summary>
        /// True while ShowDisplay rebuilds the tab pages, so tabData_SelectedPageChanged does not
        /// load controls for pages that are only passing through selection.
        /// </summary>
        private bool m_ChangeBlocked;


		#region COM-Registration

		/// <summary>
		/// Expects the class's CLSID key under HKEY_CLASSES_ROOT to exist already and adds the
		/// Control, MiscStatus, TypeLib and Version subkeys to it.
		/// </summary>
		[System.Runtime.InteropServices.ComRegisterFunction()]
		private static void ComRegister(Type t)
		{
			string keyName = @"CLSID\" + t.GUID.ToString("B");

			//Unlock for Registration
			using(RegistryKey key = Registry.ClassesRoot.OpenSubKey(keyName,true))
			{
				//Control-Element
				key.CreateSubKey("Control").Close();

				//MiscStatus
				using(RegistryKey submisc=key.CreateSubKey("MiscStatus"))
				{
					submisc.SetValue("","131457");
				}

				//TypLib
				using(RegistryKey subtype=key.CreateSubKey("TypeLib"))
				{
					// The type library GUID is taken from the assembly that contains the
					// registered type.
					Guid libid=Marshal.GetTypeLibGuidForAssembly(t.Assembly);
					subtype.SetValue("",libid.ToString("B"));
				}

				//Version
				using(RegistryKey subver=key.CreateSubKey("Version"))
				{
					Version tv=t.Assembly.GetName().Version;
					string v=String.Format("{0}.{1}",tv.Major,tv.Minor);
					// Only major and minor are registered, so 2.3.x.y becomes "2.3"; an assembly
					// version of 0.0 is written as 1.0 instead.
					if(v=="0.0")
					{
						v="1.0";
					}
					subver.SetValue("",v);
				} 
			}
		}

		[System.Runtime.InteropServices.ComUnregisterFunction()]
		private static void ComUnregister(Type t)
		{
			// Deletes the whole CLSID key tree, including every subkey written by ComRegister.
			string keyName = @"CLSID\" + t.GUID.ToString("B");
			//Lock for Un-Registration
			Registry.ClassesRoot.DeleteSubKeyTree(keyName);
		}

		#endregion

		/// <summary>
		/// Variable name passed to validation; while it is empty, ValidateValues passes without
		/// checking anything.
		/// </summary>
		private string m_LastValidateFailVariable="";
		/// <summary>
		/// When true, an item without children still gets a single tab page; when false such items
		/// go into panelData with no tab header.
		/// </summary>
		private bool m_SingleTab=true;
        private bool m_SupportDifferentStateIcon=true;

        /// <summary>
        /// Records the factor of the most recent ScaleControl call.
        /// </summary>
        SizeF m_ScaleFactor = new SizeF(1.0f, 1.0f);
        
		#region IFBaseampe Member

		/// <summary>
		/// Builds only the layout and hides the header; no validation variable is set and no tree
		/// events are hooked.
		/// </summary>
		private ctrlBaseContainerWithTree()
		{
			InitializeComponent();

			ctrlHeaderControl.Visible=false;
		}



		/// <summary>
		/// The buttons are taken out of validity handling, and LabelUpdate is hooked so tab
		/// captions and icons follow later changes to tree items.
		/// </summary>
		public ctrlBaseContainerWithTree(string lastvalidatefailvariable,bool handledisplays,bool singletab) : base(handledisplays)
		{
			InitializeComponent();

			m_LastValidateFailVariable=lastvalidatefailvariable;
			btClose.UseValidity=false;
			btApply.UseValidity=false;
			btDefault.UseValidity=false;
			btDiscard.UseValidity=false;

			ctrlTreeControl.LabelUpdate+=new EventHandler(ctrlTreeControl_LabelUpdate);
			m_SingleTab=singletab;
		}

		/// <summary>
		/// Defaults to tab mode for items without children.
		/// </summary>
		public ctrlBaseContainerWithTree(string lastvalidatefailvariable,bool handledisplays) : this(lastvalidatefailvariable,handledisplays,true)
		{

		}


		/// <summary>
		/// Defaults to letting the base class handle displays.
		/// </summary>
		public ctrlBaseContainerWithTree(string lastvalidatefailvariable) : this(lastvalidatefailvariable,true)
		{

		}

		#endregion

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode f?r die Designerunterst?tzung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor ge?ndert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlBaseContainerWithTree));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.panelData = new DevExpress.XtraEditors.PanelControl();
            this.tabData = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btDefault = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btApply = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btDiscard = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btClose = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.ctrlTreeControl = new SELBERO.PF.BaseUi.UI.Controls.ctrlTreeControl();
            this.panelOnlineView = new System.Windows.Forms.Panel();
            this.panelLeftSplit = new System.Windows.Forms.Panel();
            this.panelTreeButtons = new System.Windows.Forms.Panel();
            this.btAdditional = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btDownload = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btUpload = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.ctrlVerticalSeparator = new SELBERO.PF.BaseUi.UI.Controls.ctrlVerticalSeparator();
            this.ctrlHeaderControl = new SELBERO.PF.BaseUi.UI.Controls.ctrlHeaderControl();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabData)).BeginInit();
            this.tabData.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.panelTreeButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.panelData);
            this.pnlMain.Controls.Add(this.tabData);
            this.pnlMain.Controls.Add(this.panel3);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(232, 40);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(907, 531);
            this.pnlMain.TabIndex = 2;
            // 
            // panelData
            // 
            this.panelData.Appearance.BackColor = System.Drawing.Color.White;
            this.panelData.Appearance.Options.UseBackColor = true;
            this.panelData.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelData.Location = new System.Drawing.Point(0, 0);
            this.panelData.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelData.Name = "panelData";
            this.panelData.Size = new System.Drawing.Size(902, 531);
            this.panelData.TabIndex = 0;
            // 
            // tabData
            // 
            this.tabData.Appearance.BackColor = System.Drawing.Color.White;
            this.tabData.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.tabData.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabData.Appearance.ForeColor = System.Drawing.Color.White;
            this.tabData.Appearance.Options.UseBackColor = true;
            this.tabData.Appearance.Options.UseBorderColor = true;
            this.tabData.Appearance.Options.UseFont = true;
            this.tabData.Appearance.Options.UseForeColor = true;
            this.tabData.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.tabData.AppearancePage.Header.BorderColor = System.Drawing.Color.Black;
            this.tabData.AppearancePage.Header.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabData.AppearancePage.Header.Options.UseBackColor = true;
            this.tabData.AppearancePage.Header.Options.UseBorderColor = true;
            this.tabData.AppearancePage.Header.Options.UseFont = true;
            this.tabData.AppearancePage.HeaderActive.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(165)))), ((int)(((byte)(135)))));
            this.tabData.AppearancePage.HeaderActive.Options.UseForeColor = true;
            this.tabData.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
            this.tabData.AppearancePage.PageClient.Options.UseBackColor = true;
            this.tabData.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabData.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tabData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabData.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabData.Location = new System.Drawing.Point(0, 0);
            this.tabData.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.tabData.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabData.Margin = new System.Windows.Forms.Padding(0);
            this.tabData.Name = "tabData";
            this.tabData.SelectedTabPage = this.xtraTabPage1;
            this.tabData.Size = new System.Drawing.Size(902, 531);
            this.tabData.TabIndex = 0;
            this.tabData.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            this.tabData.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabData_SelectedPageChanged);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Appearance.PageClient.BorderColor = System.Drawing.Color.White;
            this.xtraTabPage1.Appearance.PageClient.Options.UseBorderColor = true;
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(900, 504);
            this.xtraTabPage1.Text = "xtraTabPage1";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Appearance.Header.BorderColor = System.Drawing.Color.Black;
            this.xtraTabPage2.Appearance.Header.Options.UseBorderColor = true;
            this.xtraTabPage2.Appearance.PageClient.BorderColor = System.Drawing.Color.White;
            this.xtraTabPage2.Appearance.PageClient.Options.UseBorderColor = true;
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(900, 504);
            this.xtraTabPage2.Text = "xtraTabPage2";
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(902, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(5, 531);
            this.panel3.TabIndex = 1;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btDefault);
            this.pnlButtons.Controls.Add(this.btApply);
            this.pnlButtons.Controls.Add(this.btDiscard);
            this.pnlButtons.Controls.Add(this.btClose);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 581);
            this.pnlButtons.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(1139, 44);
            this.pnlButtons.TabIndex = 40;
            this.pnlButtons.Visible = false;
            // 
            // btDefault
            // 
            this.btDefault.Enabled = false;
            this.btDefault.HelpContextId = null;
            this.btDefault.Location = new System.Drawing.Point(7, 10);
            this.btDefault.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btDefault.Name = "btDefault";
            this.btDefault.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btDefault.Size = new System.Drawing.Size(100, 27);
            this.btDefault.TabIndex = 41;
            this.btDefault.Text = "#Default#";
            this.btDefault.ValueColor = System.Drawing.SystemColors.Control;
            this.btDefault.VariableName = "ButtonDefault";
            // 
            // btApply
            // 
            this.btApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btApply.Enabled = false;
            this.btApply.HelpContextId = null;
            this.btApply.Location = new System.Drawing.Point(821, 10);
            this.btApply.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btApply.Name = "btApply";
            this.btApply.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btApply.Size = new System.Drawing.Size(100, 27);
            this.btApply.TabIndex = 42;
            this.btApply.Text = "#Apply#";
            this.btApply.ValueColor = System.Drawing.SystemColors.Control;
            this.btApply.VariableName = "ButtonApply";
            this.btApply.Click += new System.EventHandler(this.btApply_Click);
            // 
            // btDiscard
            // 
            this.btDiscard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btDiscard.Enabled = false;
            this.btDiscard.HelpContextId = null;
            this.btDiscard.Location = new System.Drawing.Point(926, 10);
            this.btDiscard.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btDiscard.Name = "btDiscard";
            this.btDiscard.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btDiscard.Size = new System.Drawing.Size(100, 27);
            this.btDiscard.TabIndex = 43;
            this.btDiscard.Text = "#Discard#";
            this.btDiscard.ValueColor = System.Drawing.SystemColors.Control;
            this.btDiscard.VariableName = "ButtonDiscard";
            this.btDiscard.Click += new System.EventHandler(this.btDiscard_Click);
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.Enabled = false;
            this.btClose.HelpContextId = null;
            this.btClose.Location = new System.Drawing.Point(1034, 10);
            this.btClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btClose.Name = "btClose";
            this.btClose.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btClose.Size = new System.Drawing.Size(100, 27);
            this.btClose.TabIndex = 44;
            this.btClose.Text = "#Close#";
            this.btClose.ValueColor = System.Drawing.SystemColors.Control;
            this.btClose.VariableName = "ButtonClose";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.ctrlTreeControl);
            this.panelLeft.Controls.Add(this.panelOnlineView);
            this.panelLeft.Controls.Add(this.panelLeftSplit);
            this.panelLeft.Controls.Add(this.panelTreeButtons);
            this.panelLeft.Controls.Add(this.ctrlVerticalSeparator);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 40);
            this.panelLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(232, 531);
            this.panelLeft.TabIndex = 0;
            this.panelLeft.Visible = false;
            // 
            // ctrlTreeControl
            // 
            this.ctrlTreeControl.AutoSize = true;
            this.ctrlTreeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlTreeControl.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlTreeControl.Location = new System.Drawing.Point(0, 4);
            this.ctrlTreeControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlTreeControl.Name = "ctrlTreeControl";
            this.ctrlTreeControl.ShowBorder = false;
            this.ctrlTreeControl.Size = new System.Drawing.Size(222, 338);
            this.ctrlTreeControl.SupportDifferentStateIcon = true;
            this.ctrlTreeControl.TabIndex = 0;
            this.ctrlTreeControl.TabStop = false;
            this.ctrlTreeControl.Visible = false;
            // 
            // panelOnlineView
            // 
            this.panelOnlineView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelOnlineView.Location = new System.Drawing.Point(0, 342);
            this.panelOnlineView.Name = "panelOnlineView";
            this.panelOnlineView.Padding = new System.Windows.Forms.Padding(5);
            this.panelOnlineView.Size = new System.Drawing.Size(222, 150);
            this.panelOnlineView.TabIndex = 3;
            this.panelOnlineView.Visible = false;
            // 
            // panelLeftSplit
            // 
            this.panelLeftSplit.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLeftSplit.Location = new System.Drawing.Point(0, 0);
            this.panelLeftSplit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelLeftSplit.Name = "panelLeftSplit";
            this.panelLeftSplit.Size = new System.Drawing.Size(222, 4);
            this.panelLeftSplit.TabIndex = 2;
            this.panelLeftSplit.Visible = false;
            // 
            // panelTreeButtons
            // 
            this.panelTreeButtons.Controls.Add(this.btAdditional);
            this.panelTreeButtons.Controls.Add(this.btDownload);
            this.panelTreeButtons.Controls.Add(this.btUpload);
            this.panelTreeButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelTreeButtons.Location = new System.Drawing.Point(0, 492);
            this.panelTreeButtons.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelTreeButtons.Name = "panelTreeButtons";
            this.panelTreeButtons.Size = new System.Drawing.Size(222, 39);
            this.panelTreeButtons.TabIndex = 1;
            this.panelTreeButtons.Visible = false;
            // 
            // btAdditional
            // 
            this.btAdditional.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btAdditional.BackColor = System.Drawing.Color.White;
            this.btAdditional.HelpContextId = null;
            this.btAdditional.Image = global::SELBERO.PF.BaseUi.Properties.Resources.ExtendedFunctions;
            this.btAdditional.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.LabelUsageOnly;
            this.btAdditional.Location = new System.Drawing.Point(91, 3);
            this.btAdditional.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btAdditional.Name = "btAdditional";
            this.btAdditional.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btAdditional.Size = new System.Drawing.Size(38, 34);
            this.btAdditional.TabIndex = 46;
            this.btAdditional.TabStop = false;
            this.btAdditional.UseVisualStyleBackColor = false;
            this.btAdditional.ValueColor = System.Drawing.SystemColors.Control;
            this.btAdditional.Click += new System.EventHandler(this.btAdditional_Click);
            // 
            // btDownload
            // 
            this.btDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDownload.BackColor = System.Drawing.Color.White;
            this.btDownload.Enabled = false;
            this.btDownload.HelpContextId = null;
            this.btDownload.Image = ((System.Drawing.Image)(resources.GetObject("btDownload.Image")));
            this.btDownload.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.LabelUsageOnly;
            this.btDownload.Location = new System.Drawing.Point(144, 3);
            this.btDownload.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btDownload.Name = "btDownload";
            this.btDownload.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btDownload.Size = new System.Drawing.Size(71, 34);
            this.btDownload.TabIndex = 45;
            this.btDownload.TabStop = false;
            this.btDownload.UseVisualStyleBackColor = false;
            this.btDownload.ValueColor = System.Drawing.SystemColors.Control;
            this.btDownload.Visible = false;
            // 
            // btUpload
            // 
            this.btUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btUpload.BackColor = System.Drawing.Color.White;
            this.btUpload.Enabled = false;
            this.btUpload.HelpContextId = null;
            this.btUpload.Image = ((System.Drawing.Image)(resources.GetObject("btUpload.Image")));
            this.btUpload.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.LabelUsageOnly;
            this.btUpload.Location = new System.Drawing.Point(5, 3);
            this.btUpload.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btUpload.Name = "btUpload";
            this.btUpload.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btUpload.Size = new System.Drawing.Size(71, 34);
            this.btUpload.TabIndex = 44;
            this.btUpload.TabStop = false;
            this.btUpload.UseVisualStyleBackColor = false;
            this.btUpload.ValueColor = System.Drawing.SystemColors.Control;
            this.btUpload.Visible = false;
            // 
            // ctrlVerticalSeparator
            // 
            this.ctrlVerticalSeparator.Dock = System.Windows.Forms.DockStyle.Right;
            this.ctrlVerticalSeparator.Location = new System.Drawing.Point(222, 0);
            this.ctrlVerticalSeparator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlVerticalSeparator.Name = "ctrlVerticalSeparator";
            this.ctrlVerticalSeparator.Size = new System.Drawing.Size(10, 531);
            this.ctrlVerticalSeparator.TabIndex = 4;
            // 
            // ctrlHeaderControl
            // 
            this.ctrlHeaderControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(192)))), ((int)(((byte)(203)))));
            this.ctrlHeaderControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlHeaderControl.Location = new System.Drawing.Point(0, 0);
            this.ctrlHeaderControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlHeaderControl.Name = "ctrlHeaderControl";
            this.ctrlHeaderControl.ShowBorder = false;
            this.ctrlHeaderControl.Size = new System.Drawing.Size(1139, 30);
            this.ctrlHeaderControl.TabIndex = 0;
            this.ctrlHeaderControl.TabStop = false;
            this.ctrlHeaderControl.Visible = false;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "DeviceStadeValue");
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1139, 10);
            this.panel1.TabIndex = 41;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 571);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1139, 10);
            this.panel2.TabIndex = 42;
            // 
            // ctrlBaseContainerWithTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ctrlHeaderControl);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlButtons);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlBaseContainerWithTree";
            this.Size = new System.Drawing.Size(1139, 645);
            this.Controls.SetChildIndex(this.pnlButtons, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.ctrlHeaderControl, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panelLeft, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabData)).EndInit();
            this.tabData.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            this.panelTreeButtons.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion

        #region Eigene Funktionen

		/// <summary>
		/// Returns the DisplayName of the first child of panelData when it is visible, else of the
		/// selected tab page; returns an empty string when there is no such child or it is not a
		/// BaseDisplayControl.
		/// </summary>
		private string GetDisplayName()
		{
			string retval="";

			BaseDisplayControl displayctrl=null;
			if(panelData.Visible)
			{
				if(panelData.Controls.Count>0)
				{
					displayctrl=panelData.Controls[0] as BaseDisplayControl;
				}
			}
			else
			{
				if(tabData.SelectedTabPage!=null)
				{
					if(tabData.SelectedTabPage.Controls.Count>0)
					{
						displayctrl=tabData.SelectedTabPage.Controls[0] as BaseDisplayControl;
					}
				}
			}

			if(displayctrl!=null)
			{
				retval=displayctrl.DisplayName;
			}

			return retval;
		}

		/// <summary>
		/// Returns false if any display that would be hidden refuses; in tab mode every page's
		/// display is asked, not just the selected one.
		/// </summary>
		private bool PrepareSetInvisible()
		{
			bool retval=true;
			BaseDisplayControl displayctrl=null;
			if(panelData.Visible)
			{
				if(panelData.Controls.Count>0)
				{
					displayctrl=panelData.Controls[0] as BaseDisplayControl;
				}
			}
			else
			{
				if(tabData.SelectedTabPage!=null)
				{
					if(tabData.SelectedTabPage.Controls.Count>0)
					{
						displayctrl=tabData.SelectedTabPage.Controls[0] as BaseDisplayControl;
					}
				}
				// The displays of the other tabs are hidden with the page too, and write their
				// pending edits as well.
				foreach(DevExpress.XtraTab.XtraTabPage page in tabData.TabPages)
				{
					if(page!=tabData.SelectedTabPage && page.Controls.Count>0 && page.Controls[0] is BaseDisplayControl
						&& !((BaseDisplayControl)page.Controls[0]).PrepareSetInvisible())
					{
						retval=false;
					}
				}
			}

			if(displayctrl!=null)
			{
				// The call stands before the && so the selected display is still asked even after
				// another tab has already refused.
				retval=displayctrl.PrepareSetInvisible() && retval;
			}

			return retval;
		}

		/// <summary>
		/// Widens the left panel, never narrows it. Example: panel 232, online view preferred width
		/// 300, margins 3 and 3, separator 10 gives 316, so the panel grows to 316 and the online
		/// view panel height is reset to match.
		/// </summary>
		private void UpdateTreeSize()
		{
			int width = this.panelLeft.Width;
			if (m_OnlineView != null)
			{
				if (m_OnlineView.PreferredSize.Width + this.Margin.Left + this.Margin.Right + this.ctrlVerticalSeparator.Width > width)
				{
					width = m_OnlineView.PreferredSize.Width + this.Margin.Left + this.Margin.Right + this.ctrlVerticalSeparator.Width;
                    panelOnlineView.Height = m_OnlineView.PreferredSize.Height + this.Margin.Top + this.Margin.Bottom + this.ctrlVerticalSeparator.Width;
				}
			}
			if (width != panelLeft.Width)
			{
				this.panelLeft.Width = width;
				panelLeft.PerformLayout();
				// Raising a resize moves the buttons to fit the new layout.
				OnResize(new EventArgs());
			}
		}

		#endregion

		#region Validierungsmethoden

		/// <summary>
		/// With an empty validation variable it returns true at once; otherwise
		/// BeforeValidateValues runs first, so subclasses can prepare values before the overload
		/// that takes the variable name checks them.
		/// </summary>
		private bool ValidateValues()
		{
			bool retval=false;

			if(m_LastValidateFailVariable=="")
			{
				retval=true;
			}
			else
			{
				this.BeforeValidateValues();
				retval=ValidateValues(this.m_LastValidateFailVariable);
			}

			return retval;

		}

        #endregion
		#region Ereignishandler

		#region private
		/// <summary>
		/// Does nothing if the panel already holds a control, so returning to a tab keeps its
		/// existing display. Otherwise the item stored in Tag is resolved through GetControl, added
		/// and initialized. OnShowDisplay is raised even when GetControl returns null.
		/// </summary>
		private void ShowUserControl(DevExpress.XtraEditors.XtraPanel panel)
		{
			if(panel!=null)
			{
				if(panel.Controls.Count==0)
				{
					// The Tag must be a clsDisplayItem; ShowDisplay sets it on every page and on
					// panelData before this runs.
					clsDisplayItem item=(clsDisplayItem)panel.Tag;
					ctrlBaseDisplayControl ctrl=this.GetControl(item.DisplayName);
					if(ctrl!=null)
					{
						ctrl.Visible=true;
						panel.Controls.Add(ctrl);

						IBaseVariableManager initctrl = ctrl as IBaseVariableManager;

						if(initctrl != null)
						{
							IBaseVariableManager2 init2 = ctrl as IBaseVariableManager2;
							initctrl.InitializeControl(this.ComponentManager,this);
							initctrl.OnConnectionStatusChange(this.CurrentConnectionState);
							if(init2!=null)
							{
								init2.OnLanguageIdChange(this.CurrentLanguageId);
							}
						}
					}

					OnShowDisplay(item.DisplayName);
				}
			}
		}
       
		#endregion

		#region control
		/// <summary>
		/// Values are written only after validation passes; on failure nothing is saved.
		/// </summary>
		private void btApply_Click(object sender, System.EventArgs e)
		{
			if(ValidateValues())
			{
				WriteValues();
			}
		}

		/// <summary>
		/// Closes only when validation passes, so a failed check leaves the UI open with its edits.
		/// </summary>
		private void btClose_Click(object sender, System.EventArgs e)
		{
			if(ValidateValues())
			{
				WriteValues();
				this.CloseUI();
			}
		}

		/// <summary>
		/// On the first click the control is placed 5 pixels left and 5 pixels above the tree
		/// buttons. Example: panelLeft.Top 40, panelTreeButtons.Top 492, height 100 gives top 427.
		/// If GetExtendedFunctionsControl returns null, nothing happens, and the next click tries
		/// again.
		/// </summary>
		private void btAdditional_Click(object sender, System.EventArgs e)
		{
			if(m_ExtendedFunctionControl==null)
			{
				m_ExtendedFunctionControl=GetExtendedFunctionsControl();
				if(m_ExtendedFunctionControl!=null)
				{
					this.Controls.Add(m_ExtendedFunctionControl);
					int top = panelLeft.Top + panelTreeButtons.Top - m_ExtendedFunctionControl.Height - 5;
					m_ExtendedFunctionControl.Location = new Point(5, top);

					IBaseVariableManager initctrl= m_ExtendedFunctionControl as IBaseVariableManager;
					if(initctrl!=null)
					{
						initctrl.InitializeControl(this.ComponentManager,this);
						initctrl.OnConnectionStatusChange(this.CurrentConnectionState);
					}
					m_ExtendedFunctionControl.BringToFront();
				}
			}
			else
			{
				m_ExtendedFunctionControl.Show();
			}
		}

		private void btDiscard_Click(object sender, System.EventArgs e)
		{
			this.DiscardUnsavedChanges();
		}
		#endregion

		#region Active X Control Overrides
		/// <summary>
		/// Release is refused when any display refuses to hide; the base check runs only after all
		/// displays agree.
		/// </summary>
		protected override bool OnActiveXControlPrepareToRelease()
		{
			bool retval=this.PrepareSetInvisible();

			if(retval)
			{
				retval= base.OnActiveXControlPrepareToRelease();
			}

			return retval;
		}
        #endregion
		#endregion

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            m_ScaleFactor = factor;
        }

		/// <summary>
		/// Right-aligns Close 4 pixels from the edge, with Discard and Apply to its left at 4 pixel
		/// gaps. Example: width 1139 and buttons 100 wide give 1035, 931 and 827. btAdditional is
		/// centred in the tree button panel, Default in the control. The null check covers resizes
		/// before InitializeComponent has created the buttons.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
            if (this.btClose != null)
            {
                if (this.Width > this.btClose.Width + 8)
                {
                    this.btClose.Left = this.Width - this.btClose.Width - 4;
                }
                else
                {
                    this.btClose.Left = 4;
                }
                this.btDiscard.Left = this.btClose.Left - this.btDiscard.Width - 4;
                this.btApply.Left = this.btDiscard.Left - this.btApply.Width - 4;
                this.btAdditional.Left = (panelTreeButtons.Width - this.btAdditional.Width) / 2;
                this.btDefault.Left = Width / 2 - this.btDefault.Width / 2;
            }
		}

		/// <summary>
		/// Returns false and leaves the current display in place when PrepareSetInvisible fails.
		/// </summary>
		public override bool ShowDisplay(string displayname)
		{
			bool changeok=PrepareSetInvisible();

			if(!changeok)
			{
				// Puts the tree selection back on the display that is still shown.
				this.ctrlTreeControl.SetSelectedDisplay(GetDisplayName());
			}
			else
			{
				clsDisplayItem item=ctrlTreeControl.GetBaseItem(displayname);
				// tabData.Tag holds the item shown last, so choosing the same item again does not
				// rebuild its pages.
				if(item!=null && tabData.Tag!=item)
				{
					panelData.Visible=false;
					tabData.Visible=false;
					tabData.TabPages.Clear();
					panelData.Controls.Clear();

					tabData.Tag=item;
					// Tabs are used when single-tab mode is on or the item has children, with one
					// page per child; otherwise the item goes into panelData.
					if(m_SingleTab || item.ChildList.Count>0)
					{
						m_ChangeBlocked=true;
						tabData.SuspendLayout();
						tabData.Visible=true;
						if(item.ChildList.Count==0)
						{
							tabData.TabPages.Add(item.Caption);
							DevExpress.XtraTab.XtraTabPage page = tabData.TabPages[tabData.TabPages.Count-1];
							page.BackColor=tabData.AppearancePage.PageClient.BackColor;
							page.Tag=item;
							// Doubling & keeps it from being taken as a mnemonic marker in the
							// caption.
							page.Text=ctrlBaseContainerWithTree.CTABCAPTIONSPACE+item.Caption.Replace("&","&&")+ctrlBaseContainerWithTree.CTABCAPTIONSPACE;
							page.Appearance.PageClient.BorderColor=System.Drawing.Color.White;

							if(item.DifferentState && m_SupportDifferentStateIcon)
							{
								page.Image = this.imageList.Images["DeviceStadeValue"];
							}
							else
							{
								page.Image = null;
							}
						}
						else
						{
							foreach(clsDisplayItem item2 in item.ChildList)
							{
								tabData.TabPages.Add(item2.Caption);
								DevExpress.XtraTab.XtraTabPage page = tabData.TabPages[tabData.TabPages.Count-1];
								page.BackColor=tabData.AppearancePage.PageClient.BackColor;
								page.Text=ctrlBaseContainerWithTree.CTABCAPTIONSPACE+item2.Caption.Replace("&","&&")+ctrlBaseContainerWithTree.CTABCAPTIONSPACE;
								page.Tag=item2;
								page.Appearance.PageClient.BorderColor=System.Drawing.Color.White;

								if(item2.DifferentState && m_SupportDifferentStateIcon)
								{
									page.Image = this.imageList.Images["DeviceStadeValue"];
								}
								else
								{
									page.Image = null;
								}
							}
						}
						tabData.ResumeLayout();
						// The first page is selected while changes are blocked, then the handler
						// is called directly, so only that page's control is loaded once.
						tabData.SelectedTabPage=tabData.TabPages[0];
						m_ChangeBlocked=false;
						tabData_SelectedPageChanged(tabData, null);
					}
					else
					{
						panelData.Tag=item;
						ShowUserControl(panelData);
						panelData.Visible=true;
					}
				}
			}
			return changeok;
		}

		/// <summary>
		/// Default yields no control, so ShowUserControl adds nothing; subclasses return the
		/// control for the given display name.
		/// </summary>
		protected virtual SELBERO.PF.BaseUi.UI.Display.ctrlBaseDisplayControl GetControl(string displayname)
		{
			return null;
		}

		/// <summary>
		/// Default yields no extended-functions control, so btAdditional has no effect unless a
		/// subclass overrides this.
		/// </summary>
		protected virtual SELBERO.PF.BaseUi.UI.Display.ctrlBaseDisplayExtendedFunctions GetExtendedFunctionsControl()
		{
			return null;
		}

		/// <summary>
		/// Replaces the online view panel's content; the Layout hook makes UpdateTreeSize run on
		/// each layout of the new view.
		/// </summary>
		protected void SetOnlineViewDisplay(BaseDisplayControl onlineview)
		{
			panelOnlineView.Controls.Clear();
			m_OnlineView = onlineview;
			onlineview.Layout += OnlineView_Layout;
			onlineview.Dock = DockStyle.Fill;
			panelOnlineView.Controls.Add(onlineview);
			panelOnlineView.Visible = true;
		}

		#region Virtuell control Overrights

		/// <summary>
		/// Empty hook called by ValidateValues just before the named validation.
		/// </summary>
		protected virtual void BeforeValidateValues()
		{
			//leerer Code
		}

		protected virtual void ResetToDefaults()
		{
			//leerer Code
		}
		#endregion

		#region protected helper functions
		/// <summary>
		/// Adds and initializes the control like btAdditional does, but without positioning it or
		/// keeping a reference.
		/// </summary>
		public void ShowExtendedControl(ctrlBaseDisplayExtendedFunctions ctrl)
		{
			this.Controls.Add(ctrl);

			IBaseVariableManager initctrl = ctrl as IBaseVariableManager;

			if (initctrl != null)
			{
				initctrl.InitializeControl(this.ComponentManager, this);
				initctrl.OnConnectionStatusChange(this.CurrentConnectionState);
			}
			ctrl.BringToFront();
		}
		#endregion

		public void SetDisplayChangeSign(string displayname,bool changeflag)
		{
			this.ctrlTreeControl.SetChangeSign(displayname,changeflag);
		}

		/// <summary>
		/// The display name equals the variable name and no values are observed for differences.
		/// </summary>
		public void AddTreeItem(string variablename,int nodelevel)
		{
			AddTreeItem(variablename,nodelevel,variablename,new string[0]);
		}

        /// <summary>
        /// The first call reveals the left panel and tree. Bringing pnlMain to the front makes it
        /// dock last, so its Fill takes only the space left after the left panel.
        /// </summary>
        public void AddTreeItem(string variablename, int nodelevel, string displayname, params string[] differenceobservevaluelist)
        {
            if (!m_TreeVisible)
            {
                m_TreeVisible = true;
                this.panelLeft.Visible = true;
                ctrlTreeControl.Visible = true;
                ctrlTreeControl.BringToFront();
                this.pnlMain.BringToFront();
            }
            this.ctrlTreeControl.Add(variablename, nodelevel, displayname, differenceobservevaluelist);
        }

		/// <summary>
		/// The header shows only when both names are non-empty; sending it to the back makes it
		/// dock first along the top edge.
		/// </summary>
		public void SetHeaderVariables(string varname,string vardevicefamily)
		{
			this.ctrlHeaderControl.VariableDeviceFamily=vardevicefamily;
			this.ctrlHeaderControl.VariableDeviceName=varname;
			this.ctrlHeaderControl.Visible=(varname!="" && vardevicefamily!="");
            this.ctrlHeaderControl.SendToBack();
		}

		/// <summary>
		/// Each button is shown only with a non-empty variable name, and the whole button panel is
		/// hidden when all four are empty.
		/// </summary>
		public void SetButttonVariables(string varclose,string varapply,string vardiscard,string vardefault)
		{
			bool hasbutton=false;

			if(varclose!="")
			{
				hasbutton=true;
				this.btClose.VariableName=varclose;
				this.btClose.Visible=true;
			}
			else
			{
				this.btClose.Visible=false;
			}

			if(varapply!="")
			{
				hasbutton=true;
				this.btApply.VariableName=varapply;
				this.btApply.Visible=true;
			}
			else
			{
				this.btApply.Visible=false;
			}

			if(vardiscard!="")
			{
				hasbutton=true;
				this.btDiscard.VariableName=vardiscard;
				this.btDiscard.Visible=true;
			}
			else
			{
				this.btDiscard.Visible=false;
			}

			if(vardefault!="")
			{
				hasbutton=true;
				this.btDefault.VariableName=vardefault;
				this.btDefault.Visible=true;
			}
			else
			{
				this.btDefault.Visible=false;
			}

			this.pnlButtons.Visible=hasbutton;
		}

		/// <summary>
		/// Same rule for the tree buttons; the split panel above the tree is shown or hidden
		/// together with them.
		/// </summary>
		public void SetTreeButttonVariables(string varextendedfunctions,string varupload,string vardownload)
		{
			bool hasbutton=false;

			if(varextendedfunctions!="")
			{
				hasbutton=true;
				this.btAdditional.VariableName=varextendedfunctions;
				this.btAdditional.Visible=true;
			}
			else
			{
				this.btAdditional.Visible=false;
			}

			if(varupload!="")
			{
				hasbutton=true;
				this.btUpload.VariableName=varupload;
				this.btUpload.Visible=true;
			}
			else
			{
				this.btUpload.Visible=false;
			}

			if(vardownload!="")
			{
				hasbutton=true;
				this.btDownload.VariableName=vardownload;
				this.btDownload.Visible=true;
			}
			else
			{
				this.btDownload.Visible=false;
			}

			this.panelTreeButtons.Visible=hasbutton;
            this.panelLeftSplit.Visible = hasbutton;
		}

		/// <summary>
		/// Changing it updates the tree at once, but existing tab icons only change on the next
		/// rebuild or label update.
		/// </summary>
		public bool SupportDifferentStateIcon
		{
			get
			{
				return m_SupportDifferentStateIcon;
			}
			set
			{
				m_SupportDifferentStateIcon=value;
				ctrlTreeControl.SupportDifferentStateIcon=value;
			}
		}

		/// <summary>
		/// The source must be a BaseDisplayControl; the cast throws otherwise.
		/// </summary>
		protected void OnDisplayChanged(object source,bool changeflag)
		{
			SELBERO.BaseUI.GenericControl.BaseDisplayControl display=(SELBERO.BaseUI.GenericControl.BaseDisplayControl)source;
			SetDisplayChangeSign(display.DisplayName,changeflag);
		}

		private void OnlineView_Layout(object sender, LayoutEventArgs e)
		{
			UpdateTreeSize();
		}

		private void tabData_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			// Ignores selection changes made during a rebuild in ShowDisplay.
			if(!m_ChangeBlocked)
			{
				ShowUserControl(tabData.SelectedTabPage);
			}
		}
		private delegate void DoEventDelegate(object sender,EventArgs e);

		/// <summary>
		/// Label updates from other threads are re-posted asynchronously to the UI thread. The
		/// sender must be a clsDisplayItem; only the first page tagged with it gets its caption and
		/// icon refreshed.
		/// </summary>
		private void ctrlTreeControl_LabelUpdate(object sender, EventArgs e)
		{
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new DoEventDelegate(ctrlTreeControl_LabelUpdate),new object[]{sender,e});
			}
			else
			{

				clsDisplayItem item=sender as clsDisplayItem;
				if(item!=null)
				{
					foreach(DevExpress.XtraTab.XtraTabPage page in tabData.TabPages)
					{
						if(page.Tag==item)
						{
							page.Text=ctrlBaseContainerWithTree.CTABCAPTIONSPACE+item.Caption.Replace("&","&&")+ctrlBaseContainerWithTree.CTABCAPTIONSPACE;
							if(item.DifferentState && m_SupportDifferentStateIcon)
							{
								page.Image = this.imageList.Images["DeviceStadeValue"];
							}
							else
							{
								page.Image = null;
							}
							break;
						}
					}
				}
			}
		}
	}
}

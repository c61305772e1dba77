/*
 * Shows live and loaded trend data from a sensor as curves on a main chart and a smaller scroll
 * overview chart, with logging, save, load and follow controls around them. The SDK component
 * manager reports variable changes through IXPObserverCallback.OnUpdate, which moves each one to
 * the UI thread and hands it to DoOnUpdate. DoOnUpdate tells the variables apart by the ids saved
 * in OnInitialised. Pipe-separated sample lines go through AddDataToTrend into both charts and
 * into m_TrendList, and the save button later joins that list and writes it back. ClearTrend
 * resets the charts, the axes, the scroll area and the list together.
 */
#region

using System;
using System.Collections.Generic;
using System.Text;
using CWGenericBase;
using CWGenericSDKModule;
using SELBERO.BaseUI;
using SELBERO.BaseUI.GenericControl;
using SELBERO.Chart.Classes;
using SELBERO.Chart.Classes.Internal;
using SELBERO.Chart.Controls;
using SELBERO.DTM.General;
using SELBERO.PF.UCF77.UI.Controls;
using SELBERO.PF.UCF77.Properties;
using SELBERO.PF.UCF77.Dtm;
using SDKTYPELIBLib;

#endregion

namespace SELBERO.PF.UCF77.UI.Display
{
    /// <summary>
    /// Observer screen that takes variable callbacks and shows the trend curves; its chart and
    /// field state is used only on the UI thread, because OnUpdate marshals every callback there.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ctrlDisplayObservation : ctrlDisplayUCF77Base, IXPObserverCallback
    {
        #region Constants

        /// <summary>
        /// Dataset names: each curve has one dataset with this name in the main chart and one in
        /// the scroll chart, and GetDataset finds both by the name.
        /// </summary>
        private const string CCURVE_DISTANCE = "Distance";
        private const string CCURVE_ANALOGOUTPUT = "DistanceAnalog";
        private const string CCURVE_OUTPUT1 = "Output1";
        private const string CCURVE_OUTPUT2 = "Output2";

        #endregion

        #region Fields

        /// <summary>
        /// Kept from OnInitialised so the observers registered there stay tied to this control's
        /// component manager.
        /// </summary>
        private IXPComponentManager m_ComponentManager;
        /// <summary>
        /// Time axis of the main chart; AddDataToTrend, ClearTrend, the load path and the scroll
        /// area all move its range.
        /// </summary>
        private ChartXAxisDateTime m_XAxis;
        /// <summary>
        /// Time axis of the overview chart; its range is copied from m_XAxis whenever the trend is
        /// reset or started.
        /// </summary>
        private ChartXAxisDateTime m_ScrollXAxis;
        /// <summary>
        /// Overview copy of the distance axis; its maximum follows m_YAxisDistance when the
        /// measurement range arrives.
        /// </summary>
        private ChartYAxis m_ScrollYAxisDistance;
        private ChartYAxis m_YAxisDistance;
        private ChartYAxis m_YAxisOutput;
        private ChartYAxis m_YAxisAnalogOutput;
        /// <summary>
        /// Draggable window on the overview chart; it stays hidden until the first value or a
        /// loaded file gives it a range.
        /// </summary>
        private ChartScrollXArea m_ScrollArea;

        /// <summary>
        /// Observer ids from SDKComponentObserverDesc.GetNextId; DoOnUpdate compares the incoming
        /// iVariable against these to decide which branch handles it.
        /// </summary>
        private int m_TrendDistanceId;
        private int m_TrendOutput1Id;
        private int m_TrendOutput2Id;
        private int m_TrendOutputAnalogId;
        private int m_TrendTimeId;
        private int m_MeasurementRangeId;
        private int m_TrendDataId;
        private int m_TrendDataLoadId;
        /// <summary>
        /// Last load string handled, so a repeated callback with the same text does not reload and
        /// clear the trend.
        /// </summary>
        private string m_LastTrendDataLoad;
        /// <summary>
        /// Last live sample string added, so the same sample reported twice is plotted only once.
        /// </summary>
        private string m_LastTrendData;
        /// <summary>
        /// True while the chart shows loaded data; the next live sample clears the chart first, so
        /// old file data and live data are never mixed.
        /// </summary>
        private bool m_DataFromFile;
        /// <summary>
        /// Minimum milliseconds between two live samples that get plotted, set from the cycle-time
        /// index; 0 lets every sample through.
        /// </summary>
        private int m_TimeIntervall;
        /// <summary>
        /// Timestamp of the last live sample that was accepted; setting it to DateTime.MinValue
        /// makes the next sample always pass the interval check.
        /// </summary>
        private DateTime m_LastUpdate;
        /// <summary>
        /// Stays 0 until the first positive measurement range arrives; after that, later range
        /// updates are ignored.
        /// </summary>
        private int m_MeasurementDistance;
        /// <summary>
        /// The optional curve checkboxes, in the order they are laid out left to right; the
        /// distance checkbox is left out because it is the fixed start of the row.
        /// </summary>
        private List<BaseCheckBox> m_CheckList;

        #endregion

        #region Constructor

        /// <summary>
        /// Binds each control to its SDK variable by name, then builds the charts. m_TrendList must
        /// exist before InitChart, because InitChart calls ClearTrend and that clears the list.
        /// </summary>
        public ctrlDisplayObservation()
            : base(VAR.MenuObserve.ToString(), false, false, "")
        {
            // Must run first, because every control used below is created here.
            this.InitializeComponent();
            m_CheckList = new List<BaseCheckBox>();
            m_CheckList.Add(chkTrendOutput1);
            m_CheckList.Add(chkTrendOutput2);
            m_CheckList.Add(chkTrendOutputAnalog);

            //Context help
            HelpContextId = "html\\SensorObservation.html";
            //Assign buttons
            btHelp.VariableName = VAR.ButtonContextHelp.ToString();
            // The help, save and visibility handlers are attached here; delete and the timers are
            // wired inside InitializeComponent.
            btHelp.Click += btHelp_Click;
            btLoggingSettings.VariableName = VAR.ButtonLogSettings.ToString();
            btLoggingStart.VariableName = VAR.ButtonLogStart.ToString();
            btLoggingStop.VariableName = VAR.ButtonLogStop.ToString();

            //Curve checkboxes
            chkTrendMeasurementValue.VariableName = VAR.VarTrendDISTANCE.ToString();
            chkTrendOutput1.VariableName = VAR.VarTrendOUTPUT1.ToString();
            chkTrendOutput2.VariableName = VAR.VarTrendOUTPUT2.ToString();
            chkTrendOutputAnalog.VariableName = VAR.VarTrendOUTPUTANALOG.ToString();
            // When a curve checkbox is shown or hidden, the remaining visible ones are moved so
            // the row has no gaps.
            chkTrendOutput1.VisibleChanged += this.chkTrend_VisibleChanged;
            chkTrendOutput2.VisibleChanged += this.chkTrend_VisibleChanged;
            chkTrendOutputAnalog.VisibleChanged += this.chkTrend_VisibleChanged;

            btSave.VariableName = VAR.ButtonTrendSave.ToString();
            btSave.Click += this.btSave_Click;
            btOpen.VariableName = VAR.ButtonTrendOpen.ToString();

            //Follow check box
            chkFollowMode.VariableName = VAR.VarTrendFollowMode.ToString();
            // Writes right away, so the follow state changes without a separate confirm step.
            chkFollowMode.WriteValueMode = enumWriteValueMode.Immediately;
            chkFollowMode.CheckedChanged += this.chkFollowMode_CheckedChanged;

            //Measurement cycle
            ctrlVarMeasureCycle.VariableName = VAR.VarTrendCycleTime.ToString();
            // The cycle-time combo shows the enum value names, and its selected index comes back
            // through the VarTrendCycleTime observer as the index that DoOnUpdate maps to
            // milliseconds.
            ctrlVarMeasureCycle.ShowEnumItems = enumSDKShowEnumItems.ValueName;
            ctrlVarMeasureCycle.WriteValueMode = enumWriteValueMode.Immediately;

            //Labels
            lblDistance.VariableName = VAR.VarDistanceText.ToString();
            lblVoltage.VariableName = VAR.VarAnalogOutputText.ToString();

            //LEDs
            ctrlLEDOutput1.VariableName = VAR.VarOutput1.ToString();
            ctrlLEDOutput2.VariableName = VAR.VarOutput2.ToString();

            lblLoggingActiveHint.VariableName = VAR.LabelLoggingActive.ToString();

            // Created before InitChart; see the note on the constructor.
            m_TrendList = new List<string>();
            InitChart();

            //Stop button highlighting
            btLoggingStop.VisibleChanged += btLoggingStop_VisibleChanged;
        }

        /// <summary>
        /// Whenever the stop button appears or disappears, it starts again from the full Stop
        /// image. The blink timer runs only while the button is visible.
        /// </summary>
        private void btLoggingStop_VisibleChanged(object sender, EventArgs e)
        {
            btLoggingStop.Image = Resources.Stop;
            m_LoggingStopHighlight = true;

            // The timer flips the image every 1000 ms in timerLoggingStop_Tick; turning it off
            // when the button is hidden stops the blinking.
            timerLoggingStop.Enabled = btLoggingStop.Visible;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (ctrlDisplayObservation));
            this.panelDistance = new System.Windows.Forms.Panel();
            this.ctrlLEDOutput2 = new SELBERO.PF.BaseUi.UI.Controls.ctrlLED();
            this.ctrlLEDOutput1 = new SELBERO.PF.BaseUi.UI.Controls.ctrlLED();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.ctrlVarMeasureCycle = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.btDelete = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.chkTrendOutputAnalog = new SELBERO.BaseUI.GenericControl.BaseCheckBox();
            this.chkTrendMeasurementValue = new SELBERO.BaseUI.GenericControl.BaseCheckBox();
            this.btOpen = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btSave = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.chkTrendOutput2 = new SELBERO.BaseUI.GenericControl.BaseCheckBox();
            this.chkFollowMode = new SELBERO.BaseUI.GenericControl.BaseCheckBox();
            this.chkTrendOutput1 = new SELBERO.BaseUI.GenericControl.BaseCheckBox();
            this.btLoggingSettings = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.lblVoltage = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.lblDistance = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.btLoggingStart = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.btLoggingStop = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.timerHintUnload = new System.Windows.Forms.Timer(this.components);
            this.lblLoggingActiveHint = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.timerLoggingStop = new System.Windows.Forms.Timer(this.components);
            this.chartScrollXControl = new SELBERO.Chart.Controls.ChartControl();
            this.chartControl = new SELBERO.Chart.Controls.ChartControl();
            this.panelDistance.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Size = new System.Drawing.Size(508, 36);
            // 
            // panelDistance
            // 
            this.panelDistance.Controls.Add(this.lblVoltage);
            this.panelDistance.Controls.Add(this.ctrlLEDOutput2);
            this.panelDistance.Controls.Add(this.ctrlLEDOutput1);
            this.panelDistance.Controls.Add(this.lblDistance);
            this.panelDistance.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDistance.Location = new System.Drawing.Point(0, 342);
            this.panelDistance.Name = "panelDistance";
            this.panelDistance.Size = new System.Drawing.Size(733, 41);
            this.panelDistance.TabIndex = 153;
            // 
            // ctrlLEDOutput2
            // 
            this.ctrlLEDOutput2.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDK_ACCESS_OBSERVER;
            this.ctrlLEDOutput2.BackColor = System.Drawing.Color.Transparent;
            this.ctrlLEDOutput2.Location = new System.Drawing.Point(302, 3);
            this.ctrlLEDOutput2.Name = "ctrlLEDOutput2";
            this.ctrlLEDOutput2.Size = new System.Drawing.Size(37, 35);
            this.ctrlLEDOutput2.TabIndex = 2;
            this.ctrlLEDOutput2.Value = 0;
            // 
            // ctrlLEDOutput1
            // 
            this.ctrlLEDOutput1.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDK_ACCESS_OBSERVER;
            this.ctrlLEDOutput1.BackColor = System.Drawing.Color.Transparent;
            this.ctrlLEDOutput1.Location = new System.Drawing.Point(259, 3);
            this.ctrlLEDOutput1.Name = "ctrlLEDOutput1";
            this.ctrlLEDOutput1.Size = new System.Drawing.Size(37, 35);
            this.ctrlLEDOutput1.TabIndex = 1;
            this.ctrlLEDOutput1.Value = 0;
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.Color.White;
            this.panelButtons.Controls.Add(this.ctrlVarMeasureCycle);
            this.panelButtons.Controls.Add(this.btDelete);
            this.panelButtons.Controls.Add(this.chkTrendOutputAnalog);
            this.panelButtons.Controls.Add(this.chkTrendMeasurementValue);
            this.panelButtons.Controls.Add(this.btOpen);
            this.panelButtons.Controls.Add(this.btSave);
            this.panelButtons.Controls.Add(this.chkTrendOutput2);
            this.panelButtons.Controls.Add(this.chkFollowMode);
            this.panelButtons.Controls.Add(this.chkTrendOutput1);
            this.panelButtons.Controls.Add(this.btLoggingSettings);
            this.panelButtons.Controls.Add(this.btHelp);
            this.panelButtons.Controls.Add(this.btLoggingStart);
            this.panelButtons.Controls.Add(this.btLoggingStop);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Location = new System.Drawing.Point(0, 1);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(733, 68);
            this.panelButtons.TabIndex = 160;
            // 
            // ctrlVarMeasureCycle
            // 
            this.ctrlVarMeasureCycle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarMeasureCycle.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.ctrlVarMeasureCycle.HelpContextId = null;
            this.ctrlVarMeasureCycle.LabelWidth = 90;
            this.ctrlVarMeasureCycle.Location = new System.Drawing.Point(127, 5);
            this.ctrlVarMeasureCycle.Name = "ctrlVarMeasureCycle";
            this.ctrlVarMeasureCycle.ShowBorder = false;
            this.ctrlVarMeasureCycle.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.ValueName;
            this.ctrlVarMeasureCycle.Size = new System.Drawing.Size(191, 26);
            this.ctrlVarMeasureCycle.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.Read_Only;
            this.ctrlVarMeasureCycle.TabIndex = 169;
            this.ctrlVarMeasureCycle.Text = "#MeasureCycle#";
            this.ctrlVarMeasureCycle.UnitsValue = "Units";
            this.ctrlVarMeasureCycle.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarMeasureCycle.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBox;
            this.ctrlVarMeasureCycle.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediately;
            this.ctrlVarMeasureCycle.WriteVariableName = "VarWriteValue";
            // 
            // btDelete
            // 
            this.btDelete.BackColor = System.Drawing.Color.White;
            this.btDelete.HelpContextId = null;
            this.btDelete.Image = ((System.Drawing.Image) (resources.GetObject("btDelete.Image")));
            this.btDelete.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.ImageText;
            this.btDelete.Location = new System.Drawing.Point(93, 3);
            this.btDelete.Name = "btDelete";
            this.btDelete.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btDelete.Size = new System.Drawing.Size(28, 28);
            this.btDelete.TabIndex = 168;
            this.btDelete.TabStop = false;
            this.btDelete.UseVisualStyleBackColor = false;
            this.btDelete.ValueColor = System.Drawing.Color.Empty;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // chkTrendOutputAnalog
            // 
            this.chkTrendOutputAnalog.BackColor = System.Drawing.Color.White;
            this.chkTrendOutputAnalog.CheckedBackColor = System.Drawing.Color.Empty;
            this.chkTrendOutputAnalog.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.chkTrendOutputAnalog.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkTrendOutputAnalog.Location = new System.Drawing.Point(259, 42);
            this.chkTrendOutputAnalog.Name = "chkTrendOutputAnalog";
            this.chkTrendOutputAnalog.ShowToBeWrittenState = false;
            this.chkTrendOutputAnalog.Size = new System.Drawing.Size(179, 20);
            this.chkTrendOutputAnalog.TabIndex = 167;
            this.chkTrendOutputAnalog.Text = "Analogoutputvalue";
            this.chkTrendOutputAnalog.UncheckedBackColor = System.Drawing.Color.Empty;
            this.chkTrendOutputAnalog.UseVisualStyleBackColor = false;
            this.chkTrendOutputAnalog.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediately;
            // 
            // chkTrendMeasurementValue
            // 
            this.chkTrendMeasurementValue.BackColor = System.Drawing.Color.White;
            this.chkTrendMeasurementValue.CheckedBackColor = System.Drawing.Color.Empty;
            this.chkTrendMeasurementValue.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.chkTrendMeasurementValue.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkTrendMeasurementValue.Location = new System.Drawing.Point(5, 42);
            this.chkTrendMeasurementValue.Name = "chkTrendMeasurementValue";
            this.chkTrendMeasurementValue.ShowToBeWrittenState = false;
            this.chkTrendMeasurementValue.Size = new System.Drawing.Size(82, 20);
            this.chkTrendMeasurementValue.TabIndex = 155;
            this.chkTrendMeasurementValue.Text = CCURVE_DISTANCE;
            this.chkTrendMeasurementValue.UncheckedBackColor = System.Drawing.Color.Empty;
            this.chkTrendMeasurementValue.UseVisualStyleBackColor = false;
            this.chkTrendMeasurementValue.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediately;
            // 
            // btOpen
            // 
            this.btOpen.BackColor = System.Drawing.Color.White;
            this.btOpen.HelpContextId = null;
            this.btOpen.Image = ((System.Drawing.Image) (resources.GetObject("btOpen.Image")));
            this.btOpen.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.ImageText;
            this.btOpen.Location = new System.Drawing.Point(63, 3);
            this.btOpen.Name = "btOpen";
            this.btOpen.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btOpen.Size = new System.Drawing.Size(28, 28);
            this.btOpen.TabIndex = 164;
            this.btOpen.UseVisualStyleBackColor = false;
            this.btOpen.ValueColor = System.Drawing.Color.Empty;
            // 
            // btSave
            // 
            this.btSave.BackColor = System.Drawing.Color.White;
            this.btSave.HelpContextId = null;
            this.btSave.Image = ((System.Drawing.Image) (resources.GetObject("btSave.Image")));
            this.btSave.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.ImageText;
            this.btSave.Location = new System.Drawing.Point(34, 3);
            this.btSave.Name = "btSave";
            this.btSave.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btSave.Size = new System.Drawing.Size(28, 28);
            this.btSave.TabIndex = 162;
            this.btSave.UseHandling = false;
            this.btSave.UseVisualStyleBackColor = false;
            this.btSave.ValueColor = System.Drawing.Color.Empty;
            // 
            // chkTrendOutput2
            // 
            this.chkTrendOutput2.BackColor = System.Drawing.Color.White;
            this.chkTrendOutput2.CheckedBackColor = System.Drawing.Color.Empty;
            this.chkTrendOutput2.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.chkTrendOutput2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkTrendOutput2.Location = new System.Drawing.Point(171, 42);
            this.chkTrendOutput2.Name = "chkTrendOutput2";
            this.chkTrendOutput2.ShowToBeWrittenState = false;
            this.chkTrendOutput2.Size = new System.Drawing.Size(82, 20);
            this.chkTrendOutput2.TabIndex = 154;
            this.chkTrendOutput2.Text = "Output 2";
            this.chkTrendOutput2.UncheckedBackColor = System.Drawing.Color.Empty;
            this.chkTrendOutput2.UseVisualStyleBackColor = false;
            this.chkTrendOutput2.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediately;
            // 
            // chkFollowMode
            // 
            this.chkFollowMode.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkFollowMode.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.chkFollowMode.Image = ((System.Drawing.Image) (resources.GetObject("chkFollowMode.Image")));
            this.chkFollowMode.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.ImageText;
            this.chkFollowMode.Location = new System.Drawing.Point(5, 3);
            this.chkFollowMode.Name = "chkFollowMode";
            this.chkFollowMode.Size = new System.Drawing.Size(28, 28);
            this.chkFollowMode.TabIndex = 163;
            this.chkFollowMode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.chkFollowMode.UncheckedBackColor = System.Drawing.Color.Empty;
            this.chkFollowMode.UseVisualStyleBackColor = false;
            // 
            // chkTrendOutput1
            // 
            this.chkTrendOutput1.BackColor = System.Drawing.Color.White;
            this.chkTrendOutput1.CheckedBackColor = System.Drawing.Color.Empty;
            this.chkTrendOutput1.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.chkTrendOutput1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkTrendOutput1.Location = new System.Drawing.Point(93, 42);
            this.chkTrendOutput1.Name = "chkTrendOutput1";
            this.chkTrendOutput1.ShowToBeWrittenState = false;
            this.chkTrendOutput1.Size = new System.Drawing.Size(82, 20);
            this.chkTrendOutput1.TabIndex = 153;
            this.chkTrendOutput1.Text = "Output 1";
            this.chkTrendOutput1.UncheckedBackColor = System.Drawing.Color.Empty;
            this.chkTrendOutput1.UseVisualStyleBackColor = false;
            this.chkTrendOutput1.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediately;
            // 
            // btLoggingSettings
            // 
            this.btLoggingSettings.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btLoggingSettings.BackColor = System.Drawing.Color.White;
            this.btLoggingSettings.HelpContextId = null;
            this.btLoggingSettings.Location = new System.Drawing.Point(553, 3);
            this.btLoggingSettings.Name = "btLoggingSettings";
            this.btLoggingSettings.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btLoggingSettings.Size = new System.Drawing.Size(135, 40);
            this.btLoggingSettings.TabIndex = 151;
            this.btLoggingSettings.TabStop = false;
            this.btLoggingSettings.Text = "#Settings for data logging#";
            this.btLoggingSettings.UseVisualStyleBackColor = false;
            this.btLoggingSettings.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // btHelp
            // 
            this.btHelp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btHelp.BackColor = System.Drawing.Color.White;
            this.btHelp.HelpContextId = null;
            this.btHelp.Image = ((System.Drawing.Image) (resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.ImageText;
            this.btHelp.Location = new System.Drawing.Point(690, 3);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(40, 40);
            this.btHelp.TabIndex = 150;
            this.btHelp.TabStop = false;
            this.btHelp.UseVisualStyleBackColor = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // lblVoltage
            // 
            this.lblVoltage.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDK_ACCESS_OBSERVER;
            this.lblVoltage.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (77)))), ((int) (((byte) (177)))), ((int) (((byte) (192)))));
            this.lblVoltage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblVoltage.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblVoltage.ForeColor = System.Drawing.Color.White;
            this.lblVoltage.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.InterfaceData;
            this.lblVoltage.Location = new System.Drawing.Point(345, 0);
            this.lblVoltage.Name = "lblVoltage";
            this.lblVoltage.Size = new System.Drawing.Size(228, 41);
            this.lblVoltage.TabIndex = 3;
            this.lblVoltage.Text = "VOLTAGE";
            this.lblVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVoltage.UseMnemonic = false;
            this.lblVoltage.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediately;
            // 
            // lblDistance
            // 
            this.lblDistance.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDK_ACCESS_OBSERVER;
            this.lblDistance.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (77)))), ((int) (((byte) (177)))), ((int) (((byte) (192)))));
            this.lblDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDistance.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblDistance.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.InterfaceData;
            this.lblDistance.Location = new System.Drawing.Point(25, 0);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(228, 41);
            this.lblDistance.TabIndex = 0;
            this.lblDistance.Text = "DISTANCE";
            this.lblDistance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDistance.UseMnemonic = false;
            this.lblDistance.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediately;
            // 
            // btLoggingStart
            // 
            this.btLoggingStart.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btLoggingStart.BackColor = System.Drawing.Color.White;
            this.btLoggingStart.HelpContextId = null;
            this.btLoggingStart.Image = ((System.Drawing.Image) (resources.GetObject("btLoggingStart.Image")));
            this.btLoggingStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btLoggingStart.Location = new System.Drawing.Point(374, 3);
            this.btLoggingStart.Name = "btLoggingStart";
            this.btLoggingStart.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btLoggingStart.Size = new System.Drawing.Size(178, 40);
            this.btLoggingStart.TabIndex = 152;
            this.btLoggingStart.TabStop = false;
            this.btLoggingStart.Text = "#Start logging#";
            this.btLoggingStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btLoggingStart.UseVisualStyleBackColor = false;
            this.btLoggingStart.ValueColor = System.Drawing.Color.Empty;
            // 
            // btLoggingStop
            // 
            this.btLoggingStop.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btLoggingStop.BackColor = System.Drawing.Color.White;
            this.btLoggingStop.HelpContextId = null;
            this.btLoggingStop.Image = ((System.Drawing.Image) (resources.GetObject("btLoggingStop.Image")));
            this.btLoggingStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btLoggingStop.Location = new System.Drawing.Point(374, 3);
            this.btLoggingStop.Name = "btLoggingStop";
            this.btLoggingStop.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btLoggingStop.Size = new System.Drawing.Size(178, 40);
            this.btLoggingStop.TabIndex = 156;
            this.btLoggingStop.TabStop = false;
            this.btLoggingStop.Text = "#Stop logging#";
            this.btLoggingStop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btLoggingStop.UseVisualStyleBackColor = false;
            this.btLoggingStop.ValueColor = System.Drawing.Color.Empty;
            // 
            // timerHintUnload
            // 
            this.timerHintUnload.Interval = 1500;
            this.timerHintUnload.Tick += new System.EventHandler(this.timerHintUnload_Tick);
            // 
            // lblLoggingActiveHint
            // 
            this.lblLoggingActiveHint.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLoggingActiveHint.BackColor = System.Drawing.SystemColors.Info;
            this.lblLoggingActiveHint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLoggingActiveHint.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblLoggingActiveHint.Location = new System.Drawing.Point(0, 72);
            this.lblLoggingActiveHint.Name = "lblLoggingActiveHint";
            this.lblLoggingActiveHint.Size = new System.Drawing.Size(730, 54);
            this.lblLoggingActiveHint.TabIndex = 166;
            this.lblLoggingActiveHint.Text = "#MeasureCycle#";
            this.lblLoggingActiveHint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLoggingActiveHint.UseHandling = true;
            this.lblLoggingActiveHint.UseMnemonic = false;
            this.lblLoggingActiveHint.UseValidity = false;
            this.lblLoggingActiveHint.Visible = false;
            this.lblLoggingActiveHint.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Immediately;
            // 
            // timerLoggingStop
            // 
            this.timerLoggingStop.Interval = 1000;
            this.timerLoggingStop.Tick += new System.EventHandler(this.timerLoggingStop_Tick);
            // 
            // chartScrollXControl
            // 
            this.chartScrollXControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.chartScrollXControl.ChartAreaBackColor = System.Drawing.Color.Empty;
            this.chartScrollXControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chartScrollXControl.Location = new System.Drawing.Point(0, 253);
            this.chartScrollXControl.Margin = new System.Windows.Forms.Padding(0);
            this.chartScrollXControl.Name = "chartScrollXControl";
            this.chartScrollXControl.Size = new System.Drawing.Size(733, 89);
            this.chartScrollXControl.TabIndex = 168;
            // 
            // chartControl
            // 
            this.chartControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.chartControl.ChartAreaBackColor = System.Drawing.Color.Empty;
            this.chartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl.Location = new System.Drawing.Point(0, 69);
            this.chartControl.Margin = new System.Windows.Forms.Padding(0);
            this.chartControl.Name = "chartControl";
            this.chartControl.Size = new System.Drawing.Size(733, 184);
            this.chartControl.TabIndex = 169;
            // 
            // ctrlDisplayObservation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.Controls.Add(this.lblLoggingActiveHint);
            this.Controls.Add(this.chartControl);
            this.Controls.Add(this.chartScrollXControl);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelDistance);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplayObservation";
            this.ShowHeadline = false;
            this.Size = new System.Drawing.Size(733, 383);
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.panelDistance, 0);
            this.Controls.SetChildIndex(this.panelButtons, 0);
            this.Controls.SetChildIndex(this.chartScrollXControl, 0);
            this.Controls.SetChildIndex(this.chartControl, 0);
            this.Controls.SetChildIndex(this.lblLoggingActiveHint, 0);
            this.panelDistance.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        System.ComponentModel.IContainer components;
        private ChartControl chartScrollXControl;
        private ChartControl chartControl;
        /// <summary>
        /// Current phase of the stop-button blink; true means the full Stop image is shown.
        /// </summary>
        bool m_LoggingStopHighlight;
        private System.Windows.Forms.Panel panelDistance;
        private SELBERO.BaseUI.GenericControl.BaseLabel lblDistance;
        private BaseLabel lblVoltage;
        private SELBERO.PF.BaseUi.UI.Controls.ctrlLED ctrlLEDOutput1;
        private SELBERO.PF.BaseUi.UI.Controls.ctrlLED ctrlLEDOutput2;
        private SELBERO.BaseUI.GenericControl.BaseButton btLoggingStart;
        private SELBERO.BaseUI.GenericControl.BaseButton btLoggingSettings;
        private SELBERO.BaseUI.GenericControl.BaseButton btHelp;
        private BaseCheckBox chkTrendMeasurementValue;
        private BaseCheckBox chkTrendOutput2;
        private BaseCheckBox chkTrendOutput1;
        private SELBERO.BaseUI.GenericControl.BaseButton btLoggingStop;
        private SELBERO.BaseUI.GenericControl.BaseButton btOpen;
        private SELBERO.BaseUI.GenericControl.BaseButton btSave;
        private BaseCheckBox chkFollowMode;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Timer timerHintUnload;
        private SELBERO.BaseUI.GenericControl.BaseLabel lblLoggingActiveHint;
        private BaseCheckBox chkTrendOutputAnalog;
        private ctrlUCF77VariableControl ctrlVarMeasureCycle;
        private System.Windows.Forms.Timer timerLoggingStop;
        /// <summary>
        /// Raw sample lines that were plotted, in the order they arrived; btSave_Click joins them
        /// with newlines, which is the same separator the load path splits on.
        /// </summary>
        private List<string> m_TrendList;
        private BaseButton btDelete;

        #region Methods

        /// <summary>
        /// Builds matching axes and datasets on both charts: the main chart has visible axes with
        /// legends, and the overview chart has hidden or zero-width axes with the same ranges, so
        /// its curves have the same shape. It finishes by creating the scroll area and resetting
        /// the trend.
        /// </summary>
        private void InitChart()
        {
            //x-axis
            m_XAxis = new ChartXAxisDateTime("XAxis")
            {
                NumberOfTickmarks = 10,
                ShowTickLines = true,
                Visible = true,
                ScaleMode = enumChartScaleMode.Automatic
            };
            chartControl.AddXAxis(m_XAxis);

            // Automatic__ChangeScroll is used for the overview axis, while the main axis uses
            // plain Automatic.
            m_ScrollXAxis = new ChartXAxisDateTime("XAxis")
            {
                ShowTickLines = false,
                Visible = true,
                ScaleMode = enumChartScaleMode.Automatic__ChangeScroll
            };
            chartScrollXControl.AddXAxis(m_ScrollXAxis);

            // Y-Axis 1: Measurement value
            m_YAxisDistance = new ChartYAxis("YAxisDistance")
            {
                ShowTickMarks = true,
                TickmarkOffset = 200,
                MinValue = 0,
                MaxValue = 1000,
                AxisWidth = 40,
                Legend = "Distance [mm]",
                LegendPosition = enumChartLegendPosition.BelowCenter,
                TicMarcRotateText = true,
                ScrollArea = true,
                Visible = true,
                Color = System.Drawing.Color.FromArgb(0, 153, 255)
            };
            chartControl.AddYAxis(m_YAxisDistance);

            // The distance curve uses the same color as its axis, so the axis shows which curve it
            // belongs to.
            ChartDataset ds = new ChartDataset(CCURVE_DISTANCE, m_XAxis, m_YAxisDistance)
            {
                Color = m_YAxisDistance.Color,
                ChartType = enumChartType.Curve
            };
            chartControl.AddDataset(ds);

            // Zero tick marks and zero width keep this axis from taking space on the small chart,
            // but its 0..1000 range still scales the curve.
            m_ScrollYAxisDistance = new ChartYAxis("YAxisDistance")
            {
                NumberOfTickmarks = 0,
                AxisWidth = 0,
                Visible = true,
                MinValue = 0,
                MaxValue = 1000,
                ShowTickMarks = false,
                Color = m_YAxisDistance.Color
            };
            chartScrollXControl.AddYAxis(m_ScrollYAxisDistance);

            ds = new ChartDataset(CCURVE_DISTANCE, m_ScrollXAxis, m_ScrollYAxisDistance)
            {
                Color = m_YAxisDistance.Color,
                ChartType = enumChartType.Curve
            };
            chartScrollXControl.AddDataset(ds);

            // Y-Axis 2: Switching output
            m_YAxisOutput = new ChartYAxis("YAxisOutput")
            {
                TickmarkOffset = 1,
                ShowTickMarks = true,
                MinValue = 0,
                // output 2 is drawn doubled (on at 2) above output 1 (on at 1)
                MaxValue = 2.4f,
                AxisWidth = 30,
                AxisPosition = enumYAxisPosition.Right,
                TicMarcRotateText = true,
                Legend = "Switching Signal",
                LegendPosition = enumChartLegendPosition.BelowCenter,
                Color = System.Drawing.Color.FromArgb(0, 102, 0),
                ShowTickLines = true
            };
            chartControl.AddYAxis(m_YAxisOutput);

            ds = new ChartDataset(CCURVE_OUTPUT1, m_XAxis, m_YAxisOutput)
            {
                Color = System.Drawing.Color.FromArgb(0, 102, 0),
                ChartType = enumChartType.Curve
            };
            chartControl.AddDataset(ds);

            ds = new ChartDataset(CCURVE_OUTPUT2, m_XAxis, m_YAxisOutput)
            {
                Color = System.Drawing.Color.FromArgb(255, 0, 255),
                ChartType = enumChartType.Curve
            };
            chartControl.AddDataset(ds);

            // Hidden y-axis for the overview; it copies min, max and color from the main output
            // axis so the switching curves keep their height there.
            ChartYAxis y = new ChartYAxis("YAxisOutput")
            {
                Visible = false,
                MinValue = m_YAxisOutput.MinValue,
                MaxValue = m_YAxisOutput.MaxValue,
                Color = m_YAxisOutput.Color
            };
            chartScrollXControl.AddYAxis(y);

            ds = new ChartDataset(CCURVE_OUTPUT1, m_ScrollXAxis, y)
            {
                Color = m_YAxisOutput.Color,
                ChartType = enumChartType.Curve
            };
            chartScrollXControl.AddDataset(ds);

            //Second output dataset on the same scroll y-axis
            ds = new ChartDataset(CCURVE_OUTPUT2, m_ScrollXAxis, y)
            {
                Color = System.Drawing.Color.FromArgb(255, 0, 255),
                ChartType = enumChartType.Curve
            };
            chartScrollXControl.AddDataset(ds);

            // Y-Axis 3: Analog output
            m_YAxisAnalogOutput = new ChartYAxis("YAxisAnalogOutput")
            {
                MinValue = 0,
                MaxValue = 20,
                AxisWidth = 40,
                TickmarkOffset = 5,
                AxisPosition = enumYAxisPosition.Right,
                TicMarcRotateText = true,
                Legend = "Analog output [mA/V]",
                LegendPosition = enumChartLegendPosition.BelowCenter,
                Color = System.Drawing.Color.FromArgb(255, 153, 0),
                ShowTickLines = true,
                ScrollArea = true
            };
            chartControl.AddYAxis(m_YAxisAnalogOutput);

            ds = new ChartDataset(CCURVE_ANALOGOUTPUT, m_XAxis, m_YAxisAnalogOutput)
            {
                Color = m_YAxisAnalogOutput.Color,
                ChartType = enumChartType.Curve
            };
            chartControl.AddDataset(ds);

            y = new ChartYAxis("YAxisSignal2")
            {
                Visible = false,
                MinValue = m_YAxisAnalogOutput.MinValue,
                MaxValue = m_YAxisAnalogOutput.MaxValue,
                Color = m_YAxisAnalogOutput.Color
            };
            chartScrollXControl.AddYAxis(y);

            ds = new ChartDataset(CCURVE_ANALOGOUTPUT, m_ScrollXAxis, y)
            {
                Color = m_YAxisAnalogOutput.Color,
                ChartType = enumChartType.Curve
            };
            chartScrollXControl.AddDataset(ds);

            // ClearTrend reads m_ScrollArea, so the area has to exist before the call at the end
            // of this method.
            chartScrollXControl.ChartAreaBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            m_ScrollArea = new ChartScrollXArea("ScrollArea", m_ScrollXAxis) {Visible = false};
            chartScrollXControl.AddUserArea(m_ScrollArea);
            // Dragging or resizing the area sets the main chart's time range; see
            // ScrollArea_RangeChanged.
            m_ScrollArea.RangeChanged += this.ScrollArea_RangeChanged;

            //Init values
            ClearTrend();
        }

        /// <summary>
        /// Adds data to trend
        /// </summary>
        /// <returns>Time stamp of data or DateTime.MinValue in error case</returns>
        private DateTime AddDataToTrend(string data, bool fromfile)
        {
            // Stays DateTime.MinValue when the timestamp cannot be parsed, and callers read that
            // as no valid sample.
            DateTime datetime = DateTime.MinValue;

            // Expected line: timestamp|output1|output2|distance|analog, for example
            // "<timestamp>|1|0|523.5|12.3". Extra segments past the fifth are ignored.
            string[] segments = data.Split('|');
            if (segments.Length >= 5)
            {
                try
                {
                    // Invariant culture with an exact pattern, so a timestamp written on any
                    // machine locale reads the same way.
                    datetime = DateTime.ParseExact(segments[0], "yyyy/MM/dd HH:mm:ss.fff",
                        System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                }
                if (datetime > DateTime.MinValue)
                {
                    bool ok = true;
                    // Loaded lines and a sample with the same timestamp as the last accepted one
                    // skip the interval check.
                    if (fromfile || m_LastUpdate == datetime)
                    {
                        ok = true;
                    }
                    else
                    {
                        // Interval check: with m_TimeIntervall 1000 and the last accepted sample
                        // at 10:00:00.000, a sample at 10:00:00.500 gives 500 < 1000 and is
                        // dropped, while one at 10:00:01.000 is accepted and becomes the new
                        // m_LastUpdate.
                        if ((datetime.Subtract(m_LastUpdate)).TotalMilliseconds < m_TimeIntervall)
                        {
                            ok = false;
                        }
                        else
                        {
                            m_LastUpdate = datetime;
                        }
                    }

                    if (ok)
                    {
                        // Segments 1 to 4 map to the curves in this order: output1, output2,
                        // distance, analog.
                        for (int i = 1; i < 5; i++)
                        {
                            string datasetname = "";

                            switch (i)
                            {
                                case 1: datasetname = CCURVE_OUTPUT1; break;

                                case 2: datasetname = CCURVE_OUTPUT2; break;

                                case 3: datasetname = CCURVE_DISTANCE; break;

                                case 4: datasetname = CCURVE_ANALOGOUTPUT; break;

                                default: ok = false; break;
                            }
                            if (!ok)
                            {
                                break;
                            }

                            float v;
                            try
                            {
                                // If a value cannot be parsed, the loop stops there. Curves filled
                                // earlier in this loop keep their value, but the line is not added
                                // to m_TrendList.
                                v = float.Parse(segments[i],
                                    System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                            }
                            catch
                            {
                                ok = false;
                                break;
                            }
                            if (datasetname == CCURVE_OUTPUT2)
                            {
                                // For example, output 2 at 1 is drawn at 2, so it sits above
                                // output 1 on the shared switching axis.
                                v = v*2;
                            }

                            ChartDataset ds = chartControl.GetDataset(datasetname);
                            ChartDataset ds2 = chartScrollXControl.GetDataset(datasetname);

                            // The first value after a reset opens a window from now to two minutes
                            // past the sample time, and shows the scroll area over the same span.
                            if (ds.ValueList.Count == 0)
                            {
                                DateTime t1 = DateTime.Now;

                                m_XAxis.SetRange(t1, datetime.AddMinutes(2));
                                m_ScrollXAxis.SetRange(m_XAxis.MinValue, m_XAxis.MaxValue);

                                m_ScrollArea.SetRange(t1, datetime.AddMinutes(2));
                                m_ScrollArea.Visible = true;
                            }

                            // The old maximum is read before AddValue, so the code can see whether
                            // adding the value widened the automatic axis.
                            DateTime oldmaxvalue = m_XAxis.MaxValue;
                            ds.AddValue(datetime, v);

                            // The overview dataset gets the main dataset's value list, so both
                            // charts show the same points.
                            ds2.SetValueList(ds.ValueList);

                            // Only a wider axis moves the scroll area out to cover the whole
                            // range.
                            if (oldmaxvalue < m_XAxis.MaxValue)
                            {
                                m_ScrollArea.SetRange(m_XAxis.MinValue, m_XAxis.MaxValue);
                            }
                        }

                        // Only lines whose four values all parsed are kept for saving.
                        if (ok)
                        {
                            m_TrendList.Add(data);
                        }
                    }
                }
            }

            return datetime;
        }

        /// <summary>
        /// Resets both charts to empty, puts the main and overview axes on a window from now to two
        /// minutes later, hides the scroll area and forgets the saved lines.
        /// </summary>
        private void ClearTrend()
        {
            foreach (ChartDataset ds in chartControl.DatasetList)
            {
                ds.ClearValues();
            }
            foreach (ChartDataset ds in chartScrollXControl.DatasetList)
            {
                ds.ClearValues();
            }

            // One timestamp is read once and used for both ends, so the window is exactly two
            // minutes long.
            DateTime t1 = DateTime.Now;
            m_XAxis.SetRange(t1, t1.AddMinutes(2));
            m_ScrollXAxis.SetRange(m_XAxis.MinValue, m_XAxis.MaxValue);
            m_ScrollArea.Visible = false;

            m_TrendList.Clear();
        }

        /// <summary>
        /// Losing the connection clears the trend, so old curves are not shown as if they were
        /// current.
        /// </summary>
        protected override void OnConnectionStatusChange(enumSDKConnectionState newstate)
        {
            base.OnConnectionStatusChange(newstate);

            if (newstate == enumSDKConnectionState.Disconnected)
            {
                ClearTrend();
            }
        }

        /// <summary>
        /// Refuses to hide the screen while logging runs; the stop button being visible is what
        /// marks logging as active.
        /// </summary>
        public override bool PrepareSetInvisible()
        {
            bool ok = base.PrepareSetInvisible();

            if (btLoggingStop.Visible)
            {
                // Shows the logging-active hint; timerHintUnload hides it again after 1500 ms.
                lblLoggingActiveHint.Visible = true;
                timerHintUnload.Enabled = true;
                ok = false;
            }

            return ok;
        }

        /// <summary>
        /// Keeps the value panel at the bottom of the visible area, or at the bottom of the scroll
        /// area when the control is shorter than AutoScrollMinSize. For example, with Height 383, a
        /// minimum of 300 and a panel 41 high, Top becomes 342.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // The check is there because OnResize can run before InitializeComponent has created
            // the panel.
            if (panelDistance != null)
            {
                if (Height > AutoScrollMinSize.Height)
                {
                    panelDistance.Top = Height - panelDistance.Height;
                }
                else
                {
                    panelDistance.Top = AutoScrollMinSize.Height - panelDistance.Height;
                }
            }

            base.OnResize(e);
        }

        /// <summary>
        /// Registers one observer for each variable this screen tracks, each under a new id. The
        /// ids are stored in fields so DoOnUpdate can tell the callbacks apart.
        /// </summary>
        protected override void OnInitialised()
        {
            m_ComponentManager = ComponentManager;

            m_TrendDistanceId = SDKComponentObserverDesc.GetNextId();
            m_ComponentManager.AddComponent(m_TrendDistanceId.ToString(),
                new CWSingleObserver(enumSDKAccessType.SDK_ACCESS_WRITE, VAR.VarTrendDISTANCE.ToString(), this,
                    m_TrendDistanceId,
                    enumSDKStdAttributeObserver.SDK_ATT_TOBEWRITTEN_STATE));

            m_TrendOutput1Id = SDKComponentObserverDesc.GetNextId();
            m_ComponentManager.AddComponent(m_TrendOutput1Id.ToString(),
                new CWSingleObserver(enumSDKAccessType.SDK_ACCESS_WRITE, VAR.VarTrendOUTPUT1.ToString(), this,
                    m_TrendOutput1Id,
                    enumSDKStdAttributeObserver.SDK_ATT_TOBEWRITTEN_STATE));

            m_TrendOutput2Id = SDKComponentObserverDesc.GetNextId();
            m_ComponentManager.AddComponent(m_TrendOutput2Id.ToString(),
                new CWSingleObserver(enumSDKAccessType.SDK_ACCESS_WRITE, VAR.VarTrendOUTPUT2.ToString(), this,
                    m_TrendOutput2Id,
                    enumSDKStdAttributeObserver.SDK_ATT_TOBEWRITTEN_STATE));

            m_TrendOutputAnalogId = SDKComponentObserverDesc.GetNextId();
            m_ComponentManager.AddComponent(m_TrendOutputAnalogId.ToString(),
                new CWSingleObserver(enumSDKAccessType.SDK_ACCESS_WRITE, VAR.VarTrendOUTPUTANALOG.ToString(), this,
                    m_TrendOutputAnalogId,
                    enumSDKStdAttributeObserver.SDK_ATT_TOBEWRITTEN_STATE));

            // The live sample variable is registered with observer access, while the others use
            // write access.
            m_TrendDataId = SDKComponentObserverDesc.GetNextId();
            m_ComponentManager.AddComponent(m_TrendDataId.ToString(),
                new CWSingleObserver(enumSDKAccessType.SDK_ACCESS_OBSERVER, VAR.VarTrendData.ToString(), this,
                    m_TrendDataId,
                    enumSDKStdAttributeObserver.SDK_ATT_TOBEWRITTEN_STATE));

            m_TrendDataLoadId = SDKComponentObserverDesc.GetNextId();
            m_ComponentManager.AddComponent(m_TrendDataLoadId.ToString(),
                new CWSingleObserver(enumSDKAccessType.SDK_ACCESS_WRITE, VAR.VarTrendDataLoad.ToString(), this,
                    m_TrendDataLoadId,
                    enumSDKStdAttributeObserver.SDK_ATT_TOBEWRITTEN_STATE));

            m_TrendTimeId = SDKComponentObserverDesc.GetNextId();
            m_ComponentManager.AddComponent(m_TrendTimeId.ToString(),
                new CWSingleObserver(enumSDKAccessType.SDK_ACCESS_WRITE, VAR.VarTrendCycleTime.ToString(), this,
                    m_TrendTimeId,
                    enumSDKStdAttributeObserver.SDK_ATT_TOBEWRITTEN_STATE));

            m_MeasurementRangeId = SDKComponentObserverDesc.GetNextId();
            m_ComponentManager.AddComponent(m_MeasurementRangeId.ToString(),
                new CWSingleObserver(enumSDKAccessType.SDK_ACCESS_WRITE, VAR.VarRangeMax.ToString(), this,
                    m_MeasurementRangeId,
                    enumSDKStdAttributeObserver.SDK_ATT_TOBEWRITTEN_STATE));

            base.OnInitialised();
        }

        /// <summary>
        /// Runs on the UI thread. It sends each callback to the branch whose stored id matches
        /// iVariable, and skips callbacks for the SDK_ATT_CHAR attribute.
        /// </summary>
        private void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
        {
            if (enObserver != enumSDKStdAttributeObserver.SDK_ATT_CHAR)
            {
                if (iVariable == m_TrendDistanceId)
                {
                    // A value of 0 hides the curve on both charts and its axis; any other value
                    // shows them.
                    int visible = ToolFunctions.ToInt(newValue);
                    chartControl.GetDataset(CCURVE_DISTANCE).Visible = visible != 0;
                    chartScrollXControl.GetDataset(CCURVE_DISTANCE).Visible = visible != 0;
                    m_YAxisDistance.Visible = visible != 0;
                    // Turning a curve on resets m_LastUpdate, so the next live sample is plotted
                    // without waiting out the interval.
                    if ((int) newValue == 1)
                    {
                        m_LastUpdate = DateTime.MinValue;
                    }
                }
                else if (iVariable == m_TrendOutput1Id)
                {
                    int visible = ToolFunctions.ToInt(newValue);
                    chartControl.GetDataset(CCURVE_OUTPUT1).Visible = visible != 0;
                    chartScrollXControl.GetDataset(CCURVE_OUTPUT1).Visible = visible != 0;
                    // Both switching curves share one axis, so it stays visible as long as either
                    // of them is shown.
                    m_YAxisOutput.Visible = chartControl.GetDataset(CCURVE_OUTPUT1).Visible ||
                                            chartControl.GetDataset(CCURVE_OUTPUT2).Visible;

                    if ((int) newValue == 1)
                    {
                        m_LastUpdate = DateTime.MinValue;
                    }
                }
                else if (iVariable == m_TrendOutput2Id)
                {
                    int visible = ToolFunctions.ToInt(newValue);
                    chartControl.GetDataset(CCURVE_OUTPUT2).Visible = visible != 0;
                    chartScrollXControl.GetDataset(CCURVE_OUTPUT2).Visible = visible != 0;
                    m_YAxisOutput.Visible = chartControl.GetDataset(CCURVE_OUTPUT1).Visible ||
                                            chartControl.GetDataset(CCURVE_OUTPUT2).Visible;
                    if ((int) newValue == 1)
                    {
                        m_LastUpdate = DateTime.MinValue;
                    }
                }
                else if (iVariable == m_TrendOutputAnalogId)
                {
                    int visible = ToolFunctions.ToInt(newValue);
                    chartControl.GetDataset(CCURVE_ANALOGOUTPUT).Visible = visible != 0;
                    chartScrollXControl.GetDataset(CCURVE_ANALOGOUTPUT).Visible = visible != 0;
                    m_YAxisAnalogOutput.Visible = visible != 0;
                    if ((int) newValue == 1)
                    {
                        m_LastUpdate = DateTime.MinValue;
                    }
                }
                else if (iVariable == m_TrendTimeId)
                {
                    // Index of the cycle-time entry. For example, index 2 gives 500 ms between
                    // plotted samples, and any index outside 0 to 9 gives 0, which plots every
                    // sample.
                    int index = (int) newValue;

                    switch (index)
                    {
                        case 0: m_TimeIntervall = 100; break;

                        case 1: m_TimeIntervall = 250; break;

                        case 2: m_TimeIntervall = 500; break;

                        case 3: m_TimeIntervall = 1000; break;

                        case 4: m_TimeIntervall = 10000; break;

                        case 5: m_TimeIntervall = 20000; break;

                        case 6: m_TimeIntervall = 60000; break;

                        case 7: m_TimeIntervall = 600000; break;

                        case 8: m_TimeIntervall = 1800000; break;

                        case 9: m_TimeIntervall = 3600000; break;

                        default: m_TimeIntervall = 0; break;
                    }
                    // The next sample passes at once after the cycle time changes.
                    m_LastUpdate = DateTime.MinValue;
                }
                else if (iVariable == m_TrendDataId)
                {
                    string newdata = (string) newValue;
                    // The first live sample after a file load wipes the loaded curves before it is
                    // added.
                    if (m_DataFromFile)
                    {
                        m_DataFromFile = false;
                        ClearTrend();
                    }
                    if (newdata != m_LastTrendData)
                    {
                        m_LastTrendData = newdata;
                        AddDataToTrend(newdata, false);
                    }
                }
                else if (iVariable == m_TrendDataLoadId)
                {
                    //Load of data
                    if (m_LastTrendDataLoad != newValue.ToString())
                    {
                        m_LastTrendDataLoad = newValue.ToString();
                        if (m_LastTrendDataLoad != "")
                        {
                            string[] exprs = m_LastTrendDataLoad.Split('\n');
                            DateTime datetime = DateTime.MinValue;
                            DateTime t1 = DateTime.MinValue;
                            DateTime t2 = DateTime.MinValue;
                            // Set before the lines are added, so the next live sample knows it
                            // must clear the chart first.
                            m_DataFromFile = true;
                            ClearTrend();
                            foreach (string expr in exprs)
                            {
                                // Loaded lines skip the interval check. A timestamp is returned
                                // even when values in that line failed to parse, so such lines
                                // still count toward the time span.
                                datetime = AddDataToTrend(expr, true);
                                if (datetime != DateTime.MinValue)
                                {
                                    if (t1 == DateTime.MinValue)
                                    {
                                        t1 = datetime;
                                    }
                                    t2 = datetime;
                                }
                            }
                            // Once loading is done, both axes and the scroll area are set to the
                            // span from the first to the last valid timestamp. This replaces the
                            // now-plus-two-minutes window that the first value opened.
                            if (t1 != DateTime.MinValue && t2 != DateTime.MinValue)
                            {
                                m_XAxis.SetRange(t1, t2);
                                m_ScrollXAxis.SetRange(t1, t2);
                                m_ScrollArea.SetRange(t1, t2);
                                m_ScrollArea.Visible = true;
                            }
                        }
                    }
                }
                else if (iVariable == m_MeasurementRangeId)
                {
                    // Only the first positive range is applied to both distance axes; 0 or
                    // negative values leave the 0..1000 default in place.
                    if (m_MeasurementDistance == 0)
                    {
                        int range = (int) newValue;
                        if (range > 0)
                        {
                            m_MeasurementDistance = range;
                            m_YAxisDistance.MaxValue = range;
                            m_ScrollYAxisDistance.MaxValue = range;
                        }
                    }
                }
            }
        }

        #endregion

        #region IXPObserverCallback Members

        /// <summary>
        /// The SDK may call from another thread, so the call is posted to the UI thread with
        /// BeginInvoke and runs there later. Callbacks that arrive after the control is disposed
        /// are dropped.
        /// </summary>
        void IXPObserverCallback.OnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
        {
            if (!IsDisposed)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new DoOnUpdateDelegate(DoOnUpdate), iVariable, enObserver, newValue);
                    return;
                }

                DoOnUpdate(iVariable, enObserver, newValue);
            }
        }

        #endregion

        /// <summary>
        /// Joins the plotted lines with newlines and writes them to VarTrendData through the
        /// display manager's write menu. Follow mode is turned off first, so the view stops
        /// scrolling.
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string line in m_TrendList)
            {
                if (sb.Length > 0) sb.Append("\n");
                sb.Append(line);
            }
            chkFollowMode.Checked = false;
            WriteVariable(enumSDKAccessType.SDK_ACCESS_WRITE, DisplayManager.WriteMenuName, VAR.VarTrendData.ToString(),
                sb.ToString());
        }

        private void chkFollowMode_CheckedChanged(object sender, EventArgs e)
        {
            // Checked lets the main time axis scale itself as data arrives; unchecked keeps the
            // current range fixed.
            m_XAxis.ScaleMode = chkFollowMode.Checked ? enumChartScaleMode.Automatic : enumChartScaleMode.Fixed;
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            // Clears only what is on screen here; nothing is written to the device.
            ClearTrend();
        }

        private void chkTrend_VisibleChanged(object sender, EventArgs e)
        {
            // Lays the visible optional checkboxes out in a row starting at the right edge of the
            // distance checkbox. For example, with the distance box at 5 and 82 wide, output 1
            // goes to 87; if output 2 is hidden, the analog box moves to 169.
            int left = chkTrendMeasurementValue.Left + chkTrendMeasurementValue.Width;
            foreach (BaseCheckBox chk in m_CheckList)
            {
                if (chk.Visible)
                {
                    chk.Left = left;
                    left = left + chk.Width;
                }
            }
        }

        /// <summary>
        /// Runs once: it turns itself off and hides the logging-active hint shown by
        /// PrepareSetInvisible.
        /// </summary>
        private void timerHintUnload_Tick(object sender, EventArgs e)
        {
            try
            {
                timerHintUnload.Enabled = false;
                lblLoggingActiveHint.Visible = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// A range picked in the overview becomes the main chart's time range. Follow mode is
        /// turned off so the automatic scaling does not move it again.
        /// </summary>
        private void ScrollArea_RangeChanged(object sender, EventArgs e)
        {
            chkFollowMode.Checked = false;
            m_XAxis.SetRange(m_ScrollArea.MinValue, m_ScrollArea.MaxValue);
            this.Invalidate(true);
        }

        /// <summary>
        /// Switches the stop button between the full and the gray image on each tick, which makes
        /// it blink while logging runs.
        /// </summary>
        private void timerLoggingStop_Tick(object sender, EventArgs e)
        {
            m_LoggingStopHighlight = !m_LoggingStopHighlight;
            if (m_LoggingStopHighlight)
            {
                btLoggingStop.Image = Resources.Stop;
            }
            else
            {
                btLoggingStop.Image = Resources.StopGray;
            }
        }

        #region Nested type: DoOnUpdateDelegate

        /// <summary>
        /// Signature used by BeginInvoke in OnUpdate to reach DoOnUpdate on the UI thread.
        /// </summary>
        private delegate void DoOnUpdateDelegate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue);

        #endregion
    }
}

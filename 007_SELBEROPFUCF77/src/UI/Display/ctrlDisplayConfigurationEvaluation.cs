/*
 * Shows a sensor's echo evaluation and configuration parameters as a WinForms panel, binding each
 * child control to a device variable by name in the constructor and giving each group its own help
 * page. After initialisation it registers an observer on the beam width variable. Observer
 * callbacks are routed onto the UI thread and mark which of the small, medium or wide beam width
 * rows is currently selected by making its label bold. The constructor must finish the name
 * mapping before the base class initialises, since OnInitialised reads the component manager that
 * the base provides.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SELBERO.DTM.General;
using SELBERO.BaseUI.GenericControl;
using SDKTYPELIBLib;
using CWGenericSDKModule;

using SELBERO.PF.UCF77.Dtm;

namespace SELBERO.PF.UCF77.UI.Display
{
	/// <summary>
	/// Keeps this class out of COM type registration, although it implements the COM-style observer
	/// callback interface.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ctrlDisplayConfigurationEvaluation : SELBERO.PF.UCF77.UI.Display.ctrlDisplayUCF77Base, CWGenericSDKModule.IXPObserverCallback
	{
		#region Properties
		/// <summary>
		/// Designer container; it stays null unless the designer adds components, which is why
		/// Dispose checks it.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region UI Members
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarMediumBeamWidth;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarSkipTime;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarEchoEvaluation;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarForegroundSuppression;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarTemeratureCompensation;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarEvaluationMethod;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarOperatingTemperature;
		private System.Windows.Forms.Panel panel1;
		private SELBERO.BaseUI.GenericControl.BaseLabel lblViewSelection;
		private SELBERO.BaseUI.GenericControl.BaseRadioButton rdViewSelection1;
		private SELBERO.BaseUI.GenericControl.BaseRadioButton rdViewSelection0;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarSmallBeamWidth;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarWideBeamWidth;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarWeighting;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarAverageSkipCount;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarAllowedDeviation;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarSensorCycleTime;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarBackgroundSuppression;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarPulseLength;
		private SELBERO.BaseUI.GenericControl.BaseButton btHelp;
		private SELBERO.BaseUI.GenericControl.BaseLabel lblSeparator1;
		private SELBERO.BaseUI.GenericControl.BaseLabel lblSeparator;
		private SELBERO.BaseUI.GenericControl.BaseButton btHelp1;
		private SELBERO.BaseUI.GenericControl.BaseButton btHelp2;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarBeamWidth;
		#endregion

		#region Member
		#region Mapping Variable
		/// <summary>
		/// Cached from the base class in OnInitialised; it is null before that runs.
		/// </summary>
		private CWGenericSDKModule.IXPComponentManager m_ComponentManager;
		/// <summary>
		/// Identifies the beam width observer, both as the registration key (as a string) and as
		/// the iVariable value matched in DoOnUpdate.
		/// </summary>
		private int m_BeamWidthId;
		#endregion
		#endregion

		#region Constructor
		/// <summary>
		/// InitializeComponent has to run before the mapping below, because the mapping sets
		/// properties on the controls it creates.
		/// </summary>
		public ctrlDisplayConfigurationEvaluation() : base(VAR.MenuSensorEvaluation.ToString(), false, false, "")
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Variables mapping
			//
			this.HelpContextId = @"html\SensorBeamWidth.html";
			// All three help buttons share one click handler; btHelp1 and btHelp2 carry their own
			// help page set here, while btHelp keeps the null it gets in the designer code.
			btHelp.VariableName = VAR.ButtonContextHelp.ToString();
			btHelp.Click += new EventHandler(btHelp_Click);

			btHelp1.VariableName = VAR.ButtonContextHelpEvaluation1.ToString();
			btHelp1.Click += new EventHandler(btHelp_Click);
			btHelp1.HelpContextId = @"html\SensorEchoEvaluation.html";

			btHelp2.VariableName = VAR.ButtonContextHelpEvaluation2.ToString();
			btHelp2.Click += new EventHandler(btHelp_Click);
			btHelp2.HelpContextId = @"html\SensorConfiguration.html";


			// Both separator lines are bound to the same variable name.
			lblSeparator.VariableName = VAR.LineEvaluationSeparator.ToString();
			lblSeparator1.VariableName = VAR.LineEvaluationSeparator.ToString();



			// The label and both radio buttons share one variable; the radio buttons differ by
			// CheckValue, which the designer sets to 1 for rdViewSelection1 and leaves at its
			// default for rdViewSelection0.
			lblViewSelection.VariableName = VAR.VarEvaluationViewSelection.ToString();
			rdViewSelection0.VariableName = VAR.VarEvaluationViewSelection.ToString();
			rdViewSelection1.VariableName = VAR.VarEvaluationViewSelection.ToString();


			// VarBeamWidth is also the variable that OnInitialised observes to bold one of the
			// three rows below.
			ctrlVarBeamWidth.VariableName = VAR.VarBeamWidth.ToString();
			ctrlVarSmallBeamWidth.VariableName = VAR.VarSmallBeamWidth.ToString();
			ctrlVarMediumBeamWidth.VariableName = VAR.VarMediumBeamWidth.ToString();
			ctrlVarWideBeamWidth.VariableName = VAR.VarWideBeamWidth.ToString();
			ctrlVarEchoEvaluation.VariableName = VAR.VarEchoEvaluation.ToString();
			ctrlVarEchoEvaluation.HelpContextId = @"html\SensorEchoEvaluation.html";
			ctrlVarEvaluationMethod.VariableName = VAR.VarEvaluationMethod.ToString();
			ctrlVarEvaluationMethod.HelpContextId = @"html\SensorEchoEvaluation.html";
			ctrlVarWeighting.VariableName = VAR.VarWeighting.ToString();
			ctrlVarWeighting.HelpContextId = @"html\SensorEchoEvaluation.html";
			ctrlVarAverageSkipCount.VariableName = VAR.VarAverageSkipCount.ToString();
			ctrlVarAverageSkipCount.HelpContextId = @"html\SensorEchoEvaluation.html";
			ctrlVarSkipTime.VariableName = VAR.VarSkipTime.ToString();
			ctrlVarSkipTime.HelpContextId = @"html\SensorEchoEvaluation.html";
			ctrlVarAllowedDeviation.VariableName = VAR.VarAllowedDeviation.ToString();
			ctrlVarAllowedDeviation.HelpContextId = @"html\SensorEchoEvaluation.html";

			
			// Controls in the lower group point to the configuration help page, matching btHelp2,
			// just as the echo evaluation group above matches btHelp1.
			ctrlVarTemeratureCompensation.VariableName = VAR.VarTemperatureCompensation.ToString();
			ctrlVarTemeratureCompensation.HelpContextId = @"html\SensorConfiguration.html";
			ctrlVarOperatingTemperature.VariableName = VAR.VarOperatingTemperature.ToString();
			ctrlVarOperatingTemperature.HelpContextId = @"html\SensorConfiguration.html";
			ctrlVarForegroundSuppression .VariableName = VAR.VarForegroundSuppression.ToString();
			ctrlVarForegroundSuppression.HelpContextId = @"html\SensorConfiguration.html";
			ctrlVarBackgroundSuppression .VariableName = VAR.VarBackgroundSuppression.ToString();
			ctrlVarBackgroundSuppression.HelpContextId = @"html\SensorConfiguration.html";
			ctrlVarSensorCycleTime .VariableName = VAR.VarSensorCycleTime.ToString();
			ctrlVarSensorCycleTime.HelpContextId = @"html\SensorConfiguration.html";
			ctrlVarPulseLength.VariableName = VAR.VarPulseLength.ToString();
			ctrlVarPulseLength.HelpContextId = @"html\SensorConfiguration.html";
		}
		#endregion
		#region #Protected Member, Override
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not during finalisation.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Base cleanup runs on both paths.
			base.Dispose( disposing );
		}
		#endregion
		#region #Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplayConfigurationEvaluation));
			this.ctrlVarBeamWidth = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarMediumBeamWidth = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarSkipTime = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarEchoEvaluation = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarForegroundSuppression = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarTemeratureCompensation = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarEvaluationMethod = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarOperatingTemperature = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rdViewSelection0 = new SELBERO.BaseUI.GenericControl.BaseRadioButton();
			this.rdViewSelection1 = new SELBERO.BaseUI.GenericControl.BaseRadioButton();
			this.lblViewSelection = new SELBERO.BaseUI.GenericControl.BaseLabel();
			this.ctrlVarSmallBeamWidth = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarWideBeamWidth = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarWeighting = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarAverageSkipCount = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarAllowedDeviation = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarSensorCycleTime = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarBackgroundSuppression = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarPulseLength = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
			this.lblSeparator1 = new SELBERO.BaseUI.GenericControl.BaseLabel();
			this.lblSeparator = new SELBERO.BaseUI.GenericControl.BaseLabel();
			this.btHelp1 = new SELBERO.BaseUI.GenericControl.BaseButton();
			this.btHelp2 = new SELBERO.BaseUI.GenericControl.BaseButton();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.Size = new System.Drawing.Size(735, 36);

			// 
			// ctrlVarBeamWidth
			// 
			this.ctrlVarBeamWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarBeamWidth.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarBeamWidth.HelpContextId = null;
			this.ctrlVarBeamWidth.Location = new System.Drawing.Point(0, 60);
			this.ctrlVarBeamWidth.Name = "ctrlVarBeamWidth";
			this.ctrlVarBeamWidth.ShowBorder = false;
			this.ctrlVarBeamWidth.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.IDAndValue;
			this.ctrlVarBeamWidth.Size = new System.Drawing.Size(382, 26);
			this.ctrlVarBeamWidth.TabIndex = 2;
			this.ctrlVarBeamWidth.Text = "#BeamWidth#";
			this.ctrlVarBeamWidth.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarBeamWidth.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBoxItems;
			this.ctrlVarBeamWidth.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Always;
			this.ctrlVarBeamWidth.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarMediumBeamWidth
			// 
			this.ctrlVarMediumBeamWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarMediumBeamWidth.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarMediumBeamWidth.HelpContextId = null;
			this.ctrlVarMediumBeamWidth.Location = new System.Drawing.Point(0, 116);
			this.ctrlVarMediumBeamWidth.Name = "ctrlVarMediumBeamWidth";
			this.ctrlVarMediumBeamWidth.ShowBorder = false;
			this.ctrlVarMediumBeamWidth.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.IDAndValue;
			this.ctrlVarMediumBeamWidth.Size = new System.Drawing.Size(281, 26);
			this.ctrlVarMediumBeamWidth.TabIndex = 4;
			this.ctrlVarMediumBeamWidth.Text = "#MediumBeamWidth#";
			this.ctrlVarMediumBeamWidth.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarMediumBeamWidth.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBoxItems;
			this.ctrlVarMediumBeamWidth.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Always;
			this.ctrlVarMediumBeamWidth.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarSkipTime
			// 
			this.ctrlVarSkipTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarSkipTime.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarSkipTime.HelpContextId = null;
			this.ctrlVarSkipTime.Location = new System.Drawing.Point(398, 287);
			this.ctrlVarSkipTime.MaxLength = 8;
			this.ctrlVarSkipTime.Name = "ctrlVarSkipTime";
			this.ctrlVarSkipTime.ShowBorder = false;
			this.ctrlVarSkipTime.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.IDAndValue;
			this.ctrlVarSkipTime.Size = new System.Drawing.Size(296, 26);
			this.ctrlVarSkipTime.TabIndex = 10;
			this.ctrlVarSkipTime.Text = "#SkipTime#";
			this.ctrlVarSkipTime.UnitsVisible = true;
			this.ctrlVarSkipTime.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarSkipTime.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.TextValue;
			this.ctrlVarSkipTime.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Always;
			this.ctrlVarSkipTime.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarEchoEvaluation
			// 
			this.ctrlVarEchoEvaluation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarEchoEvaluation.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarEchoEvaluation.HelpContextId = null;
			this.ctrlVarEchoEvaluation.Location = new System.Drawing.Point(0, 198);
			this.ctrlVarEchoEvaluation.Name = "ctrlVarEchoEvaluation";
			this.ctrlVarEchoEvaluation.ShowBorder = false;
			this.ctrlVarEchoEvaluation.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.IDAndValue;
			this.ctrlVarEchoEvaluation.Size = new System.Drawing.Size(382, 26);
			this.ctrlVarEchoEvaluation.TabIndex = 6;
			this.ctrlVarEchoEvaluation.Text = "#EchoEvaluation#";
			this.ctrlVarEchoEvaluation.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarEchoEvaluation.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBoxItems;
			this.ctrlVarEchoEvaluation.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Always;
			this.ctrlVarEchoEvaluation.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarForegroundSuppression
			// 
			this.ctrlVarForegroundSuppression.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarForegroundSuppression.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarForegroundSuppression.HelpContextId = null;
			this.ctrlVarForegroundSuppression.Location = new System.Drawing.Point(0, 366);
			this.ctrlVarForegroundSuppression.MaxLength = 8;
			this.ctrlVarForegroundSuppression.Name = "ctrlVarForegroundSuppression";
			this.ctrlVarForegroundSuppression.ShowBorder = false;
			this.ctrlVarForegroundSuppression.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.IDAndValue;
			this.ctrlVarForegroundSuppression.Size = new System.Drawing.Size(314, 26);
			this.ctrlVarForegroundSuppression.TabIndex = 13;
			this.ctrlVarForegroundSuppression.Text = "#ForegroundSuppression#";
			this.ctrlVarForegroundSuppression.UnitsVisible = true;
			this.ctrlVarForegroundSuppression.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarForegroundSuppression.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.TextValue;
			this.ctrlVarForegroundSuppression.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Always;
			this.ctrlVarForegroundSuppression.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarTemeratureCompensation
			// 
			this.ctrlVarTemeratureCompensation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarTemeratureCompensation.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarTemeratureCompensation.HelpContextId = null;
			this.ctrlVarTemeratureCompensation.Location = new System.Drawing.Point(0, 338);
			this.ctrlVarTemeratureCompensation.Name = "ctrlVarTemeratureCompensation";
			this.ctrlVarTemeratureCompensation.ShowBorder = false;
			this.ctrlVarTemeratureCompensation.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.IDAndValue;
			this.ctrlVarTemeratureCompensation.Size = new System.Drawing.Size(382, 26);
			this.ctrlVarTemeratureCompensation.TabIndex = 12;
			this.ctrlVarTemeratureCompensation.Text = "#TemperatueCompensation#";
			this.ctrlVarTemeratureCompensation.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarTemeratureCompensation.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBoxItems;
			this.ctrlVarTemeratureCompensation.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Always;
			this.ctrlVarTemeratureCompensation.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarEvaluationMethod
			// 
			this.ctrlVarEvaluationMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarEvaluationMethod.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarEvaluationMethod.HelpContextId = null;
			this.ctrlVarEvaluationMethod.Location = new System.Drawing.Point(0, 226);
			this.ctrlVarEvaluationMethod.Name = "ctrlVarEvaluationMethod";
			this.ctrlVarEvaluationMethod.ShowBorder = false;
			this.ctrlVarEvaluationMethod.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.IDAndValue;
			this.ctrlVarEvaluationMethod.Size = new System.Drawing.Size(382, 26);
			this.ctrlVarEvaluationMethod.TabIndex = 7;
			this.ctrlVarEvaluationMethod.Text = "#EvaluatrionMethod#";
			this.ctrlVarEvaluationMethod.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarEvaluationMethod.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBoxItems;
			this.ctrlVarEvaluationMethod.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Always;
			this.ctrlVarEvaluationMethod.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarOperatingTemperature
			// 
			this.ctrlVarOperatingTemperature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarOperatingTemperature.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarOperatingTemperature.HelpContextId = null;
			this.ctrlVarOperatingTemperature.Location = new System.Drawing.Point(398, 338);
			this.ctrlVarOperatingTemperature.Name = "ctrlVarOperatingTemperature";
			this.ctrlVarOperatingTemperature.ShowBorder = false;
			this.ctrlVarOperatingTemperature.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.IDAndValue;
			this.ctrlVarOperatingTemperature.Size = new System.Drawing.Size(296, 26);
			this.ctrlVarOperatingTemperature.TabIndex = 15;
			this.ctrlVarOperatingTemperature.Text = "#OperatingTemperature#";
			this.ctrlVarOperatingTemperature.UnitsVisible = true;
			this.ctrlVarOperatingTemperature.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarOperatingTemperature.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.TextValue;
			this.ctrlVarOperatingTemperature.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Always;
			this.ctrlVarOperatingTemperature.WriteVariableName = "VarWriteValue";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(217)), ((System.Byte)(244)), ((System.Byte)(247)));
			this.panel1.Controls.Add(this.rdViewSelection0);
			this.panel1.Controls.Add(this.rdViewSelection1);
			this.panel1.Controls.Add(this.lblViewSelection);
			this.panel1.Location = new System.Drawing.Point(24, 4);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(382, 24);
			this.panel1.TabIndex = 154;
			// 
			// rdViewSelection0
			// 
			this.rdViewSelection0.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.TextLabel;
			this.rdViewSelection0.Location = new System.Drawing.Point(149, 0);
			this.rdViewSelection0.Name = "rdViewSelection0";
			this.rdViewSelection0.Size = new System.Drawing.Size(123, 24);
			this.rdViewSelection0.TabIndex = 0;
			this.rdViewSelection0.TabStop = true;
			this.rdViewSelection0.Text = "#Reduced#";
			this.rdViewSelection0.UseVisualStyleBackColor = true;
			// 
			// rdViewSelection1
			// 
			this.rdViewSelection1.CheckValue = 1;
			this.rdViewSelection1.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.TextLabel;
			this.rdViewSelection1.Location = new System.Drawing.Point(278, 0);
			this.rdViewSelection1.Name = "rdViewSelection1";
			this.rdViewSelection1.Size = new System.Drawing.Size(104, 24);
			this.rdViewSelection1.TabIndex = 1;
			this.rdViewSelection1.TabStop = true;
			this.rdViewSelection1.Text = "#Advanced#";
			this.rdViewSelection1.UseVisualStyleBackColor = true;
			// 
			// lblViewSelection
			// 
			this.lblViewSelection.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblViewSelection.Location = new System.Drawing.Point(0, 0);
			this.lblViewSelection.Name = "lblViewSelection";
			this.lblViewSelection.Size = new System.Drawing.Size(128, 24);
			this.lblViewSelection.TabIndex = 0;
			this.lblViewSelection.Text = "#ViewSelection#";
			this.lblViewSelection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblViewSelection.UseMnemonic = false;
			this.lblViewSelection.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Always;
			// 
			// ctrlVarSmallBeamWidth
			// 
			this.ctrlVarSmallBeamWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarSmallBeamWidth.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarSmallBeamWidth.HelpContextId = null;
			this.ctrlVarSmallBeamWidth.Location = new System.Drawing.Point(0, 88);
			this.ctrlVarSmallBeamWidth.Name = "ctrlVarSmallBeamWidth";
			this.ctrlVarSmallBeamWidth.ShowBorder = false;
			this.ctrlVarSmallBeamWidth.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.IDAndValue;
			this.ctrlVarSmallBeamWidth.Size = new System.Drawing.Size(281, 26);
			this.ctrlVarSmallBeamWidth.TabIndex = 3;
			this.ctrlVarSmallBeamWidth.Text = "#SmallBeamWidth#";
			this.ctrlVarSmallBeamWidth.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarSmallBeamWidth.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBoxItems;
			this.ctrlVarSmallBeamWidth.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Always;
			this.ctrlVarSmallBeamWidth.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarWideBeamWidth
			// 
			this.ctrlVarWideBeamWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarWideBeamWidth.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarWideBeamWidth.HelpContextId = null;
			this.ctrlVarWideBeamWidth.Location = new System.Drawing.Point(0, 144);
			this.ctrlVarWideBeamWidth.Name = "ctrlVarWideBeamWidth";
			this.ctrlVarWideBeamWidth.ShowBorder = false;
			this.ctrlVarWideBeamWidth.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.IDAndValue;
			this.ctrlVarWideBeamWidth.Size = new System.Drawing.Size(281, 26);
			this.ctrlVarWideBeamWidth.TabIndex = 5;
			this.ctrlVarWideBeamWidth.Text = "#WideBeamWidth#";
			this.ctrlVarWideBeamWidth.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarWideBeamWidth.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBoxItems;
			this.ctrlVarWideBeamWidth.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Always;
			this.ctrlVarWideBeamWidth.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarWeighting
			// 
			this.ctrlVarWeighting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarWeighting.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarWeighting.HelpContextId = null;
			this.ctrlVarWeighting.Location = new System.Drawing.Point(398, 223);
			this.ctrlVarWeighting.Name = "ctrlVarWeighting";
			this.ctrlVarWeighting.ShowBorder = false;
			this.ctrlVarWeighting.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.IDAndValue;
			this.ctrlVarWeighting.Size = new System.Drawing.Size(296, 32);
			this.ctrlVarWeighting.TabIndex = 8;
			this.ctrlVarWeighting.Text = "#WeightingOfFormer Measurement#";
			this.ctrlVarWeighting.UnitsVisible = true;
			this.ctrlVarWeighting.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarWeighting.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.TextValue;
			this.ctrlVarWeighting.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Always;
			this.ctrlVarWeighting.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarAverageSkipCount
			// 
			this.ctrlVarAverageSkipCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarAverageSkipCount.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarAverageSkipCount.HelpContextId = null;
			this.ctrlVarAverageSkipCount.Location = new System.Drawing.Point(398, 223);
			this.ctrlVarAverageSkipCount.Name = "ctrlVarAverageSkipCount";
			this.ctrlVarAverageSkipCount.ShowBorder = false;
			this.ctrlVarAverageSkipCount.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.IDAndValue;
			this.ctrlVarAverageSkipCount.Size = new System.Drawing.Size(296, 32);
			this.ctrlVarAverageSkipCount.TabIndex = 11;
			this.ctrlVarAverageSkipCount.Text = "#EvaluatrionMode#";
			this.ctrlVarAverageSkipCount.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarAverageSkipCount.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBoxItems;
			this.ctrlVarAverageSkipCount.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Always;
			this.ctrlVarAverageSkipCount.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarAllowedDeviation
			// 
			this.ctrlVarAllowedDeviation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarAllowedDeviation.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarAllowedDeviation.HelpContextId = null;
			this.ctrlVarAllowedDeviation.Location = new System.Drawing.Point(398, 254);
			this.ctrlVarAllowedDeviation.MaxLength = 8;
			this.ctrlVarAllowedDeviation.Name = "ctrlVarAllowedDeviation";
			this.ctrlVarAllowedDeviation.ShowBorder = false;
			this.ctrlVarAllowedDeviation.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.IDAndValue;
			this.ctrlVarAllowedDeviation.Size = new System.Drawing.Size(296, 32);
			this.ctrlVarAllowedDeviation.TabIndex = 9;
			this.ctrlVarAllowedDeviation.Text = "#AllowedDeviationTo FormerMeasurement#";
			this.ctrlVarAllowedDeviation.UnitsVisible = true;
			this.ctrlVarAllowedDeviation.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarAllowedDeviation.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.TextValue;
			this.ctrlVarAllowedDeviation.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Always;
			this.ctrlVarAllowedDeviation.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarSensorCycleTime
			// 
			this.ctrlVarSensorCycleTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarSensorCycleTime.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarSensorCycleTime.HelpContextId = null;
			this.ctrlVarSensorCycleTime.Location = new System.Drawing.Point(0, 394);
			this.ctrlVarSensorCycleTime.MaxLength = 8;
			this.ctrlVarSensorCycleTime.Name = "ctrlVarSensorCycleTime";
			this.ctrlVarSensorCycleTime.ShowBorder = false;
			this.ctrlVarSensorCycleTime.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.IDAndValue;
			this.ctrlVarSensorCycleTime.Size = new System.Drawing.Size(314, 26);
			this.ctrlVarSensorCycleTime.TabIndex = 14;
			this.ctrlVarSensorCycleTime.Text = "#SensorCycleTime#";
			this.ctrlVarSensorCycleTime.UnitsVisible = true;
			this.ctrlVarSensorCycleTime.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarSensorCycleTime.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.TextValue;
			this.ctrlVarSensorCycleTime.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Always;
			this.ctrlVarSensorCycleTime.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarBackgroundSuppression
			// 
			this.ctrlVarBackgroundSuppression.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarBackgroundSuppression.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarBackgroundSuppression.HelpContextId = null;
			this.ctrlVarBackgroundSuppression.Location = new System.Drawing.Point(398, 366);
			this.ctrlVarBackgroundSuppression.MaxLength = 8;
			this.ctrlVarBackgroundSuppression.Name = "ctrlVarBackgroundSuppression";
			this.ctrlVarBackgroundSuppression.ShowBorder = false;
			this.ctrlVarBackgroundSuppression.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.IDAndValue;
			this.ctrlVarBackgroundSuppression.Size = new System.Drawing.Size(314, 26);
			this.ctrlVarBackgroundSuppression.TabIndex = 16;
			this.ctrlVarBackgroundSuppression.Text = "#BackgroundSuppression#";
			this.ctrlVarBackgroundSuppression.UnitsVisible = true;
			this.ctrlVarBackgroundSuppression.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarBackgroundSuppression.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.TextValue;
			this.ctrlVarBackgroundSuppression.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Always;
			this.ctrlVarBackgroundSuppression.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarPulseLength
			// 
			this.ctrlVarPulseLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarPulseLength.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarPulseLength.HelpContextId = null;
			this.ctrlVarPulseLength.Location = new System.Drawing.Point(398, 394);
			this.ctrlVarPulseLength.Name = "ctrlVarPulseLength";
			this.ctrlVarPulseLength.ShowBorder = false;
			this.ctrlVarPulseLength.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.IDAndValue;
			this.ctrlVarPulseLength.Size = new System.Drawing.Size(314, 26);
			this.ctrlVarPulseLength.TabIndex = 17;
			this.ctrlVarPulseLength.Text = "#PulseLength#";
			this.ctrlVarPulseLength.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarPulseLength.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ComboBoxItems;
			this.ctrlVarPulseLength.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Always;
			this.ctrlVarPulseLength.WriteVariableName = "VarWriteValue";
			// 
			// btHelp
			// 
			this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btHelp.HelpContextId = null;
			this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
			this.btHelp.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.None;
			this.btHelp.Location = new System.Drawing.Point(700, 2);
			this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btHelp.Name = "btHelp";
			this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
			this.btHelp.Size = new System.Drawing.Size(33, 33);
			this.btHelp.TabIndex = 163;
			this.btHelp.TabStop = false;
			this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
			// 
			// lblSeparator1
			// 
			this.lblSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSeparator1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSeparator1.Location = new System.Drawing.Point(0, 183);
			this.lblSeparator1.Name = "lblSeparator1";
			this.lblSeparator1.Size = new System.Drawing.Size(735, 2);
			this.lblSeparator1.TabIndex = 164;
			this.lblSeparator1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSeparator1.UseMnemonic = false;
			this.lblSeparator1.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Always;
			// 
			// lblSeparator
			// 
			this.lblSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSeparator.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSeparator.Location = new System.Drawing.Point(0, 323);
			this.lblSeparator.Name = "lblSeparator";
			this.lblSeparator.Size = new System.Drawing.Size(735, 2);
			this.lblSeparator.TabIndex = 165;
			this.lblSeparator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSeparator.UseMnemonic = false;
			this.lblSeparator.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Always;
			// 
			// btHelp1
			// 
			this.btHelp1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btHelp1.HelpContextId = null;
			this.btHelp1.Image = ((System.Drawing.Image)(resources.GetObject("btHelp1.Image")));
			this.btHelp1.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.None;
			this.btHelp1.Location = new System.Drawing.Point(699, 186);
			this.btHelp1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btHelp1.Name = "btHelp1";
			this.btHelp1.ReadOnlyColor = System.Drawing.Color.Empty;
			this.btHelp1.Size = new System.Drawing.Size(33, 33);
			this.btHelp1.TabIndex = 166;
			this.btHelp1.TabStop = false;
			this.btHelp1.ValueColor = System.Drawing.SystemColors.Control;
			// 
			// btHelp2
			// 
			this.btHelp2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btHelp2.HelpContextId = null;
			this.btHelp2.Image = ((System.Drawing.Image)(resources.GetObject("btHelp2.Image")));
			this.btHelp2.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.None;
			this.btHelp2.Location = new System.Drawing.Point(699, 326);
			this.btHelp2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btHelp2.Name = "btHelp2";
			this.btHelp2.ReadOnlyColor = System.Drawing.Color.Empty;
			this.btHelp2.Size = new System.Drawing.Size(33, 33);
			this.btHelp2.TabIndex = 167;
			this.btHelp2.TabStop = false;
			this.btHelp2.ValueColor = System.Drawing.SystemColors.Control;
			// 
			// ctrlDisplayConfigurationEvaluation
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScroll = true;
			this.Controls.Add(this.btHelp2);
			this.Controls.Add(this.btHelp1);
			this.Controls.Add(this.lblSeparator);
			this.Controls.Add(this.lblSeparator1);
			this.Controls.Add(this.btHelp);
			this.Controls.Add(this.ctrlVarPulseLength);
			this.Controls.Add(this.ctrlVarBackgroundSuppression);
			this.Controls.Add(this.ctrlVarSensorCycleTime);
			this.Controls.Add(this.ctrlVarWideBeamWidth);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.ctrlVarOperatingTemperature);
			this.Controls.Add(this.ctrlVarTemeratureCompensation);
			this.Controls.Add(this.ctrlVarForegroundSuppression);
			this.Controls.Add(this.ctrlVarEchoEvaluation);
			this.Controls.Add(this.ctrlVarMediumBeamWidth);
			this.Controls.Add(this.ctrlVarBeamWidth);
			this.Controls.Add(this.ctrlVarEvaluationMethod);
			this.Controls.Add(this.ctrlVarSmallBeamWidth);
			this.Controls.Add(this.ctrlVarAverageSkipCount);
			this.Controls.Add(this.ctrlVarSkipTime);
			this.Controls.Add(this.ctrlVarWeighting);
			this.Controls.Add(this.ctrlVarAllowedDeviation);
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "ctrlDisplayConfigurationEvaluation";
			this.Size = new System.Drawing.Size(735, 430);
			this.Controls.SetChildIndex(this.ctrlVarAllowedDeviation, 0);
			this.Controls.SetChildIndex(this.ctrlVarWeighting, 0);
			this.Controls.SetChildIndex(this.ctrlVarSkipTime, 0);
			this.Controls.SetChildIndex(this.ctrlVarAverageSkipCount, 0);
			this.Controls.SetChildIndex(this.ctrlVarSmallBeamWidth, 0);
			this.Controls.SetChildIndex(this.ctrlVarEvaluationMethod, 0);
			this.Controls.SetChildIndex(this.panelTop, 0);
			this.Controls.SetChildIndex(this.ctrlVarBeamWidth, 0);
			this.Controls.SetChildIndex(this.ctrlVarMediumBeamWidth, 0);
			this.Controls.SetChildIndex(this.ctrlVarEchoEvaluation, 0);
			this.Controls.SetChildIndex(this.ctrlVarForegroundSuppression, 0);
			this.Controls.SetChildIndex(this.ctrlVarTemeratureCompensation, 0);
			this.Controls.SetChildIndex(this.ctrlVarOperatingTemperature, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.ctrlVarWideBeamWidth, 0);
			this.Controls.SetChildIndex(this.ctrlVarSensorCycleTime, 0);
			this.Controls.SetChildIndex(this.ctrlVarBackgroundSuppression, 0);
			this.Controls.SetChildIndex(this.ctrlVarPulseLength, 0);
			this.Controls.SetChildIndex(this.btHelp, 0);
			this.Controls.SetChildIndex(this.lblSeparator1, 0);
			this.Controls.SetChildIndex(this.lblSeparator, 0);
			this.Controls.SetChildIndex(this.btHelp1, 0);
			this.Controls.SetChildIndex(this.btHelp2, 0);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#region #Public Member
		public void SetOutput(int output)
		{
		}
		#endregion
		/// <summary>
		/// Registers the beam width observer before handing over to the base initialisation.
		/// </summary>
		protected override void OnInitialised()
		{
			m_ComponentManager = base.ComponentManager;
			// Each call takes a new id, so the observer key is unique within the component
			// manager.
			m_BeamWidthId = SDKComponentObserverDesc.GetNextId();
			// Watches only the value attribute of VarBeamWidth and reports changes back to this
			// control through IXPObserverCallback.
			m_ComponentManager.AddComponent(m_BeamWidthId.ToString(), new CWSingleObserver(enumSDKAccessType.SDKACC_OBSERVER, VAR.VarBeamWidth.ToString(), this, m_BeamWidthId, new enumSDKStdAttributeObserver[] {enumSDKStdAttributeObserver.SDKVAR_ATTRIB_VALUE}));
			base.OnInitialised ();
		}
		#region IXPObserverCallback メンバ
		private void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			// Callbacks for any other attribute are ignored.
			if (enObserver== enumSDKStdAttributeObserver.SDKVAR_ATTRIB_VALUE)
			{
				// Only the beam width registration is acted on; any other id falls through
				// unchanged.
				if (iVariable == m_BeamWidthId)
				{
					bool smallBeamWidth = false;
					bool mediumBeamWidth = false;
					bool wideBeamWidth = false;
					// A value of 1 selects medium and 2 selects wide; 0 or any other result falls
					// to small. For example, newValue 2 sets wideBeamWidth and leaves the other
					// two false.
					switch (ToolFunctions.ToInt(newValue))
					{
						case 1 :
							mediumBeamWidth = true;
							break;
						case 2 :
							wideBeamWidth = true;
							break;
						default :
							smallBeamWidth = true;
							break;
					}
					// Every update assigns all three labels, so exactly one is bold afterwards.
					ctrlVarSmallBeamWidth.LabelBold = smallBeamWidth;
					ctrlVarMediumBeamWidth.LabelBold = mediumBeamWidth;
					ctrlVarWideBeamWidth.LabelBold = wideBeamWidth;
				}
			}
		}
		/// <summary>
		/// Entry point that the observer calls, possibly from a non-UI thread; callbacks that
		/// arrive after disposal are dropped.
		/// </summary>
		void IXPObserverCallback.OnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			if (!this.IsDisposed)
			{
				// BeginInvoke queues DoOnUpdate on the UI thread without blocking the caller, so
				// the labels change slightly later than the callback returns.
				if (this.InvokeRequired == true)
					this.BeginInvoke ( // Call DoOnUpdate by GUI Thread.
						new DoOnUpdateDelegate(DoOnUpdate), 
						new object[]{iVariable, enObserver, newValue}); 
				else
					DoOnUpdate(iVariable, enObserver, newValue); // Call DoOnUpdate in calling thread
			}
		}

		/// <summary>
		/// Signature must match DoOnUpdate exactly so that BeginInvoke can pass the three boxed
		/// arguments through.
		/// </summary>
		private delegate void DoOnUpdateDelegate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue);
		#endregion
	}
}

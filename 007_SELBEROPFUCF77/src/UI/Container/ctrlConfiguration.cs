/*
 * Hosts the configuration window of a sensor DTM as a COM-visible control with a navigation tree.
 * After initialization it watches two output-kind variables. Their updates arrive through the
 * observer callback and are moved to the UI thread. Once both values have been seen, the tree is
 * built a single time, with an entry for each output whose kind is not None. Display controls are
 * created on first request by tree name and then cached. Output entries get a switching or an
 * analog display depending on the output kind known at that moment.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using CWGenericSDKModule;
using SDKTYPELIBLib;
using SELBERO.BaseUI;
using SELBERO.BaseUI.Container;
using SELBERO.BaseUI.GenericControl;
using SELBERO.PF.BaseUi.UI.Container;
using SELBERO.PF.BaseUi.UI.Display;
using SELBERO.PF.UCF77.Dtm;
using SELBERO.PF.UCF77.DeviceDescription;
using SELBERO.PF.UCF77.UI.Display;
using SELBERO.DTM.General;

namespace SELBERO.PF.UCF77.UI.Container
{
	/// <summary>
	/// Registered under a fixed ProgId and Guid so a COM host can create this control by either
	/// identifier; changing them breaks existing registrations.
	/// </summary>
	[ComVisible(true)]
	[ProgId("PFUCF77Dtm.ConfigurationControl")]
	[Guid("04E014AF-D406-496E-B6CA-C6B224129AB6")]
    public class ctrlConfiguration :  ctrlBaseContainerWithTree, IXPObserverCallback
	{
		#region private members
		private System.ComponentModel.Container components;
		/// <summary>
		/// Set by the first FillSelectionTree call so that later calls return at once and the tree
		/// items are not added a second time.
		/// </summary>
		private bool m_TreeFilled = false;
		/// <summary>
		/// Cache of display controls keyed by the tree's display name, filled lazily by GetControl
		/// so each display is built and wired once.
		/// </summary>
		private Dictionary<string, ctrlBaseDisplayControl> m_ControlList;
		private IniFile m_IniFile;
		/// <summary>
		/// Kind of output 1, starting as None until the observer reports a value; None leaves the
		/// output-1 tree entry out, and Switch picks the switching display.
		/// </summary>
		private enumOutputKind m_OutputKind1 = enumOutputKind.None;
		private enumOutputKind m_OutputKind2 = enumOutputKind.None;
        /// <summary>
        /// Observer ids handed out in OnInitialized and compared in DoOnUpdate to tell which
        /// output-kind variable changed; 0 means not yet registered.
        /// </summary>
        private int m_VarOutputKind1Id = 0;
        private int m_VarOutputKind2Id = 0;
        /// <summary>
        /// Bit 1 is set when output kind 1 has arrived and bit 2 when output kind 2 has; the tree
        /// is filled only when both are set, that is at value 3.
        /// </summary>
        private int m_InitBitField;
		#endregion private members

		#region ComRegister, ComUnregister

        /// <summary>
        /// Called by the .NET COM registration tools when the assembly is registered, so the GUI
        /// container entries for this type are written along with it.
        /// </summary>
        [ComRegisterFunction()]
        static void ComRegister(Type t)
        {
            FDTGuiContainerControl.ComRegisterGui(t);
        }

        /// <summary>
        /// Counterpart called on unregistration, removing what ComRegister added.
        /// </summary>
        [ComUnregisterFunction()]
        static void ComUnregister(Type t)
        {
            FDTGuiContainerControl.ComUnregisterGui(t);
        }

   
        #endregion ComRegister, ComUnregister

		#region constructor, dispose
		/// <summary>
		/// The base receives the name of the variable that holds the last validation failure plus
		/// two flags; the tree itself is not built here, because the output kinds are unknown until
		/// the observers report.
		/// </summary>
		public ctrlConfiguration() : base(VAR.VarLastValidationFailVariable.ToString(), true, true)
		{
			InitializeComponent();
            BackColor = DtmConsts.CCOLOR_DEFBACKCOLOR;
            // Edited values are written as the display changes instead of waiting for an explicit
            // apply step.
            DefaultWriteValueMode = enumWriteValueMode.AtDisplayChanging;
            // The different state icons are switched on only when the current user's registry
            // value for this DTM reads YES in any letter case; a missing value falls back to NO,
            // which leaves them off.
            SupportDifferentStateIcon = ToolFunctions.GetRegValue(Registry.CurrentUser, "SOFTWARE\\DORDEVEL+QUADALIO\\DTMS\\PFUCF77Dtm", "DeviceStateIcon", "NO").ToUpper() == "YES";	// to enable/switch on state graphics
            VariableHelpfile = VAR.VarHelpFile.ToString();	// path to HTML help file
            SetWriteMenu(VAR.MenuParameter.ToString());

			// Created here rather than at the field so that Dispose, which sets the field to null,
			// leaves GetControl with nothing to use afterwards.
			m_ControlList = new Dictionary<string, ctrlBaseDisplayControl>();


			// header
            SetHeaderVariables(VAR.VarDtmName.ToString(), VAR.LabelDeviceFamily.ToString()); 

			// buttons
			SetTreeButttonVariables(VAR.MenuExtendedFunctions.ToString(), VAR.ButtonUpload.ToString(), VAR.ButtonDownload.ToString());
			// Names the variables behind the close, apply and discard buttons; the fourth slot is
			// passed an empty string.
			SetButttonVariables(VAR.ButtonClose.ToString(), VAR.ButtonApply.ToString(), VAR.ButtonDiscard.ToString(), "");
		}

		/// <summary>
		/// dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Managed cleanup runs only on an explicit Dispose; on the finalizer path the cache
			// reference is just dropped.
			if( disposing )
			{
				if(m_ControlList != null)
				{
					// Only the dictionary entries are removed here.
					m_ControlList.Clear();
				}
				if(components != null)
				{
					components.Dispose();
				}
			}

			m_ControlList = null;
			base.Dispose(disposing);
		}

        /// <summary>
        /// Runs once the base has its component manager. It registers two read observers on the
        /// output-kind variables, each under a fresh id, and stores the ids so DoOnUpdate can match
        /// incoming callbacks. The base initialization runs last, after both observers exist.
        /// </summary>
        protected override void OnInitialized()
        {
            m_IniFile = new IniFile(Path.Combine(SDKManager.DDInformation.DataPath, "OQT.CFG"));

            m_VarOutputKind1Id = SDKComponentObserverDesc.GetNextId();
            // The observer is stored in the component manager under its id as a string and reports
            // only changed-value events for output kind 1 back to this control.
            ComponentManager.AddComponent(m_VarOutputKind1Id.ToString(), new CWSingleObserver(enumSDKAccessType.enSDKAccessRead, VAR.VarOutputKind1.ToString(), this, m_VarOutputKind1Id, enumSDKStdAttributeObserver.enSDKAttributeChangedValue));

            m_VarOutputKind2Id = SDKComponentObserverDesc.GetNextId();
            ComponentManager.AddComponent(m_VarOutputKind2Id.ToString(), new CWSingleObserver(enumSDKAccessType.enSDKAccessRead, VAR.VarOutputKind2.ToString(), this, m_VarOutputKind2Id, enumSDKStdAttributeObserver.enSDKAttributeChangedValue));

            // Called after both observers are registered.
            base.OnInitialized();
        }
		#endregion constructor, dispose

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ctrlConfiguration
			// 
			this.Name = "ctrlConfiguration";
			this.Size = new System.Drawing.Size(832, 488);
			this.ResumeLayout(false);
        }
		#endregion Windows Form Designer generated code

        /// <summary>
        /// Builds the navigation tree once both output kinds are known. Each AddTreeItem call takes
        /// the item name, a level of 0 or 1, the display name to show and the variables that item
        /// covers. Level-1 items follow the level-0 item they belong under. Group items list the
        /// union of their children's variables. The method ends by attaching the online view and
        /// selecting the sensor information page.
        /// </summary>
        private void FillSelectionTree()
        {
            // The guard keeps the tree from being filled twice when the observers report again.
            // Kind changes after this point only alter which display GetControl builds for an
            // output that is not yet cached.
            if (m_TreeFilled)
                return;
            m_TreeFilled = true;

            // sensor information is a mandatory menu item
            AddTreeItem(
                VAR.MenuSensorInformation.ToString(), 0, VAR.MenuSensorInformation.ToString(),
                new string[] { VAR.VarUserTag.ToString(), VAR.VarApplicationTag.ToString() });

            // Group entry covering both outputs. Its list joins the variables of the two output
            // entries below, so it also includes output 2's variables when output 2 gets no entry
            // of its own.
            AddTreeItem(
                VAR.MenuConfigurationOutput.ToString(), 0, VAR.MenuConfigurationOutput.ToString(),
                new string[] 
                {
                    VAR.VarOutputMode1.ToString(), VAR.VarOutputLogic1.ToString(), VAR.VarOutputType1.ToString(), 
                    VAR.VarSwitchPoint11.ToString(), VAR.VarSwitchPoint21.ToString(), VAR.VarRetroReflectiveModeOffset1.ToString(),
                    VAR.VarSwitchingHysteresis1.ToString(), VAR.VarSwitchOnDelay1.ToString(), VAR.VarSwitchOffDelay1.ToString(), VAR.VarOutputLogic1.ToString(),

                    VAR.VarOutputModeAnalog1.ToString(), VAR.VarOutputTypeAnalog1.ToString(),
                    VAR.VarNearLimit1.ToString(), VAR.VarFarLimit1.ToString(),
                    VAR.VarLowerOutputVoltage1.ToString(), VAR.VarUpperOutputVoltage1.ToString(),
                    VAR.VarLowerOutputCurrent1.ToString(), VAR.VarUpperOutputCurrent1.ToString(),

                    VAR.VarOutputMode2.ToString(), VAR.VarOutputLogic2.ToString(), VAR.VarOutputType2.ToString(), 
                    VAR.VarSwitchPoint12.ToString(), VAR.VarSwitchPoint22.ToString(), VAR.VarRetroReflectiveModeOffset2.ToString(), 
                    VAR.VarSwitchingHysteresis2.ToString(), VAR.VarSwitchOnDelay2.ToString(), VAR.VarSwitchOffDelay2.ToString(), VAR.VarOutputLogic2.ToString()    
                }
            );

            // Any kind other than None, switching or analog, gets an entry. Its list carries both
            // the switching and the analog variables of output 1, while GetControl decides which
            // display is shown.
            if (m_OutputKind1 != enumOutputKind.None)
            {
                AddTreeItem(
                    VAR.MenuConfigurationOutput1.ToString(), 1, VAR.MenuConfigurationOutput1.ToString(),
                    new string[]
                    {

                        VAR.VarOutputMode1.ToString(),
                        VAR.VarOutputLogic1.ToString(),
                        VAR.VarOutputType1.ToString(),
                        VAR.VarSwitchPoint11.ToString(),
                        VAR.VarSwitchPoint21.ToString(),
                        VAR.VarRetroReflectiveModeOffset1.ToString(),
                        VAR.VarSwitchingHysteresis1.ToString(),
                        VAR.VarSwitchOnDelay1.ToString(),
                        VAR.VarSwitchOffDelay1.ToString(),
                        VAR.VarOutputLogic1.ToString(),

                        VAR.VarOutputModeAnalog1.ToString(),
                        VAR.VarOutputTypeAnalog1.ToString(),
                        VAR.VarNearLimit1.ToString(),
                        VAR.VarFarLimit1.ToString(),
                        VAR.VarLowerOutputVoltage1.ToString(),
                        VAR.VarUpperOutputVoltage1.ToString(),
                        VAR.VarLowerOutputCurrent1.ToString(),
                        VAR.VarUpperOutputCurrent1.ToString()
                    }
                );
            }

            // Output 2's list has only switching variables, unlike output 1's.
            if (m_OutputKind2 != enumOutputKind.None)
            {
                AddTreeItem(
                    VAR.MenuConfigurationOutput2.ToString(), 1, VAR.MenuConfigurationOutput2.ToString(),
                    new string[]
                    {
                        VAR.VarOutputMode2.ToString(), 
                        VAR.VarOutputLogic2.ToString(), 
                        VAR.VarOutputType2.ToString(), 
                        VAR.VarSwitchPoint12.ToString(), 
                        VAR.VarSwitchPoint22.ToString(), 
                        VAR.VarRetroReflectiveModeOffset2.ToString(), 
                        VAR.VarSwitchingHysteresis2.ToString(), 
                        VAR.VarSwitchOnDelay2.ToString(), 
                        VAR.VarSwitchOffDelay2.ToString(), 
                        VAR.VarOutputLogic2.ToString()    
                    }
                );
            }

            // The group item shows the evaluation display, since its display name is
            // MenuSensorEvaluation. Its list is the union of the evaluation, synchronization and
            // error-handling children below.
            AddTreeItem(
                VAR.MenuSensorConfiguration.ToString(), 0, VAR.MenuSensorEvaluation.ToString(),
                new string[] 
                {
                    VAR.VarBeamWidth.ToString(), VAR.VarSmallBeamWidth.ToString(), VAR.VarMediumBeamWidth.ToString(),
                    VAR.VarWideBeamWidth.ToString(), VAR.VarEchoEvaluation.ToString(), VAR.VarEvaluationMethod.ToString(),
                    VAR.VarWeighting.ToString(), VAR.VarAverageSkipCount.ToString(), VAR.VarSkipTime.ToString(),
                    VAR.VarAllowedDeviation.ToString(), VAR.VarTemperatureCompensation.ToString(), VAR.VarOperatingTemperature.ToString(),
                    VAR.VarForegroundSuppression.ToString(), VAR.VarBackgroundSuppression.ToString(), VAR.VarSensorCycleTime.ToString(),
                    VAR.VarPulseLength.ToString(), VAR.VarSynchronizationMode.ToString(),
                    VAR.VarNoEcho.ToString(), VAR.VarErrorModeOutput1.ToString(), VAR.VarErrorModeOutput2.ToString(),
                    VAR.VarErrorModeAnalogOutput1.ToString(), VAR.VarErrorReplacementValueCurrentOutput1.ToString(), VAR.VarErrorReplacementValueVoltageOutput1.ToString()
                }
            );

            AddTreeItem(
                VAR.MenuSensorEvaluation.ToString(), 1, VAR.MenuSensorEvaluation.ToString(),
                new string[] 
                {
                    VAR.VarBeamWidth.ToString(), 
                    VAR.VarSmallBeamWidth.ToString(), 
                    VAR.VarMediumBeamWidth.ToString(),
                    VAR.VarWideBeamWidth.ToString(), 
                    VAR.VarEchoEvaluation.ToString(), 
                    VAR.VarEvaluationMethod.ToString(),
                    VAR.VarWeighting.ToString(), 
                    VAR.VarAverageSkipCount.ToString(), 
                    VAR.VarSkipTime.ToString(),
                    VAR.VarAllowedDeviation.ToString(), 
                    VAR.VarTemperatureCompensation.ToString(), 
                    VAR.VarOperatingTemperature.ToString(),
                    VAR.VarForegroundSuppression.ToString(), 
                    VAR.VarBackgroundSuppression.ToString(), 
                    VAR.VarSensorCycleTime.ToString(),
                    VAR.VarPulseLength.ToString()
                }
            );
                
            AddTreeItem(
                VAR.MenuSensorSynchronization.ToString(), 1, VAR.MenuSensorSynchronization.ToString(),
                new string[] 
                {
                    VAR.VarSynchronizationMode.ToString(),
                }
            );

            AddTreeItem(
                VAR.MenuSensorErrorHandling.ToString(), 1, VAR.MenuSensorErrorHandling.ToString(),
                new string[] 
                {
                    VAR.VarNoEcho.ToString(), VAR.VarErrorModeOutput1.ToString(), VAR.VarErrorModeOutput2.ToString(),
                    VAR.VarErrorModeAnalogOutput1.ToString(), VAR.VarErrorReplacementValueCurrentOutput1.ToString(), VAR.VarErrorReplacementValueVoltageOutput1.ToString()
                }
            );

            // Items with an empty variable array, and the two-argument calls further down, still
            // get a display from GetControl by name.
            AddTreeItem(
                VAR.MenuSensorLocalControls.ToString(), 1, VAR.MenuSensorLocalControls.ToString(), new string[] { });

            // Covers the start point, amplitude and length of suppression areas 1 to 10, plus the
            // echo suppression switch.
            AddTreeItem(
                VAR.MenuSensorAnalysis.ToString(), 0, VAR.MenuSensorAnalysis.ToString(),
                new string[]
                {
                    VAR.VarEchoSuppression.ToString(), VAR.VarSuppressionStartPoint1.ToString(), VAR.VarSuppressionAmplitude1.ToString(), 
                    VAR.VarSuppressionLength1.ToString(), VAR.VarSuppressionStartPoint2.ToString(), VAR.VarSuppressionAmplitude2.ToString(), 
                    VAR.VarSuppressionLength2.ToString(), VAR.VarSuppressionStartPoint3.ToString(), VAR.VarSuppressionAmplitude3.ToString(), 
                    VAR.VarSuppressionLength3.ToString(), VAR.VarSuppressionStartPoint4.ToString(), VAR.VarSuppressionAmplitude4.ToString(), 
                    VAR.VarSuppressionLength4.ToString(), VAR.VarSuppressionStartPoint5.ToString(), VAR.VarSuppressionAmplitude5.ToString(), 
                    VAR.VarSuppressionLength5.ToString(), VAR.VarSuppressionStartPoint6.ToString(), VAR.VarSuppressionAmplitude6.ToString(), 
                    VAR.VarSuppressionLength6.ToString(), VAR.VarSuppressionStartPoint7.ToString(), VAR.VarSuppressionAmplitude7.ToString(), 
                    VAR.VarSuppressionLength7.ToString(), VAR.VarSuppressionStartPoint8.ToString(), VAR.VarSuppressionAmplitude8.ToString(), 
                    VAR.VarSuppressionLength8.ToString(), VAR.VarSuppressionStartPoint9.ToString(), VAR.VarSuppressionAmplitude9.ToString(), 
                    VAR.VarSuppressionLength9.ToString(), VAR.VarSuppressionStartPoint10.ToString(), VAR.VarSuppressionAmplitude10.ToString(), 
                    VAR.VarSuppressionLength10.ToString()
                }
            );

            AddTreeItem(
                VAR.MenuObserve.ToString(), 0, VAR.MenuObserve.ToString(), new string[] { });

            AddTreeItem(
                VAR.MenuService.ToString(), 0, VAR.MenuService.ToString(), new string[] { });

            AddTreeItem(
                VAR.MenuInformation.ToString(), 0, VAR.MenuInformation.ToString(), new string[] { });

            AddTreeItem(
                VAR.MenuInformationSensor.ToString(), 1, VAR.MenuInformationSensor.ToString(), new string[] { });
            AddTreeItem(VAR.MenuInformationIoLink.ToString(), 1);
            AddTreeItem(VAR.MenuInformationAbout.ToString(), 1);

            // online view
            ctrlDisplayOnlineView onlineView = new ctrlDisplayOnlineView();
            // The online view takes part in variable handling through this interface. It gets the
            // component manager, this container and the current connection state before it is
            // handed to the base.
            IBaseVariableManager ioqtview = onlineView;

            if (ioqtview != null)
            {
                ioqtview.InitializeControl(ComponentManager, this);
                ioqtview.OnConnectionStatusChange(CurrentConnectionState);
            }

            SetOnlineViewDisplay(onlineView);

            // Opens the tree on the sensor information page, which is always added first.
            ShowDisplay(VAR.MenuSensorInformation.ToString());
        }

		/// <summary>
		/// buttons upload/download visibility
		/// </summary>
		/// <returns></returns>
		protected override ctrlBaseDisplayExtendedFunctions GetExtendedFunctionsControl()
		{
			// Supplies the panel behind the extended-functions menu; a new instance is returned on
			// each call.
			return new ctrlDisplayExtendedFunctions();
		}

        /// <summary>
        /// get the control instance by the display name
        /// </summary>
        /// <param name="displayname">the name of the ctrlBaseDisplayControl</param>
        /// <returns></returns>
        protected override ctrlBaseDisplayControl GetControl(string displayname)
        {
            ctrlBaseDisplayControl ctrl = null;

            if (m_ControlList.ContainsKey(displayname))
            {
                ctrl = m_ControlList[displayname];
            }
            else
            {
                ctrlBaseDisplayControl ctrlTemp = null;
                VAR enumDisplayName = VAR.Invalid;
                try
                {
                    // Enum.Parse throws on a name that matches no member; the empty catch turns
                    // that into VAR.Invalid, which skips the switch.
                    enumDisplayName = (VAR)Enum.Parse(typeof(VAR), displayname);
                }
                catch
                { }
                if (enumDisplayName != VAR.Invalid)
                {
                    switch (enumDisplayName)
                    {
                        case VAR.MenuSensorInformation:
                            ctrlTemp = new ctrlDisplaySensorInformation();
                            break;
                        case VAR.MenuConfigurationOutput1:
                            // Only Switch selects the switching display; every other kind, Analog
                            // or None, gets the analog one. The kind in effect at the first
                            // request is kept, because the result is cached.
                            if (m_OutputKind1 == enumOutputKind.Switch)
                            {
                                ctrlTemp = new ctrlDisplayConfigurationOutput(VAR.MenuConfigurationOutput1.ToString());
                            }
                            else
                            {
                                ctrlTemp = new ctrlDisplayConfigurationOutputAnalog(VAR.MenuConfigurationOutput1.ToString());
                            }
                            break;
                        case VAR.MenuConfigurationOutput2:
                            if (m_OutputKind2 == enumOutputKind.Switch)
                            {
                                ctrlTemp = new ctrlDisplayConfigurationOutput(VAR.MenuConfigurationOutput2.ToString());
                            }
                            else
                            {
                                ctrlTemp = new ctrlDisplayConfigurationOutputAnalog(VAR.MenuConfigurationOutput2.ToString());
                            }
                            break;
                        case VAR.MenuSensorEvaluation:
                            ctrlTemp = new ctrlDisplayConfigurationEvaluation();
                            break;
                        case VAR.MenuSensorSynchronization:
                            ctrlTemp = new ctrlDisplayConfigurationSychronisation();
                            break;
                        case VAR.MenuSensorErrorHandling:
                            ctrlTemp = new ctrlDisplayConfigurationErrorHandling();
                            break;
                        case VAR.MenuSensorLocalControls:
                            ctrlTemp = new ctrlDisplayConfigurationLocalControls();
                            break;
                        case VAR.MenuSensorAnalysis:
                            ctrlTemp = new ctrlDisplayAnalysis();
                            break;
                        case VAR.MenuObserve:
                            ctrlTemp = new ctrlDisplayObservation();
                            break;
                        case VAR.MenuService:
                            ctrlTemp = new ctrlDisplayServiceOperations();
                            break;
                        case VAR.MenuInformationSensor:
                            ctrlTemp = new ctrlDisplayInformationSensor();
                            break;
                        case VAR.MenuInformationIoLink:
                            ctrlTemp = new ctrlDisplayInformationIOLink();
                            break;
                        case VAR.MenuInformationAbout:
                            ctrlTemp = new ctrlDisplayInformationDTM();
                            break;
                    }
                }
                // Only built controls are cached and configured, so a name that returned null is
                // parsed again on every later call.
                if (ctrlTemp != null)
                {
                    m_ControlList.Add(displayname, ctrlTemp);

                    ((ctrlDisplayUCF77Base)ctrlTemp).SupportDifferentStateIcon = SupportDifferentStateIcon;
                    ctrlTemp.AutoScroll = true;
                    // The minimum scroll size is taken from the control's own designed size before
                    // the size is overwritten below. A page larger than the panel then scrolls
                    // instead of being clipped by Dock Fill.
                    ctrlTemp.AutoScrollMinSize = ctrlTemp.Size;
                    ctrlTemp.Dock = System.Windows.Forms.DockStyle.Fill;
                    ctrlTemp.Location = new System.Drawing.Point(0, 0);
                    ctrlTemp.Name = displayname;
                    ctrlTemp.Size = new System.Drawing.Size(664, 332);
                    ctrlTemp.TabIndex = 2;

                    // Subscribed once per control, because later requests return the cached
                    // instance without reaching this code again.
                    ctrlTemp.OnChanged += OnDisplayChanged;
                    
                    ctrl = ctrlTemp;
                }
            }
            return ctrl;
        }

        /// <summary>
        /// Only passes the result on to the base.
        /// </summary>
        protected override void OnDiscardUnsavedChanges(bool success)
        {
            base.OnDiscardUnsavedChanges(success);
        }

        /// <summary>
        /// Delegate type that lets BeginInvoke move the observer callback onto the UI thread.
        /// </summary>
        private delegate void DoOnUpdateDelegate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue);
        /// <summary>
        /// Handles an observer change on the UI thread. Only changed-value events for the two known
        /// ids update the kinds and set their bits. Example: kind 2 arriving first gives 2, then
        /// kind 1 gives 3 and fills the tree. Updates after that still reach FillSelectionTree,
        /// which returns at once.
        /// </summary>
        private void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
        {
            if (enObserver == enumSDKStdAttributeObserver.enSDKAttributeChangedValue)
            {
                if (iVariable == m_VarOutputKind1Id)
                {
                    // The reported value is parsed by its string form, with None passed as the
                    // fallback kind.
                    m_OutputKind1 = ToolFunctions.ParseEnum(
                        newValue.ToString(), enumOutputKind.None);
                    m_InitBitField |= 1;
                }
                else if (iVariable == m_VarOutputKind2Id)
                {
                    m_OutputKind2 = ToolFunctions.ParseEnum(
                        newValue.ToString(), enumOutputKind.None);
                    m_InitBitField |= 2;
                }
            }
            // The check runs on every callback, including events other than changed values, but it
            // can only pass after both kinds have been reported at least once.
            if (m_InitBitField == (1 + 2))
            {
                FillSelectionTree();
            }
        }       

        #region IXPObserverCallback Members

        /// <summary>
        /// Observer entry point, which the SDK may call from a thread other than the UI thread.
        /// Callbacks after disposal are dropped, because posting to a disposed control's handle
        /// would fail.
        /// </summary>
        void IXPObserverCallback.OnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
        {
            if (!IsDisposed)
            {
                if (InvokeRequired)
                {
                    // BeginInvoke queues the call without waiting, so the observer's thread is not
                    // blocked while the UI thread updates the tree.
                    BeginInvoke(new DoOnUpdateDelegate(DoOnUpdate), new object[] {iVariable, enObserver, newValue});
                }
                else
                {
                    // Already on the UI thread, so the update runs at once.
                    DoOnUpdate(iVariable, enObserver, newValue);
                }
            }
        }

        #endregion
    }
}

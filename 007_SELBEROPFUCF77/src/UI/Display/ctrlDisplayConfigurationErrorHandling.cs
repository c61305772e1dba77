/*
 * Builds the sensor error handling configuration page. The constructor runs the designer layout
 * first, then binds each control to a device variable by its VAR enum name, sets the help page
 * path and hooks the help button to btHelp_Click.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using SELBERO.BaseUI.GenericControl;
using SELBERO.PF.UCF77.Dtm;
using CWGenericBase;

namespace SELBERO.PF.UCF77.UI.Display
{
    /// <summary>
    /// Configuration page for the sensor error handling.
    /// </summary>
    [ComVisible(false)]
    public partial class ctrlDisplayConfigurationErrorHandling : ctrlDisplayUCF77Base
    {
        #region Construction

        /// <summary>
        /// InitializeComponent must run before the assignments below, because it creates every
        /// control they set.
        /// </summary>
        public ctrlDisplayConfigurationErrorHandling()
            : base(VAR.MenuSensorErrorHandling.ToString(), false, false, "")
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            //Assing the control to the variables
            ctrlVarNoEcho.VariableName = VAR.VarNoEcho.ToString();
            lblViewSelection.VariableName = VAR.LabelOutputState.ToString();
            ctrlVarOutput1Switching.VariableName = VAR.VarErrorModeOutput1.ToString();
            ctrlVarOutput2Switching.VariableName = VAR.VarErrorModeOutput2.ToString();
            // The analog and switching output 1 controls share one layout position, as do the
            // current and voltage replacement value controls, so each pair overlaps on screen.
            ctrlVarOutput1Analog.VariableName = VAR.VarErrorModeAnalogOutput1.ToString();
            ctrlVarReplacementValueCurrent1.VariableName = VAR.VarErrorReplacementValueCurrentOutput1.ToString();
            ctrlVarReplacementValueVoltage1.VariableName = VAR.VarErrorReplacementValueVoltageOutput1.ToString();

            //Button Help
            HelpContextId = "html\\SensorErrorHandling.html";

            //Additional Button "Contexthelp ..."
            btHelp.VariableName = VAR.ButtonContextHelp.ToString();
            btHelp.Click += new System.EventHandler(btHelp_Click);
        }

        #endregion
    }
}

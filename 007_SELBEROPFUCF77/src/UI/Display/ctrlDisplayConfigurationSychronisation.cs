using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using SELBERO.BaseUI.GenericControl;
using SELBERO.PF.UCF77.Dtm;
using CWGenericBase;


using SDKTYPELIBLib;

namespace SELBERO.PF.UCF77.UI.Display
{
    /// <summary>
    /// Configuration page for the sensor synchronization.
    /// </summary>
    [ComVisible(false)]
    public partial class ctrlDisplayConfigurationSychronisation : ctrlDisplayUCF77Base
    {
        #region Construction

        /// <summary>
        /// InitializeComponent must come before btHelp or the mode control is touched, since both
        /// are created only there.
        /// </summary>
        public ctrlDisplayConfigurationSychronisation()
            : base(VAR.MenuSensorSynchronization.ToString(), false, false, "")
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            //Button Help
            HelpContextId = "html\\SensorSynchronization.html";

            //Additional Button "Contexthelp ..."
            btHelp.VariableName = VAR.ButtonContextHelp.ToString();
            // The button uses the same context help variable as the error handling page; the
            // page-specific help file comes from HelpContextId.
            btHelp.Click += new System.EventHandler(btHelp_Click);

            //Assing the control to the variable
            ctrlVarSynchronizationMode.VariableName = VAR.VarSynchronizationMode.ToString();
        }

        #endregion

    }
}

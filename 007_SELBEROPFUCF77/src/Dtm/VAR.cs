using System;
using System.ComponentModel;

namespace SELBERO.PF.UCF77.Dtm
{
    // Enumerates globals the device variables of process data (VariableType = PD).
    public enum VAR
    {

        // PD Input

        /// <summary>
        /// Variable: 80225673
        /// </summary>
        [Description("Distance")]
        VarDistance,

        /// <summary>
        /// Condition code: 01
        /// </summary>
        [Description("Displays line data for Menu display channel 1 (ID=80225659)")]
        Pd0DisplayIdent,

        /// <summary>
        /// Condition code: 00
        /// </summary>
        [Description("Displays line data for Menu display channel 1 (ID=80225659)")]
        Pd1DisplayIdent,

        /// <summary>
        /// Condition code: 01
        /// </summary>
        [Description("Displays line data for Menu display channel 2 (ID=80225660)")]
        Pd0DisplayNonId,

        /// <summary>
        /// Condition code: 00
        /// </summary>
        [Description("Displays line data for Menu display channel 2 (ID=80225660)")]
        Pd1DisplayNonId,

        /// <summary>
        /// Condition code: 01
        /// </summary>
        [Description("IndexObject")]
        Pd0IndexObject,

        /// <summary>
        /// Condition code: 00
        /// </summary>
        [Description("IndexObject")]
        Pd1IndexObject,

        // PD Output

        /// <summary>
        /// Variable: 80225668
        /// </summary>
        [Description("SD Protection")]
        VarSdProtection,

        /// <summary>
        /// Variable: 80225678
        /// </summary>
        [Description("Short circuit detection")]
        VarShortCircuit,

        
        
        
        /// <summary>
        /// Variable: 80225659
        /// </summary>
        [Description("VarDisplayValueIds")]
        VarDisplayValueIds,

        /// <summary>
        /// Variable: 80225660
        /// </summary>
        [Description("VarDisplayValueNonIds")]
        VarDisplayValueNonIds,

        /// <summary>
        /// Variable: 80225665
        /// </summary>
        [Description("Invalid index object")]
        VarInvalidIndex,

        
        
        // Parameter
        /// <summary>
        /// Variable: 80225664
        /// </summary>
        [Description("DTM parameter 3")]
        prmDeviceParam3,
       
        

        /// <summary>
        /// Variable: 80225658
        /// </summary>
        [Description("Index Object number")]
        prmIndexObjectIdent,

        /// <summary>
        /// Variable: 80225679
        /// </summary>
        [Description("IODD column switch")]
        prmIoddUse2Columns,

        




        // ComRef (Value)
        ComRefIndexObjectIdent,


        // Diagnosis

        areaDiagnosisSectionBox,
        /// <summary>
        /// The member name is the key: the screens pass ToString() of a member as a variable or
        /// screen name. Renaming a member changes the string used at runtime, so names must stay in
        /// step with the screens that use them.
        /// </summary>
        displayListDiagnosisList,
        ButtonResetDiagnosisList,
        ButtonDeleteSelectedEntrs,
        ButtonDeleteAllEntries,
        ButtonPrintDiagnosisList,
        ButtonSaveDiagnoseList,
        ButtonHelpDiagnosisList,

        // Extended Functions
        checkboxExtendedFunctionSoftwareUpdate,
        checkboxLocalScaling,
        /// <summary>
        /// Bound by name to the load, save, print and help buttons of the pop-up menu in
        /// ctrlDisplayExtendedFunctions.
        /// </summary>
        ButtonLoadData,
        ButtonSaveData,
        ButtonPrint,
        ButtonHelp,
        // Picture Boxes
        PictureDeviceLogo,
        /// <summary>
        /// VarDistanceText feeds the distance label's text. VarDistance, above, is the separate
        /// value the online view observes.
        /// </summary>
        VarDistanceText,
        SELBERO_POWERED_BY,
        UC_POWERED_BY,
        /// <summary>
        /// The name of the pop-up menu screen, passed to its base constructor. MenuOnlineView below
        /// does the same for the online view.
        /// </summary>
        MenuExtendedFunctions,
        
        // Online View
        MenuOnlineView,

    }
}

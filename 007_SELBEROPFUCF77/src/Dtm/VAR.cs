/*
 * Names every device variable, menu, button, label, message and value the UI works with, in one
 * enum whose member names also serve as string keys: the display controls call ToString on a
 * member and hand the text to a VariableName or an observer. Members count up by one from Invalid
 * = 1, so each implicit value depends on the member's position, while the last three codes carry
 * fixed values. Renaming a member changes the string that every binding uses, and inserting one in
 * the middle shifts the number of every implicit member after it.
 */
using System;
using System.ComponentModel;

namespace SELBERO.PF.UCF77.Dtm
{
    /// <summary>
    /// Enumeration for device data variables
    /// </summary>
    public enum VAR
    {
        /// <summary>
        /// Starting at 1 leaves 0, the default of an unset VAR field, without a name, so its
        /// ToString gives "0" instead of a member name; VarValidateVariable is 2, and the count
        /// goes on from there.
        /// </summary>
        Invalid = 1,
        VarValidateVariable,
        VarLastValidationFailVariable,
        VarHelpFile,
        VarRangeMax,
        VarRangeMin,
        VarDeviceType,
        VarOutputKind1,
        VarOutputKind2,
        VarAutoAmplitudeOffset,
        VarAutoDistanceOffset,
        VarTag,
        VarDtmName,
        VarDeviceName,
        VarDeviceFamily,
        LabelDeviceFamily,
        LabelDeviceDescription,
        VarWriteValue,
        /// <summary>
        /// The online view binds its logo picture box to this name.
        /// </summary>
        PictureDeviceLogo,

        /// <summary>
        /// The buttons continue the implicit count: Invalid to PictureDeviceLogo are 19 members
        /// numbered 1 to 19, so ButtonDownload is 20.
        /// </summary>
        ButtonDownload,
        ButtonUpload,
        ButtonSaveData,
        ButtonLoadData,
        ButtonPrint,
        ButtonHelp,
        ButtonContextHelp,
        ButtonCancel,
        ButtonOK,

        /// <summary>
        /// Its name is the first base constructor argument of the extended functions pop-up, whose
        /// four buttons bind to ButtonSaveData, ButtonLoadData, ButtonPrint and ButtonHelp above.
        /// </summary>
        MenuExtendedFunctions,
        /// <summary>
        /// Passed as the first base constructor argument of the online view control.
        /// </summary>
        MenuOnlineView,
        MenuParameter,
        MenuSensorInformation,
        LabelSensorInfo,
        VarDeviceManufacturer,
        VarDevicePartNumber,
        VarDeviceSerial,
        VarUserTag,
        VarApplicationTag,
        VarOperationHours,
        MenuConfigurationOutput,
        /// <summary>
        /// Output settings come in two groups that end in the output digit. The output 2 group
        /// below repeats mode, logic, type, switch points, offset, hysteresis, delays and teach
        /// buttons with a 2 where this group has a 1, so VarSwitchPoint11 and VarSwitchPoint21 are
        /// in the output 1 group and VarSwitchPoint12 and VarSwitchPoint22 in the output 2 group.
        /// Only this group has analog members such as the limits and output currents.
        /// </summary>
        MenuConfigurationOutput1,
        VarOutputModeAnalog1,
        VarOutputTypeAnalog1,
        VarNearLimit1,
        VarFarLimit1,
        ButtonTeachNearLimit1,
        ButtonTeachFarLimit1,
        VarLowerOutputCurrent1,
        VarLowerOutputVoltage1,
        VarUpperOutputCurrent1,
        VarUpperOutputVoltage1,
        VarOutputMode1,
        VarOutputLogic1,
        VarOutputType1,
        VarSwitchPoint11,
        VarSwitchPoint21,
        VarRetroReflectiveModeOffset1,
        VarSwitchingHysteresis1,
        VarSwitchOnDelay1,
        VarSwitchOffDelay1,
        ButtonTeachSwitchPoint11,
        ButtonTeachSwitchPoint21,
        MenuConfigurationOutput2,
        VarOutputMode2,
        VarOutputLogic2,
        VarOutputType2,
        VarSwitchPoint12,
        VarSwitchPoint22,
        VarRetroReflectiveModeOffset2,
        VarSwitchingHysteresis2,
        VarSwitchOnDelay2,
        VarSwitchOffDelay2,
        ButtonTeachSwitchPoint12,
        ButtonTeachSwitchPoint22,
        MenuSensorConfiguration,
        MenuSensorEvaluation,
        VarEvaluationViewSelection,
        VarBeamWidth,
        VarSmallBeamWidth,
        VarMediumBeamWidth,
        VarWideBeamWidth,
        VarEchoEvaluation,
        VarEvaluationMethod,
        VarAverageSkipCount,
        VarWeighting,
        VarAllowedDeviation,
        VarSkipTime,
        VarTemperatureCompensation,
        VarOperatingTemperature,
        VarForegroundSuppression,
        VarSensorCycleTime,
        VarBackgroundSuppression,
        VarPulseLength,
        LineEvaluationSeparator,
        ButtonContextHelpEvaluation1,
        ButtonContextHelpEvaluation2,
        MenuSensorSynchronization,
        VarSynchronizationMode,
        MenuSensorErrorHandling,
        LabelOutputState,
        VarNoEcho,
        VarErrorModeOutput1,
        /// <summary>
        /// Error modes follow the same digit: both outputs have a switching error mode, while the
        /// analog error mode and its current and voltage replacement values exist only with a 1.
        /// </summary>
        VarErrorModeOutput2,
        VarErrorModeAnalogOutput1,
        VarErrorReplacementValueCurrentOutput1,
        VarErrorReplacementValueVoltageOutput1,
        MenuSensorLocalControls,
        VarProgrammingButtons,
        LabelLocalControlStatus,
        VarProgrammingButton1,
        VarProgrammingButton2,
        MenuSensorAnalysis,
        ButtonClearAllSuppressionAreas,
        VarEchoSuppression,
        LabelManualAdjustment,
        VarEchoArray,
        LabelSelectedEchoInfo,
        VarSelectedEchoIndex,
        VarSelectedEchoDistance,
        VarSelectedEchoFrequency,
        VarSelectedEchoAmpltude,
        VarSelectedEchoSuppressed,
        VarSelectedEchoReserve,
        LabelSampleCount,
        LabelEchoDistance,
        LabelAmplitude,
        ButtonZoomEchoDiagram,
        ButtonClearEchoDiagram,
        PopupMenuMergeAreas,
        PanelEchoSuppression,
        /// <summary>
        /// Each of the ten suppression areas has a label here and a clear button below. Both runs
        /// are consecutive and ten members long, so ButtonClearSuppressionAreaN is always
        /// LabelSuppressionAreaN plus 10.
        /// </summary>
        LabelSuppressionArea1,
        LabelSuppressionArea2,
        LabelSuppressionArea3,
        LabelSuppressionArea4,
        LabelSuppressionArea5,
        LabelSuppressionArea6,
        LabelSuppressionArea7,
        LabelSuppressionArea8,
        LabelSuppressionArea9,
        LabelSuppressionArea10,
        ButtonClearSuppressionArea1,
        ButtonClearSuppressionArea2,
        ButtonClearSuppressionArea3,
        ButtonClearSuppressionArea4,
        ButtonClearSuppressionArea5,
        ButtonClearSuppressionArea6,
        ButtonClearSuppressionArea7,
        ButtonClearSuppressionArea8,
        ButtonClearSuppressionArea9,
        ButtonClearSuppressionArea10,
        ButtonStartAutomaticEchoSuppression,
        VarAutomaticEchoSuppressionAreas,
        VarEchoSampleMode,
        VarEchoDisplayMode,
        ButtonEchoSampleStart,
        ButtonEchoSampleStop,
        ButtonEchoLoadFile,
        ButtonEchoSaveFile,
        VarSuppressionAreas,
        /// <summary>
        /// Thirty consecutive members give StartPoint, Amplitude and Length for areas 1 to 10 in
        /// that order. VarSuppressionStartPointN is therefore VarSuppressionStartPoint1 plus 3 × (N
        /// − 1); for example, area 4 starts 9 above area 1.
        /// </summary>
        VarSuppressionStartPoint1,
        VarSuppressionAmplitude1,
        VarSuppressionLength1,
        VarSuppressionStartPoint2,
        VarSuppressionAmplitude2,
        VarSuppressionLength2,
        VarSuppressionStartPoint3,
        VarSuppressionAmplitude3,
        VarSuppressionLength3,
        VarSuppressionStartPoint4,
        VarSuppressionAmplitude4,
        VarSuppressionLength4,
        VarSuppressionStartPoint5,
        VarSuppressionAmplitude5,
        VarSuppressionLength5,
        VarSuppressionStartPoint6,
        VarSuppressionAmplitude6,
        VarSuppressionLength6,
        VarSuppressionStartPoint7,
        VarSuppressionAmplitude7,
        VarSuppressionLength7,
        VarSuppressionStartPoint8,
        VarSuppressionAmplitude8,
        VarSuppressionLength8,
        VarSuppressionStartPoint9,
        VarSuppressionAmplitude9,
        VarSuppressionLength9,
        VarSuppressionStartPoint10,
        VarSuppressionAmplitude10,
        VarSuppressionLength10,
        VarThresholdInfo,
        MenuObserve,
        VarOutput1,
        VarOutput2,
        /// <summary>
        /// The online view shows VarDistanceText in its label and, separately, reads the desired
        /// value of VarDistance through an observer as an integer.
        /// </summary>
        VarDistanceText,
        VarDistance,
        VarAnalogOutputText,
        MenuObserveTrend,
        LabelLoggingActive,
        ButtonLogSettings,
        ButtonLogStart,
        ButtonLogStop,
        VarTrendCycleTime,
        VarTrendFollowMode,
        VarTrendData,
        VarTrendDataLoad,
        ButtonTrendSave,
        ButtonTrendOpen,
        VarTrendDISTANCE,
        VarTrendOUTPUT1,
        VarTrendOUTPUT2,
        VarTrendOUTPUTANALOG,
        MenuLogSettings,
        LabelNoEcho,
        LabelError,
        LabelHWError,
        LabelSNRError,
        VarLogActive,
        VarLogFilename,
        /// <summary>
        /// Its items are the ValueTrendMode members further down.
        /// </summary>
        VarLogMode,
        VarLogTimeInterval,
        VarLogBefore,
        VarLogAfter,
        VarLogToleranceMode,
        VarLogToleranceValue,
        VarLogToleranceUnit,
        VarLogLimitMode,
        VarLogLimitValue,
        VarLogLimitTrigger,
        VarLogOutput1,
        VarLogOutput2,
        ButtonLogOK,
        ButtonLogCancel,
        MenuService,
        ButtonRestoreFactorySettings,
        VarLocatorIndication,
        MenuInformation,
        MenuInformationSensor,
        VarHardwareRevision,
        VarFirmwareRevision,
        MenuInformationIoLink,
        LabelIOLinkIdentification,
        VarIOLinkVendorId,
        VarIOLinkVendorIdHex,
        VarIOLinkDeviceId,
        VarIOLinkDeviceIdHex,
        VarIOLinkProtocolVersion,
        VarIOLinkSIOSupport,
        VarIOLinkMinCylceTime,
        VarIOLinkMasterCylceTime,
        LabelIOLinkCommunicationParameter,
        VarIOLinkDataInput,
        VarIOLinkDataOutput,
        VarEvent1,
        VarEvent2,
        VarEvent3,
        MenuInformationAbout,
        VarDtmInformation,
        MenuAbout,
        LabelDtmInfo,
        LabelDtmInfoName,
        VarDtmVersion,
        VarDtmBuildDate,
        MenuHelp,
        MenuExport,
        MenuConnectUpDownload,
        VarConnectUpdownload,
        ButtonConnectDownload,
        ButtonConnectUpload,
        LabelConnectUpDownload,
        /// <summary>
        /// From here to MsgLogWriteError the members are message ids. They share the numbering with
        /// the variables, so a Msg member and a Var member never have the same value.
        /// </summary>
        MsgConnectFailed,
        MsgOverrideSuppressionAreas,
        MsgClearAllSuppressionAreas,
        MsgClearSuppressionArea,
        MsgRestoreFactorySettings,
        MsgRestoreDTMFactorySettings,
        MsgDataFileLoadErrorNoEchoInformation,
        MsgDataFileLoadErrorNoTrendInformation,
        MsgLogStartError,
        MsgLogFileExists,
        MsgLogWriteError,

        // Enumerates globals the device variables of process data (VariableType = PD).

        // PD Input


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
        /// The diagnosis members resume the implicit count after the process data and parameter
        /// members, whose Description attributes do not affect their values.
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
        SELBERO_POWERED_BY,
        UC_POWERED_BY,

        // Values of VarLogMode (the log mode's enum items are these ids)
        ValueTrendModeTimerBased,
        /// <summary>
        /// The five log mode values are consecutive, so their order here fixes which number each
        /// mode gets; moving one changes the value of it and its neighbours.
        /// </summary>
        ValueTrendModeTimerControlled,
        ValueTrendModeSwitchOutputOutput1Changed,
        ValueTrendModePresentValueChanged,
        ValueTrendModePresentValueHasExceeded,

        // Buttons below the pages of the configuration window (variables made in DtmBo.Configuration.cs)
        ButtonApply,
        ButtonDiscard,
        ButtonClose,

        /// <summary>
        /// Codes the sensor sends in the 14-bit distance of the process data instead of a
        /// distance. They stand last and above every other member, so no name shares a value.
        /// </summary>
        ValueNoEchoOrSNRErrorTransmit = 0x3FFD,
        /// <summary>
        /// The three codes fill the top of the 14-bit range: 0x3FFD is 16381, 0x3FFE is 16382, and
        /// 0x3FFF, with all 14 bits set, is 16383, the largest value 14 bits can hold.
        /// </summary>
        ValueHWErrorTransmit = 0x3FFE,
        /// <summary>
        /// Because these values are explicit, adding members anywhere above does not move them,
        /// unlike every implicit member.
        /// </summary>
        ValueNoEchoOrSNRError = 0x3FFF,
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using CWGenericBase;
using CWBaseDefinitions;
using CWIoLinkCommunication;
using SELBERO.DTM.DeviceDescription;
using SELBERO.DTM.Printing;
using SELBERO.PROTOCOL.IOLINK.BusinessObject;
using SELBERO.PROTOCOL.IOLINK.Cmds;
using SELBERO.PF.UCF77.Cmds;
using SELBERO.PF.UCF77.DeviceDescription;

namespace SELBERO.PF.UCF77.Dtm
{
  /// <summary>
  /// Business object of the UCF77 DTM: every variable of VAR under the object id (int)VAR, the
  /// commands that carry them to and from the IO-Link indexes of DtmConsts and the process data,
  /// and the values taken from the descriptor of the DTM's device type.
  /// </summary>
  [ComVisible(false)]
  public partial class DtmBo : IoLinkBaseBo
  {
    #region Constants

    /// <summary>
    /// User tag and application tag hold up to 32 characters.
    /// </summary>
    private const int CTAGLENGTH = 32;

    /// <summary>
    /// Start page of the help, in the folder html of the data path (beside the topic pages).
    /// </summary>
    private const string CHELPFOLDER = "html";
    private const string CHELPFILE = "index.html";

    /// <summary>
    /// The echo suppression command carries ten areas of start point, amplitude and length.
    /// </summary>
    private const int CSUPPRESSIONAREAS = 10;

    #endregion

    #region Fields

    private IoLinkCmdProcessData m_ProcessData = null;

    /// <summary>
    /// What a write of a screen variable (a button, a dialog choice) sets off, by variable.
    /// </summary>
    private readonly Dictionary<VAR, Action<DATASET, object>> m_Reactions = new Dictionary<VAR, Action<DATASET, object>>();

    #endregion

    #region Constructors

    /// <summary>
    /// Creates the variables and the device commands. Values read directly from the device
    /// (process data, echoes) go to the online data set, uploads to both, and a value the user
    /// changes while online is written to the device at once.
    /// </summary>
    public DtmBo(string datapath)
      : base(datapath, true, true)
    {
      AddVariables();
      AddCommands();
      AddParameters();
      AddConfigurationReactions();
      AddOutputReactions();
      AddEvaluationReactions();
      AddAnalysisReactions();
      AddObservationReactions();
      AddServiceReactions();
      AddExtendedFunctionReactions();
      AddConnectUpDownloadReactions();
      AddFrameServiceReactions();
    }

    #endregion

    #region Reactions

    // Each job's screen variables are handled in a file of its own (DtmBo.<Job>.cs).
    partial void AddConfigurationReactions();
    partial void AddOutputReactions();
    partial void AddEvaluationReactions();
    partial void AddAnalysisReactions();
    partial void AddObservationReactions();
    partial void AddServiceReactions();
    partial void AddExtendedFunctionReactions();
    partial void AddConnectUpDownloadReactions();
    partial void AddFrameServiceReactions();

    /// <summary>
    /// Registers what a write of this variable from the screens sets off, after the value is stored.
    /// </summary>
    private void AddReaction(VAR var, Action<DATASET, object> reaction)
    {
      m_Reactions[var] = reaction;
    }

    public override bool WriteGUIValue(DATASET enDataSet, int ObjectId, object Value)
    {
      bool rtrn = base.WriteGUIValue(enDataSet, ObjectId, Value);
      Action<DATASET, object> reaction;
      if (rtrn && m_Reactions.TryGetValue((VAR)ObjectId, out reaction))
        reaction(enDataSet, Value);
      return rtrn;
    }

    #endregion

    #region Device description

    protected override DeviceDescriptorList GetDeviceDescriptorList()
    {
      return new UCF77DeviceDescriptorList(DataPath, null, true);
    }

    /// <summary>
    /// The DTM was given its device type: the variables that depend on it take the values of the
    /// device type's descriptor, and the process data command is made for it.
    /// </summary>
    public override bool InitNew()
    {
      bool rtrn = base.InitNew();
      UCF77DeviceDescriptor descr = DeviceDescriptor as UCF77DeviceDescriptor;

      if (descr != null)
      {
        SetDeviceValues(descr);

        if (m_ProcessData == null)
        {
          // The analog value is calculated only when output 1 is the analog output.
          m_ProcessData = new IoLinkCmdProcessData(this, enumIOLinkDirection.input,
            descr.OutputType1 == enumOutputKind.Analog, descr.NoEchoTrendValue,
            (int)VAR.VarDistance, (int)VAR.VarDistanceText, (int)VAR.VarOutput1, (int)VAR.VarOutput2, (int)VAR.VarTrendData);
          AddProcessDataPolling();
        }
      }
      else
        rtrn = false;

      return rtrn;
    }

    /// <summary>
    /// Copies the descriptor's values into their variables in every data set.
    /// </summary>
    private void SetDeviceValues(UCF77DeviceDescriptor descr)
    {
      SetValue(VAR.VarDeviceType, descr.Name);
      SetValue(VAR.VarDtmName, descr.Name);
      SetValue(VAR.VarDeviceName, descr.Name);
      // The screens parse the output kinds by name.
      SetValue(VAR.VarOutputKind1, descr.OutputType1.ToString());
      SetValue(VAR.VarOutputKind2, descr.OutputType2.ToString());
      SetValue(VAR.VarRangeMin, descr.RangeMin);
      SetValue(VAR.VarRangeMax, descr.RangeMax);
      SetValue(VAR.VarAutoAmplitudeOffset, descr.AutoAmplitudeOffset);
      SetValue(VAR.VarAutoDistanceOffset, descr.AutoDistanceOffset);
      SetValue(VAR.VarProgrammingButtons, descr.ProgrammingButtonsLocked ? 1 : 0);

      // Every distance of the sensor lies within its range.
      foreach (VAR var in new VAR[] { VAR.VarSwitchPoint11, VAR.VarSwitchPoint21, VAR.VarSwitchPoint12, VAR.VarSwitchPoint22,
        VAR.VarNearLimit1, VAR.VarFarLimit1 })
      {
        SetRange(var, descr.RangeMin, descr.RangeMax);
      }
      SetValue(VAR.VarSwitchPoint11, descr.RangeMax / 2);
      SetValue(VAR.VarSwitchPoint21, descr.RangeMax);
      SetValue(VAR.VarSwitchPoint12, descr.RangeMax / 2);
      SetValue(VAR.VarSwitchPoint22, descr.RangeMax);
      SetValue(VAR.VarNearLimit1, descr.RangeMin);
      SetValue(VAR.VarFarLimit1, descr.RangeMax);
      SetValue(VAR.VarForegroundSuppression, descr.RangeMin);
      SetValue(VAR.VarBackgroundSuppression, descr.RangeMax);
      SetRange(VAR.VarForegroundSuppression, 0, descr.RangeMax);
      SetRange(VAR.VarBackgroundSuppression, descr.RangeMin, descr.RangeMax);
      SetRange(VAR.VarLogLimitValue, 0, descr.RangeMax);
      // Hystereses and reflector offsets span at most the range.
      foreach (VAR var in new VAR[] { VAR.VarSwitchingHysteresis1, VAR.VarSwitchingHysteresis2, VAR.VarRetroReflectiveModeOffset1, VAR.VarRetroReflectiveModeOffset2 })
        SetRange(var, 0, descr.RangeMax - descr.RangeMin);

      // The header shows the family of the device type.
      SetValue(VAR.LabelDeviceFamily, GetLangString(VAR.LabelDeviceFamily.ToString(), descr.Name));
    }

    #endregion

    #region Variables

    /// <summary>
    /// Every member of VAR from VarValidateVariable to MsgLogWriteError is a variable; the
    /// device and DTM variables get their types, defaults, units, ranges and enum items below,
    /// the names of screens, labels, buttons and messages are text or trigger variables.
    /// </summary>
    private void AddVariables()
    {
      for (int id = (int)VAR.VarValidateVariable; id <= (int)VAR.MsgLogWriteError; id++)
      {
        string name = ((VAR)id).ToString();
        if (name.StartsWith("Button"))
          AddVariable(id, name, DATATYPES.tt_INTEGER, 0);
        else
          AddVariable(id, name, DATATYPES.CW_DATATYPE_STRING, "");
      }

      #region DTM
      SetVar(VAR.VarHelpFile, DATATYPES.CW_DATATYPE_STRING, Path.Combine(Path.Combine(DataPath ?? "", CHELPFOLDER), CHELPFILE));
      SetVar(VAR.VarRangeMin, DATATYPES.tt_INTEGER, 0, "mm");
      SetVar(VAR.VarRangeMax, DATATYPES.tt_INTEGER, 1000, "mm");
      SetVar(VAR.VarOutputKind1, DATATYPES.CW_DATATYPE_STRING, enumOutputKind.None.ToString());
      SetVar(VAR.VarOutputKind2, DATATYPES.CW_DATATYPE_STRING, enumOutputKind.None.ToString());
      SetVar(VAR.VarAutoAmplitudeOffset, DATATYPES.tt_INTEGER, 2);
      SetVar(VAR.VarAutoDistanceOffset, DATATYPES.tt_INTEGER, 2, "mm");
      SetVar(VAR.VarDtmVersion, DATATYPES.CW_DATATYPE_STRING, DtmConsts.CDEV_VERSION);
      SetVar(VAR.VarDtmBuildDate, DATATYPES.CW_DATATYPE_STRING, DtmConsts.CDEV_DATE.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
      SetVar(VAR.VarDtmInformation, DATATYPES.CW_DATATYPE_STRING, DtmConsts.CDEV_COMPANY);
      SetReadOnly(VAR.VarRangeMin, VAR.VarRangeMax, VAR.VarDeviceType, VAR.VarOutputKind1, VAR.VarOutputKind2,
        VAR.VarDtmName, VAR.VarDtmVersion, VAR.VarDtmBuildDate, VAR.VarDtmInformation);
      #endregion

      #region Identification (0x0010..0x0018, 0x00C0, 0x00E0)
      SetVar(VAR.VarOperationHours, DATATYPES.CW_DATATYPE_STRING, "0.00h");
      SetReadOnly(VAR.VarDeviceManufacturer, VAR.VarDeviceName, VAR.VarDeviceFamily, VAR.VarDevicePartNumber,
        VAR.VarDeviceSerial, VAR.VarHardwareRevision, VAR.VarFirmwareRevision, VAR.VarOperationHours);
      #endregion

      #region Switching outputs (0x003C..0x0041, 0x0070, 0x0071)
      foreach (VAR var in new VAR[] { VAR.VarOutputMode1, VAR.VarOutputMode2 })
        SetEnum(var, 1, 0, 1, 2, 3, 128);
      foreach (VAR var in new VAR[] { VAR.VarOutputLogic1, VAR.VarOutputLogic2 })
        SetEnum(var, 0, 0, 1);
      foreach (VAR var in new VAR[] { VAR.VarOutputType1, VAR.VarOutputType2 })
        SetEnum(var, 1, 0, 1, 2);
      foreach (VAR var in new VAR[] { VAR.VarErrorModeOutput1, VAR.VarErrorModeOutput2 })
        SetEnum(var, 0, 0, 1, 2);
      foreach (VAR var in new VAR[] { VAR.VarSwitchPoint11, VAR.VarSwitchPoint21, VAR.VarSwitchPoint12, VAR.VarSwitchPoint22 })
        SetVar(var, DATATYPES.tt_INTEGER, 0, "mm");
      foreach (VAR var in new VAR[] { VAR.VarSwitchingHysteresis1, VAR.VarSwitchingHysteresis2 })
      {
        SetVar(var, DATATYPES.tt_INTEGER, 5, "mm");
        SetRange(var, 0, 1000);
      }
      foreach (VAR var in new VAR[] { VAR.VarRetroReflectiveModeOffset1, VAR.VarRetroReflectiveModeOffset2 })
      {
        SetVar(var, DATATYPES.tt_REAL, 0f, "mm");
        SetRange(var, 0, 1000);
      }
      foreach (VAR var in new VAR[] { VAR.VarSwitchOnDelay1, VAR.VarSwitchOffDelay1, VAR.VarSwitchOnDelay2, VAR.VarSwitchOffDelay2 })
      {
        SetVar(var, DATATYPES.tt_REAL, 0f, "ms");
        SetRange(var, 0, 60000);
      }
      #endregion

      #region Analog output (0x0042, 0x0072)
      SetVar(VAR.VarNearLimit1, DATATYPES.tt_INTEGER, 0, "mm");
      SetVar(VAR.VarFarLimit1, DATATYPES.tt_INTEGER, 1000, "mm");
      SetEnum(VAR.VarOutputTypeAnalog1, 0, 0, 1);
      SetEnum(VAR.VarOutputModeAnalog1, 0, 0, 1);
      SetEnum(VAR.VarErrorModeAnalogOutput1, 0, 0, 1, 2);
      // Currents and voltages travel in tenths in one byte; the sensor takes up to 24 mA and 11 V.
      SetVar(VAR.VarLowerOutputCurrent1, DATATYPES.tt_REAL, 4f, "mA");
      SetVar(VAR.VarUpperOutputCurrent1, DATATYPES.tt_REAL, 20f, "mA");
      SetVar(VAR.VarErrorReplacementValueCurrentOutput1, DATATYPES.tt_REAL, 3.6f, "mA");
      foreach (VAR var in new VAR[] { VAR.VarLowerOutputCurrent1, VAR.VarUpperOutputCurrent1, VAR.VarErrorReplacementValueCurrentOutput1 })
        SetRange(var, 0, 24f);
      SetVar(VAR.VarLowerOutputVoltage1, DATATYPES.tt_REAL, 0f, "V");
      SetVar(VAR.VarUpperOutputVoltage1, DATATYPES.tt_REAL, 10f, "V");
      SetVar(VAR.VarErrorReplacementValueVoltageOutput1, DATATYPES.tt_REAL, 10.5f, "V");
      foreach (VAR var in new VAR[] { VAR.VarLowerOutputVoltage1, VAR.VarUpperOutputVoltage1, VAR.VarErrorReplacementValueVoltageOutput1 })
        SetRange(var, 0, 11f);
      #endregion

      #region Evaluation (0x0061, 0x0063, 0x0064, 0x0065)
      SetEnum(VAR.VarEvaluationViewSelection, 0, 0, 1);
      SetEnum(VAR.VarBeamWidth, 1, 0, 1, 2);
      // The beam widths select one of the ten threshold offsets (10..109); the page offers one
      // item per offset.
      SetEnum(VAR.VarSmallBeamWidth, 30, Steps(10, 100, 10));
      SetEnum(VAR.VarMediumBeamWidth, 60, Steps(10, 100, 10));
      SetEnum(VAR.VarWideBeamWidth, 90, Steps(10, 100, 10));
      SetEnum(VAR.VarEchoEvaluation, 0, 0, 1, 2);
      SetEnum(VAR.VarEvaluationMethod, 0, 0, 1, 2);
      SetEnum(VAR.VarAverageSkipCount, 3, Steps(1, 20, 1));
      SetVar(VAR.VarWeighting, DATATYPES.tt_INTEGER, 50, "%");
      SetRange(VAR.VarWeighting, 0, 100);
      SetVar(VAR.VarAllowedDeviation, DATATYPES.tt_INTEGER, 10, "mm");
      SetRange(VAR.VarAllowedDeviation, 0, 255);
      SetVar(VAR.VarSkipTime, DATATYPES.tt_INTEGER, 0, "ms");
      SetRange(VAR.VarSkipTime, 0, 65535);
      SetEnum(VAR.VarTemperatureCompensation, 1, 0, 1);
      SetVar(VAR.VarOperatingTemperature, DATATYPES.tt_INTEGER, 20, "°C");
      SetRange(VAR.VarOperatingTemperature, 0, 255);
      SetVar(VAR.VarForegroundSuppression, DATATYPES.tt_INTEGER, 0, "mm");
      SetVar(VAR.VarBackgroundSuppression, DATATYPES.tt_INTEGER, 1000, "mm");
      SetVar(VAR.VarSensorCycleTime, DATATYPES.tt_INTEGER, 50, "ms");
      SetRange(VAR.VarSensorCycleTime, 1, 1000);
      SetEnum(VAR.VarPulseLength, 10, Steps(1, 255, 1));
      SetEnum(VAR.VarSynchronizationMode, 0, 0, 1, 2);
      SetEnum(VAR.VarNoEcho, 0, 0, 1);
      #endregion

      #region Local controls, service, events (0x0075, 0x007F, 0x0078, 0x00EC)
      SetEnum(VAR.VarProgrammingButtons, 1, 0, 1);
      SetEnum(VAR.VarProgrammingButton1, 0, 0, 1);
      SetEnum(VAR.VarProgrammingButton2, 0, 0, 1);
      SetReadOnly(VAR.VarProgrammingButton1, VAR.VarProgrammingButton2);
      SetEnum(VAR.VarLocatorIndication, 0, 0, 1);
      foreach (VAR var in new VAR[] { VAR.VarEvent1, VAR.VarEvent2, VAR.VarEvent3 })
        SetVar(var, DATATYPES.tt_INTEGER, 0);
      #endregion

      #region IO-Link identification (0x0000)
      SetEnum(VAR.VarIOLinkSIOSupport, 0, 0, 1);
      SetReadOnly(VAR.VarIOLinkVendorId, VAR.VarIOLinkVendorIdHex, VAR.VarIOLinkDeviceId, VAR.VarIOLinkDeviceIdHex,
        VAR.VarIOLinkProtocolVersion, VAR.VarIOLinkSIOSupport, VAR.VarIOLinkMinCylceTime, VAR.VarIOLinkMasterCylceTime,
        VAR.VarIOLinkDataInput, VAR.VarIOLinkDataOutput);
      #endregion

      #region Echo analysis (0x0062, 0x00EE, 0x00EF)
      SetEnum(VAR.VarEchoSuppression, 0, 0, 1);
      for (int i = 0; i < CSUPPRESSIONAREAS; i++)
      {
        VAR start = (VAR)((int)VAR.VarSuppressionStartPoint1 + (i * 3));
        SetVar(start, DATATYPES.tt_INTEGER, 0, "mm");
        SetRange(start, 0, 65535);
        SetVar(start + 1, DATATYPES.tt_INTEGER, 0);
        SetRange(start + 1, 0, 255);
        SetVar(start + 2, DATATYPES.tt_INTEGER, 0, "mm");
        SetRange(start + 2, 0, 65535);
      }
      SetEnum(VAR.VarEchoSampleMode, 0, 0, 1, 2);
      SetEnum(VAR.VarEchoDisplayMode, 0, 0, 1);
      SetEnum(VAR.VarSelectedEchoSuppressed, -1, -1, 0, 1);
      SetReadOnly(VAR.VarSelectedEchoIndex, VAR.VarSelectedEchoDistance, VAR.VarSelectedEchoFrequency,
        VAR.VarSelectedEchoAmpltude, VAR.VarSelectedEchoSuppressed, VAR.VarSelectedEchoReserve);
      #endregion

      #region Process data and trend
      SetVar(VAR.VarDistance, DATATYPES.tt_INTEGER, 0, "mm");
      SetEnum(VAR.VarOutput1, 0, 0, 1);
      SetEnum(VAR.VarOutput2, 0, 0, 1);
      SetReadOnly(VAR.VarDistance, VAR.VarDistanceText, VAR.VarOutput1, VAR.VarOutput2, VAR.VarAnalogOutputText);
      SetEnum(VAR.VarTrendCycleTime, 3, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9);
      SetVar(VAR.VarTrendFollowMode, DATATYPES.tt_INTEGER, 1);
      foreach (VAR var in new VAR[] { VAR.VarTrendDISTANCE, VAR.VarTrendOUTPUT1, VAR.VarTrendOUTPUT2, VAR.VarTrendOUTPUTANALOG })
        SetVar(var, DATATYPES.tt_INTEGER, 1);
      #endregion

      #region Logging
      SetEnum(VAR.VarLogActive, 0, 0, 1);
      SetEnum(VAR.VarLogMode, (int)VAR.ValueTrendModeTimerBased, (int)VAR.ValueTrendModeTimerBased, (int)VAR.ValueTrendModeTimerControlled,
        (int)VAR.ValueTrendModeSwitchOutputOutput1Changed, (int)VAR.ValueTrendModePresentValueChanged, (int)VAR.ValueTrendModePresentValueHasExceeded);
      // The log interval counts in 100 ms; interval and records before / after are chosen from lists.
      SetEnum(VAR.VarLogTimeInterval, 10, 1, 2, 5, 10, 20, 50, 100, 300, 600, 3000, 6000, 18000, 36000);
      SetEnum(VAR.VarLogBefore, 0, 0, 1, 2, 3, 4, 5, 10, 20, 50, 100);
      SetEnum(VAR.VarLogAfter, 0, 0, 1, 2, 3, 4, 5, 10, 20, 50, 100);
      // Tolerance and limit compare the distance (0) or the analog value (1).
      SetEnum(VAR.VarLogToleranceMode, 0, 0, 1);
      SetVar(VAR.VarLogToleranceValue, DATATYPES.tt_REAL, 10f);
      SetEnum(VAR.VarLogToleranceUnit, 0, 0, 1);
      SetEnum(VAR.VarLogLimitMode, 0, 0, 1);
      SetVar(VAR.VarLogLimitValue, DATATYPES.tt_REAL, 500f);
      SetEnum(VAR.VarLogLimitTrigger, 0, 0, 1);
      SetEnum(VAR.VarLogOutput1, 3, 0, 1, 2, 3);
      SetEnum(VAR.VarLogOutput2, 3, 0, 1, 2, 3);
      #endregion
    }

    /// <summary>
    /// Gives the variable its type, start value and unit in every data set (made anew, so its
    /// range, enum items and handling are set after this).
    /// </summary>
    private void SetVar(VAR var, DATATYPES datatype, object value, string unit = "")
    {
      AddVariable((int)var, var.ToString(), datatype, value, unit);
    }

    /// <summary>
    /// An enumerated variable with its start value and the values it may take; the text of
    /// item i is the label "name.i".
    /// </summary>
    private void SetEnum(VAR var, int value, params int[] items)
    {
      SetVar(var, DATATYPES.tt_ENUM, value);
      foreach (CWGenericDataType obj in GetObjects(var))
        obj.ValidEnumItems = items;
    }

    /// <summary>
    /// The smallest and the largest value the user may enter.
    /// </summary>
    private void SetRange(VAR var, float min, float max)
    {
      foreach (CWGenericDataType obj in GetObjects(var))
        obj.Ranges = new float[] { min, max };
    }

    /// <summary>
    /// Variables the user reads but does not change.
    /// </summary>
    private void SetReadOnly(params VAR[] vars)
    {
      foreach (VAR var in vars)
      {
        foreach (CWGenericDataType obj in GetObjects(var))
          obj.Handling = HANDLING.READONLY;
      }
    }

    /// <summary>
    /// Sets the value of the variable in every data set.
    /// </summary>
    private void SetValue(VAR var, object value)
    {
      foreach (CWGenericDataType obj in GetObjects(var))
        obj.Value = value;
    }

    /// <summary>
    /// The variable in each data set (data sets sharing a value are one).
    /// </summary>
    private List<CWGenericDataType> GetObjects(VAR var)
    {
      List<CWGenericDataType> objs = new List<CWGenericDataType>();
      foreach (DATASET dataset in Enum.GetValues(typeof(DATASET)))
      {
        CWGenericDataType obj = GetObject(dataset, (int)var);
        if (obj != null && !objs.Contains(obj))
          objs.Add(obj);
      }
      return objs;
    }

    /// <summary>
    /// A value outside the variable's range, a number that is none of its enum items and a
    /// text longer than its command's length are refused, and the name of the variable is noted
    /// in VarLastValidationFailVariable.
    /// </summary>
    public override bool PreValidateGUIValue(DATASET dataset, int id, ref object value)
    {
      bool rtrn = base.PreValidateGUIValue(dataset, id, ref value);
      CWGenericDataType obj = GetObject(dataset, id);
      IoLinkCmdString textcmd = GetCmd(id) as IoLinkCmdString;

      if (rtrn && obj != null && obj.Ranges is float[])
      {
        float[] range = (float[])obj.Ranges;
        float number = Convert.ToSingle(value, CultureInfo.InvariantCulture);
        rtrn = number >= range[0] && number <= range[1];
      }
      if (rtrn && obj != null && obj.ValidEnumItems != null && value is int)
        rtrn = Array.IndexOf(obj.ValidEnumItems, (int)value) >= 0;
      if (rtrn && textcmd != null && textcmd.DataLength > 0 && value is string)
        rtrn = Encoding.UTF8.GetByteCount((string)value) <= textcmd.DataLength;

      if (!rtrn && obj != null)
      {
        CWGenericDataType fail = GetObject(dataset, (int)VAR.VarLastValidationFailVariable);
        if (fail != null)
          fail.Value = obj.Name;
      }
      return rtrn;
    }

    #endregion

    #region Commands

    /// <summary>
    /// One command per index of DtmConsts; its variables are given in the order of the record's
    /// fields.
    /// </summary>
    private void AddCommands()
    {
      new IoLinkCmdIdParameter(this, DtmConsts.CINDEX_STANDARD, (int)VAR.VarIOLinkVendorId, (int)VAR.VarIOLinkVendorIdHex,
        (int)VAR.VarIOLinkDeviceId, (int)VAR.VarIOLinkDeviceIdHex, (int)VAR.VarIOLinkProtocolVersion,
        (int)VAR.VarIOLinkMinCylceTime, (int)VAR.VarIOLinkMasterCylceTime, (int)VAR.VarIOLinkDataInput,
        (int)VAR.VarIOLinkDataOutput, (int)VAR.VarIOLinkSIOSupport);
      // The system command index takes the command byte (CCMD_RETOREFACTORYSETTINGS) from the
      // factory settings button variable.
      new IoLinkCmdByte(this, DtmConsts.CINDEX_SYSTEMCOMMAND, (int)VAR.ButtonRestoreFactorySettings);

      new IoLinkCmdString(this, DtmConsts.CINDEX_VENDOR, (int)VAR.VarDeviceManufacturer);
      new IoLinkCmdString(this, DtmConsts.CINDEX_PRODUCTNAME, (int)VAR.VarDeviceName);
      new IoLinkCmdString(this, DtmConsts.CINDEX_PRODUCTID, (int)VAR.VarDevicePartNumber);
      new IoLinkCmdString(this, DtmConsts.CINDEX_PRODUCTTEXT, (int)VAR.VarDeviceFamily);
      new IoLinkCmdString(this, DtmConsts.CINDEX_SERIALNUMBER, (int)VAR.VarDeviceSerial);
      new IoLinkCmdString(this, DtmConsts.CINDEX_HARDWAREVERSION, (int)VAR.VarHardwareRevision);
      new IoLinkCmdString(this, DtmConsts.CINDEX_FIRMWAREVERSION, (int)VAR.VarFirmwareRevision);
      new IoLinkCmdString(this, CTAGLENGTH, DtmConsts.CINDEX_APPLICATIONSPECIFICTAG, (int)VAR.VarApplicationTag);

      new IoLinkCmdSwitchPoints(this, DtmConsts.CINDEX_SWITCHPARAMETER1, (int)VAR.VarSwitchPoint11, (int)VAR.VarSwitchPoint21);
      new IoLinkCmdSwitchConfiguration(this, DtmConsts.CINDEX_SWITCHCONFIGURATION1,
        (int)VAR.VarOutputLogic1, (int)VAR.VarOutputMode1, (int)VAR.VarSwitchingHysteresis1);
      new IoLinkCmdSwitchPoints(this, DtmConsts.CINDEX_SWITCHPARAMETER2, (int)VAR.VarSwitchPoint12, (int)VAR.VarSwitchPoint22);
      new IoLinkCmdSwitchConfiguration(this, DtmConsts.CINDEX_SWITCHCONFIGURATION2,
        (int)VAR.VarOutputLogic2, (int)VAR.VarOutputMode2, (int)VAR.VarSwitchingHysteresis2);
      new IoLinkCmdSwitchConfigurationExtended(this, DtmConsts.CINDEX_SWITCHCONFIGURATIONEXTENDED1,
        (int)VAR.VarRetroReflectiveModeOffset1, (int)VAR.VarSwitchOffDelay1, (int)VAR.VarSwitchOnDelay1, (int)VAR.VarErrorModeOutput1);
      new IoLinkCmdSwitchConfigurationExtended(this, DtmConsts.CINDEX_SWITCHCONFIGURATIONEXTENDED2,
        (int)VAR.VarRetroReflectiveModeOffset2, (int)VAR.VarSwitchOffDelay2, (int)VAR.VarSwitchOnDelay2, (int)VAR.VarErrorModeOutput2);
      // The analog set points have the layout of the switch points: near limit, far limit.
      new IoLinkCmdSwitchPoints(this, DtmConsts.CINDEX_ANALOGSETPOINTS, (int)VAR.VarNearLimit1, (int)VAR.VarFarLimit1);

      new IoLinkCmdEvaluationConfiguration(this, DtmConsts.CINDEX_EVALUATIONCONFIGURATION,
        (int)VAR.VarBeamWidth, (int)VAR.VarSmallBeamWidth, (int)VAR.VarMediumBeamWidth, (int)VAR.VarWideBeamWidth,
        (int)VAR.VarPulseLength, (int)VAR.VarSensorCycleTime, (int)VAR.VarForegroundSuppression, (int)VAR.VarBackgroundSuppression);
      int[] areas = new int[CSUPPRESSIONAREAS * 3];
      for (int i = 0; i < areas.Length; i++)
        areas[i] = (int)VAR.VarSuppressionStartPoint1 + i;
      new IoLinkCmdEchoSuppression(this, DtmConsts.CINDEX_ECHOSUPPRESSION, (int)VAR.VarEchoSuppression, areas);
      new IoLinkCmdEcho(this, DtmConsts.CINDEX_ECHOMODE, (int)VAR.VarEchoEvaluation, (int)VAR.VarNoEcho,
        (int)VAR.VarEvaluationMethod, (int)VAR.VarAverageSkipCount, (int)VAR.VarWeighting, (int)VAR.VarAllowedDeviation, (int)VAR.VarSkipTime);
      new IoLinkCmdTemperature(this, DtmConsts.CINDEX_TEMPERATURE, (int)VAR.VarTemperatureCompensation, (int)VAR.VarOperatingTemperature);
      new IoLinkCmdByte(this, DtmConsts.CINDEX_SYCHRONISATIONMODE, (int)VAR.VarSynchronizationMode);

      new IoLinkCmdByte(this, DtmConsts.CINDEX_OUTPUTTYPE1, (int)VAR.VarOutputType1);
      new IoLinkCmdByte(this, DtmConsts.CINDEX_OUTPUTTYPE2, (int)VAR.VarOutputType2);
      new IoLinkCmdAnalogOutput(this, DtmConsts.CINDEX_ANALOGOUTPUT, (int)VAR.VarOutputTypeAnalog1, (int)VAR.VarOutputModeAnalog1,
        (int)VAR.VarLowerOutputCurrent1, (int)VAR.VarUpperOutputCurrent1, (int)VAR.VarLowerOutputVoltage1, (int)VAR.VarUpperOutputVoltage1,
        (int)VAR.VarErrorModeAnalogOutput1, (int)VAR.VarErrorReplacementValueCurrentOutput1, (int)VAR.VarErrorReplacementValueVoltageOutput1);

      new IoLinkCmdByte(this, DtmConsts.CINDEX_LOCKING, (int)VAR.VarProgrammingButtons);
      new IoLinkCmdEvent(this, DtmConsts.CINDEX_EVENTS, (int)VAR.VarEvent1, (int)VAR.VarEvent2, (int)VAR.VarEvent3);
      new IoLinkCmdByte(this, DtmConsts.CINDEX_LOCATORINDICATION, (int)VAR.VarLocatorIndication);
      new IoLinkCmdString(this, CTAGLENGTH, DtmConsts.CINDEX_USERTAG, (int)VAR.VarUserTag);
      new IoLinkCmdOperatingHours(this, DtmConsts.CINDEX_OPERATIONHOURS, (int)VAR.VarOperationHours);
      new IoLinkCmdButtonState(this, DtmConsts.CINDEX_BUTTONSTATE, (int)VAR.VarProgrammingButton1, (int)VAR.VarProgrammingButton2);
      new IoLinkCmdEchoArray(this, DtmConsts.CINDEX_ECHOARRAY, (int)VAR.VarEchoArray);
      new IoLinkCmdThreshold(this, DtmConsts.CINDEX_THRESHOLDINFO, (int)VAR.VarThresholdInfo);
    }

    /// <summary>
    /// The device parameters: exported, imported and written to the device.
    /// </summary>
    private void AddParameters()
    {
      VAR[] parameters = new VAR[] {
        VAR.VarUserTag, VAR.VarApplicationTag,
        VAR.VarOutputMode1, VAR.VarOutputLogic1, VAR.VarOutputType1, VAR.VarSwitchPoint11, VAR.VarSwitchPoint21,
        VAR.VarRetroReflectiveModeOffset1, VAR.VarSwitchingHysteresis1, VAR.VarSwitchOnDelay1, VAR.VarSwitchOffDelay1, VAR.VarErrorModeOutput1,
        VAR.VarOutputMode2, VAR.VarOutputLogic2, VAR.VarOutputType2, VAR.VarSwitchPoint12, VAR.VarSwitchPoint22,
        VAR.VarRetroReflectiveModeOffset2, VAR.VarSwitchingHysteresis2, VAR.VarSwitchOnDelay2, VAR.VarSwitchOffDelay2, VAR.VarErrorModeOutput2,
        VAR.VarNearLimit1, VAR.VarFarLimit1, VAR.VarOutputTypeAnalog1, VAR.VarOutputModeAnalog1,
        VAR.VarLowerOutputCurrent1, VAR.VarUpperOutputCurrent1, VAR.VarLowerOutputVoltage1, VAR.VarUpperOutputVoltage1,
        VAR.VarErrorModeAnalogOutput1, VAR.VarErrorReplacementValueCurrentOutput1, VAR.VarErrorReplacementValueVoltageOutput1,
        VAR.VarBeamWidth, VAR.VarSmallBeamWidth, VAR.VarMediumBeamWidth, VAR.VarWideBeamWidth, VAR.VarPulseLength,
        VAR.VarSensorCycleTime, VAR.VarForegroundSuppression, VAR.VarBackgroundSuppression,
        VAR.VarEchoEvaluation, VAR.VarNoEcho, VAR.VarEvaluationMethod, VAR.VarAverageSkipCount, VAR.VarWeighting,
        VAR.VarAllowedDeviation, VAR.VarSkipTime, VAR.VarTemperatureCompensation, VAR.VarOperatingTemperature,
        VAR.VarSynchronizationMode, VAR.VarProgrammingButtons, VAR.VarEchoSuppression,
        VAR.VarEvent1, VAR.VarEvent2, VAR.VarEvent3 };

      foreach (VAR var in parameters)
        ParameterList.Add(var.ToString());
      for (int i = 0; i < CSUPPRESSIONAREAS * 3; i++)
        ParameterList.Add(((VAR)((int)VAR.VarSuppressionStartPoint1 + i)).ToString());
    }

    /// <summary>
    /// The DTM's persistent data are the device parameters and the tag.
    /// </summary>
    public override bool IsPersistent(string name)
    {
      return ParameterList.Contains(name) || name == VAR.VarTag.ToString();
    }

    #endregion

    #region Help, messages, print

    /// <summary>
    /// Opens the start page of the help (VarHelpFile); false when there is none.
    /// </summary>
    public bool ShowHelp()
    {
      string helpfile = GetObject(DATASET.DEVICE, (int)VAR.VarHelpFile).String;
      bool rtrn = File.Exists(helpfile);

      if (rtrn)
        Help.ShowHelp(null, helpfile);

      return rtrn;
    }

    /// <summary>
    /// The parameter pages as a printable menu under the root menu header: one menu per page
    /// with the variables it shows. Pages of an output the device type does not have are left
    /// out.
    /// </summary>
    public PrintRootMenu GetPrintMenu(string header)
    {
      PrintRootMenu root = new PrintRootMenu(this, header);
      UCF77DeviceDescriptor descr = DeviceDescriptor as UCF77DeviceDescriptor;
      enumOutputKind kind1 = (descr != null) ? descr.OutputType1 : enumOutputKind.None;
      enumOutputKind kind2 = (descr != null) ? descr.OutputType2 : enumOutputKind.None;

      root.AddMenu(VAR.MenuSensorInformation.ToString(), (int)VAR.VarDeviceManufacturer, (int)VAR.VarDeviceName,
        (int)VAR.VarDeviceFamily, (int)VAR.VarDevicePartNumber, (int)VAR.VarDeviceSerial, (int)VAR.VarUserTag,
        (int)VAR.VarApplicationTag, (int)VAR.VarOperationHours);

      if (kind1 == enumOutputKind.Switch)
        root.AddMenu(VAR.MenuConfigurationOutput1.ToString(), (int)VAR.VarOutputMode1, (int)VAR.VarOutputLogic1,
          (int)VAR.VarOutputType1, (int)VAR.VarSwitchPoint11, (int)VAR.VarSwitchPoint21, (int)VAR.VarRetroReflectiveModeOffset1,
          (int)VAR.VarSwitchingHysteresis1, (int)VAR.VarSwitchOnDelay1, (int)VAR.VarSwitchOffDelay1);
      else if (kind1 == enumOutputKind.Analog)
        root.AddMenu(VAR.MenuConfigurationOutput1.ToString(), (int)VAR.VarOutputModeAnalog1, (int)VAR.VarOutputTypeAnalog1,
          (int)VAR.VarNearLimit1, (int)VAR.VarFarLimit1, (int)VAR.VarLowerOutputCurrent1, (int)VAR.VarUpperOutputCurrent1,
          (int)VAR.VarLowerOutputVoltage1, (int)VAR.VarUpperOutputVoltage1);

      if (kind2 == enumOutputKind.Switch)
        root.AddMenu(VAR.MenuConfigurationOutput2.ToString(), (int)VAR.VarOutputMode2, (int)VAR.VarOutputLogic2,
          (int)VAR.VarOutputType2, (int)VAR.VarSwitchPoint12, (int)VAR.VarSwitchPoint22, (int)VAR.VarRetroReflectiveModeOffset2,
          (int)VAR.VarSwitchingHysteresis2, (int)VAR.VarSwitchOnDelay2, (int)VAR.VarSwitchOffDelay2);

      root.AddMenu(VAR.MenuSensorEvaluation.ToString(), (int)VAR.VarBeamWidth, (int)VAR.VarSmallBeamWidth,
        (int)VAR.VarMediumBeamWidth, (int)VAR.VarWideBeamWidth, (int)VAR.VarEchoEvaluation, (int)VAR.VarEvaluationMethod,
        (int)VAR.VarWeighting, (int)VAR.VarAverageSkipCount, (int)VAR.VarSkipTime, (int)VAR.VarAllowedDeviation,
        (int)VAR.VarTemperatureCompensation, (int)VAR.VarOperatingTemperature, (int)VAR.VarForegroundSuppression,
        (int)VAR.VarBackgroundSuppression, (int)VAR.VarSensorCycleTime, (int)VAR.VarPulseLength);
      root.AddMenu(VAR.MenuSensorSynchronization.ToString(), (int)VAR.VarSynchronizationMode);
      root.AddMenu(VAR.MenuSensorErrorHandling.ToString(), (int)VAR.VarNoEcho, (int)VAR.VarErrorModeOutput1,
        (int)VAR.VarErrorModeOutput2, (int)VAR.VarErrorModeAnalogOutput1, (int)VAR.VarErrorReplacementValueCurrentOutput1,
        (int)VAR.VarErrorReplacementValueVoltageOutput1, (int)VAR.VarEvent1, (int)VAR.VarEvent2, (int)VAR.VarEvent3);
      root.AddMenu(VAR.MenuSensorLocalControls.ToString(), (int)VAR.VarProgrammingButtons);
      root.AddMenu(VAR.MenuInformationSensor.ToString(), (int)VAR.VarHardwareRevision, (int)VAR.VarFirmwareRevision);
      root.AddMenu(VAR.MenuInformationIoLink.ToString(), (int)VAR.VarIOLinkVendorIdHex, (int)VAR.VarIOLinkDeviceIdHex,
        (int)VAR.VarIOLinkMinCylceTime, (int)VAR.VarIOLinkMasterCylceTime, (int)VAR.VarIOLinkSIOSupport,
        (int)VAR.VarIOLinkDataInput, (int)VAR.VarIOLinkDataOutput);

      return root;
    }

    #endregion
  }
}

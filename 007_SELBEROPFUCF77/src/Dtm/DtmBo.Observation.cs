using System;
using System.Collections.Generic;
using System.IO;
using CWGenericBase;
using CWBaseDefinitions;
using SELBERO.DTM.BusinessObject;

namespace SELBERO.PF.UCF77.Dtm
{
  /// <summary>
  /// Observation page and log settings (function 400): the trend files, the log settings that OK
  /// stores and Cancel drops, and logging on and off (the process data command writes the log
  /// file while VarLogActive is set).
  /// </summary>
  public partial class DtmBo
  {
    #region Fields

    /// <summary>
    /// The log settings as OK last stored them; Cancel sets the variables back to these.
    /// </summary>
    private readonly Dictionary<VAR, object> m_StoredLogSettings = new Dictionary<VAR, object>();

    #endregion

    #region Reactions

    partial void AddObservationReactions()
    {
      StoreLogSettings();
      // The log settings page shows the settings of the chosen log mode only.
      GetObject(DATASET.DATASET_RW, (int)VAR.VarLogMode).AddDelegate(OnLogModeChanged);
      ShowLogModeSettings(GetObject(DATASET.DATASET_RW, (int)VAR.VarLogMode).Int);
      // Only one of the start and stop buttons is shown: the one that changes the state.
      GetObject(DATASET.DATASET_RW, (int)VAR.VarLogActive).AddDelegate(OnLogActiveChanged);
      ShowLogButtons(false);

      AddReaction(VAR.ButtonLogSettings, (dataset, value) =>
      {
        string invokeid = "";
        DTMModule.ActiveX.OpenActiveXRequest(DtmConsts.CFUNCID_LOGSETTINGS, ref invokeid);
      });
      AddReaction(VAR.ButtonLogOK, (dataset, value) => StoreLogSettings());
      AddReaction(VAR.ButtonLogCancel, (dataset, value) => RestoreLogSettings());
      AddReaction(VAR.ButtonLogStart, (dataset, value) => StartLogging());
      AddReaction(VAR.ButtonLogStop, (dataset, value) => GetObject(DATASET.DATASET_RW, (int)VAR.VarLogActive).Value = 0);

      // The page wrote its trend records (newline list) to VarTrendData just before.
      AddReaction(VAR.ButtonTrendSave, (dataset, value) =>
        new ExportImportDeviceData(Tracer, this).ExportToFile(VAR.VarTrendData.ToString()));
      AddReaction(VAR.ButtonTrendOpen, (dataset, value) =>
      {
        // emptied first, so the page also shows a file it showed before
        FillBoValue(GetObject(DATASET.DATASET_RW, (int)VAR.VarTrendDataLoad), false, "");
        new ExportImportDeviceData(Tracer, this).ImportFromFile(VAR.VarTrendDataLoad.ToString(), VAR.VarTrendData.ToString(),
          GetLangString(VAR.MsgDataFileLoadErrorNoTrendInformation.ToString(), "The file holds no trend data. Load it anyway?"));
      });
    }

    #endregion

    #region Log settings

    private static readonly VAR[] CLOGSETTINGS = new VAR[] {
      VAR.VarLogFilename, VAR.VarLogMode, VAR.VarLogTimeInterval, VAR.VarLogBefore, VAR.VarLogAfter,
      VAR.VarLogToleranceMode, VAR.VarLogToleranceValue, VAR.VarLogToleranceUnit,
      VAR.VarLogLimitMode, VAR.VarLogLimitValue, VAR.VarLogLimitTrigger, VAR.VarLogOutput1, VAR.VarLogOutput2 };

    /// <summary>
    /// The log settings the user entered (written as entered, into the data set the process data
    /// command reads them from) become the stored ones.
    /// </summary>
    private void StoreLogSettings()
    {
      foreach (VAR var in CLOGSETTINGS)
        m_StoredLogSettings[var] = GetObject(DATASET.DATASET_RW, (int)var).Value;
    }

    private void OnLogModeChanged(CWGenericDataType changed)
    {
      ShowLogModeSettings(changed.Int);
    }

    /// <summary>
    /// The settings a log mode uses are valid (shown), the others not: the interval for the
    /// timer controlled mode, the edges of the outputs, the tolerance or the limit for the modes
    /// that log events, with the records before and after them.
    /// </summary>
    private void ShowLogModeSettings(int mode)
    {
      Dictionary<VAR, bool> valid = new Dictionary<VAR, bool>();
      valid[VAR.VarLogTimeInterval] = mode == (int)VAR.ValueTrendModeTimerControlled;
      valid[VAR.VarLogOutput1] = valid[VAR.VarLogOutput2] = mode == (int)VAR.ValueTrendModeSwitchOutputOutput1Changed;
      valid[VAR.VarLogToleranceMode] = valid[VAR.VarLogToleranceValue] = valid[VAR.VarLogToleranceUnit] =
        mode == (int)VAR.ValueTrendModePresentValueChanged;
      valid[VAR.VarLogLimitMode] = valid[VAR.VarLogLimitValue] = valid[VAR.VarLogLimitTrigger] =
        mode == (int)VAR.ValueTrendModePresentValueHasExceeded;
      valid[VAR.VarLogBefore] = valid[VAR.VarLogAfter] =
        valid[VAR.VarLogOutput1] || valid[VAR.VarLogToleranceMode] || valid[VAR.VarLogLimitMode];

      foreach (KeyValuePair<VAR, bool> pair in valid)
      {
        foreach (CWGenericDataType obj in GetObjects(pair.Key))
          obj.Validity = pair.Value;
        ShowObject(DATASET.DATASET_RW, (int)pair.Key);
      }
    }

    /// <summary>
    /// Sets the log settings back to the stored ones and shows them again.
    /// </summary>
    private void RestoreLogSettings()
    {
      foreach (VAR var in CLOGSETTINGS)
        FillBoValue(GetObject(DATASET.DATASET_RW, (int)var), false, m_StoredLogSettings[var]);
    }

    #endregion

    #region Logging

    /// <summary>
    /// Starts logging into the log file: a file that exists is appended to only when the user
    /// agrees; a file that cannot be written gives MsgLogStartError.
    /// </summary>
    private void StartLogging()
    {
      string filename = GetObject(DATASET.DATASET_RW, (int)VAR.VarLogFilename).String;

      if (File.Exists(filename) &&
        DTMModule.Dialog.FdtMessageBox(GetLangStringMsg(VAR.MsgLogFileExists.ToString(), filename),
          MSGBOXTYPE.CW_MSG_CONFIRM, MSGBOXBTNGROUP.CW_MSG_GROUP_YESNO, MSGBOXBTN.CW_MSG_NO) != MSGBOXBTN.CW_MSG_YES)
      {
        return;
      }

      try
      {
        using (new FileStream(filename, FileMode.Append, FileAccess.Write))
        {
        }
      }
      catch (Exception ex)
      {
        ErrorMessage(VAR.MsgLogStartError.ToString(), ex.Message);
        return;
      }

      GetObject(DATASET.DATASET_RW, (int)VAR.VarLogActive).Value = 1;
    }

    private void OnLogActiveChanged(CWGenericDataType changed)
    {
      ShowLogButtons(changed.Int != 0);
    }

    /// <summary>
    /// While logging runs the stop button is shown, else the start button.
    /// </summary>
    private void ShowLogButtons(bool active)
    {
      foreach (CWGenericDataType obj in GetObjects(VAR.ButtonLogStart))
        obj.Validity = !active;
      foreach (CWGenericDataType obj in GetObjects(VAR.ButtonLogStop))
        obj.Validity = active;
      ShowObject(DATASET.DATASET_RW, (int)VAR.ButtonLogStart);
      ShowObject(DATASET.DATASET_RW, (int)VAR.ButtonLogStop);
    }

    #endregion
  }
}

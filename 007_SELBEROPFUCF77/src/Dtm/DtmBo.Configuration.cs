using System;
using System.Threading;
using CWGenericBase;
using CWBaseDefinitions;
using SELBERO.DTM.Dtm;

namespace SELBERO.PF.UCF77.Dtm
{
  /// <summary>
  /// The configuration window (function 100): the Upload and Download buttons of the tree, and
  /// the process data the online view, the output pages and the trend show, read while online.
  /// </summary>
  public partial class DtmBo
  {
    #region Constants

    /// <summary>
    /// While online the process data are read every 100 ms, the shortest trend cycle, on the
    /// thread that went online (the window's), between its other work.
    /// </summary>
    private const int CPROCESSDATACYCLE = 100;

    #endregion

    #region Fields

    private System.Windows.Forms.Timer m_ProcessDataTimer = null;
    private ProcessDataCallback m_ProcessDataCallback = null;

    /// <summary>
    /// 1 while a process data read has not been answered; the next read waits for it.
    /// </summary>
    private int m_ProcessDataPending = 0;

    #endregion

    #region Reactions

    partial void AddConfigurationReactions()
    {
      // Apply, Discard and Close act in the window itself; their variables only take the click.
      foreach (VAR var in new VAR[] { VAR.ButtonApply, VAR.ButtonDiscard, VAR.ButtonClose })
        AddVariable((int)var, var.ToString(), DATATYPES.tt_INTEGER, 0);

      AddReaction(VAR.VarValidateVariable, (dataset, value) => ValidateGUIValues(dataset, Convert.ToString(value)));
      AddReaction(VAR.ButtonUpload, (dataset, value) => StartUpDownload(true));
      AddReaction(VAR.ButtonDownload, (dataset, value) => StartUpDownload(false));
    }

    /// <summary>
    /// A control has its value checked before it is written ("VALIDATE:name=value", further
    /// "|name=value" pairs may follow). The answer in VarLastValidationFailVariable is "name:+"
    /// when every value is valid, else the name of the refused variable, which Apply and Close
    /// of the window wait for.
    /// </summary>
    private void ValidateGUIValues(DATASET dataset, string request)
    {
      const string CVALIDATE = "VALIDATE:";
      string name = null;
      string result = null;

      if (request == null || !request.StartsWith(CVALIDATE, StringComparison.Ordinal))
        return;

      foreach (string pair in request.Substring(CVALIDATE.Length).Split('|'))
      {
        int separator = pair.IndexOf('=');
        if (separator < 0)
          continue;
        string varname = pair.Substring(0, separator);
        object value = pair.Substring(separator + 1);
        int id = GetIdByName(dataset, varname);

        if (name == null)
        {
          name = varname;
          result = name + ":+";
        }
        if (id == 0 || !PreValidateGUIValue(dataset, id, ref value))
        {
          // the control shows the stored value again instead of the refused one
          ShowObject(dataset, id);
          result = varname;
          break;
        }
      }

      // The window watches the answer in its own data set, read-only rows ask in the online one;
      // it is shown also when it equals the last one, as Apply waits for each answer.
      if (result != null)
      {
        SetValue(VAR.VarLastValidationFailVariable, result);
        foreach (CWGenericDataType obj in GetObjects(VAR.VarLastValidationFailVariable))
          ShowObject(obj.DataSet, (int)VAR.VarLastValidationFailVariable);
      }
    }

    /// <summary>
    /// Reads all parameters from the device (upload) or writes them to it (download), as the
    /// frame's upload and download do. When the transfer cannot start, the DTM's upload or
    /// download error message tells why; errors of the transfer itself are told at its end.
    /// </summary>
    private void StartUpDownload(bool upload)
    {
      DeviceDTM dtm = DTMModule as DeviceDTM;
      bool started = false;

      if (dtm != null)
        started = upload ? dtm.UploadRequest("") : dtm.DownloadRequest("");

      if (!started && DTMModule != null)
        DTMModule.Events.OnErrorMessage(GetLangStringMsg(upload ? "MsgUploadError" : "MsgDownloadError",
          COMMUNICATION_ERROR.NO_CONNECTION.ToString()));
    }

    #endregion

    #region Process data

    /// <summary>
    /// Passes a process data answer to the business object and lets the next read go.
    /// </summary>
    private class ProcessDataCallback : ITransactionCallback
    {
      private DtmBo m_Bo;

      public ProcessDataCallback(DtmBo bo)
      {
        m_Bo = bo;
      }

      public void OnTransactionResponse(BaseTransactionInfo TBaseInfo)
      {
        m_Bo.OnTransactionResponse(TBaseInfo);
        Interlocked.Exchange(ref m_Bo.m_ProcessDataPending, 0);
      }

      public void OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState)
      {
      }
    }

    /// <summary>
    /// Reads the process data periodically from the moment the DTM goes online until it goes
    /// offline.
    /// </summary>
    private void AddProcessDataPolling()
    {
      DTMModule.Delegates.DelegateStateChanged = (DelegateStateChanged)Delegate.Combine(DTMModule.Delegates.DelegateStateChanged,
        new DelegateStateChanged(OnStateChangedProcessData));
    }

    private void OnStateChangedProcessData(FDT_STATE oldState, FDT_STATE newState)
    {
      if (m_ProcessDataTimer != null)
      {
        m_ProcessDataTimer.Dispose();
        m_ProcessDataTimer = null;
      }
      if (newState == FDT_STATE.FDT_STATE_ONLINE)
      {
        m_ProcessDataPending = 0;
        m_ProcessDataCallback = new ProcessDataCallback(this);
        m_ProcessDataTimer = new System.Windows.Forms.Timer();
        m_ProcessDataTimer.Interval = CPROCESSDATACYCLE;
        m_ProcessDataTimer.Tick += ReadProcessData;
        m_ProcessDataTimer.Start();
      }
    }

    /// <summary>
    /// Reads the process data into the online data set, unless the last read is still open.
    /// </summary>
    private void ReadProcessData(object sender, EventArgs e)
    {
      if (m_ProcessData == null || DTMModule == null || DTMModule.CurrentState != FDT_STATE.FDT_STATE_ONLINE)
        return;
      if (Interlocked.CompareExchange(ref m_ProcessDataPending, 1, 0) != 0)
        return;

      BaseTransactionInfo info = m_ProcessData.GetReadTransaction(CommModule.CommunicationReference, TRANSACTION_TYPE.DIRECT);
      if (!CommModule.TransactionRequest(info, m_ProcessDataCallback))
        Interlocked.Exchange(ref m_ProcessDataPending, 0);
    }

    #endregion
  }
}

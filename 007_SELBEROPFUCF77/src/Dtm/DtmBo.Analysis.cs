using System;
using System.Threading;
using CWGenericBase;
using CWBaseDefinitions;
using SELBERO.DTM.BusinessObject;
using SELBERO.PROTOCOL.IOLINK.Cmds;

namespace SELBERO.PF.UCF77.Dtm
{
  /// <summary>
  /// Echo analysis page (ctrlDisplayAnalysis): echo sampling from the device (0xEE, 0xEF), echo
  /// files, and the ten suppression areas of index 0x62.
  /// </summary>
  public partial class DtmBo
  {
    #region Constants

    /// <summary>
    /// Time between two echo samples.
    /// </summary>
    private const int CECHOSAMPLETIME = 200;

    /// <summary>
    /// Samples taken in sample mode 1 (VarEchoSampleMode: 0 single, 1 this count, 2 continuous).
    /// </summary>
    private const int CECHOSAMPLECOUNT = 50;

    #endregion

    #region Fields

    private readonly object m_EchoSampleLock = new object();
    private Timer m_EchoSampleTimer = null;
    private SynchronizationContext m_EchoSampleContext = null;
    /// <summary>
    /// Samples still to be read; -1 while sampling continuously, 0 when sampling is off.
    /// </summary>
    private int m_EchoSamplesLeft = 0;
    /// <summary>
    /// A sample was requested and its echo array has not come back yet.
    /// </summary>
    private bool m_EchoSamplePending = false;

    #endregion

    #region Reactions

    partial void AddAnalysisReactions()
    {
      ShowEchoSampling(false);
      AddReaction(VAR.ButtonEchoSampleStart, (dataset, value) => StartEchoSampling());
      AddReaction(VAR.ButtonEchoSampleStop, (dataset, value) => StopEchoSampling());
      // The page has written VarEchoArray (all samples) and VarThresholdInfo before.
      AddReaction(VAR.ButtonEchoSaveFile, (dataset, value) =>
        new ExportImportDeviceData(Tracer, this).ExportToFile(VAR.VarEchoArray.ToString(), VAR.VarThresholdInfo.ToString()));
      // A file of another kind (no #RAW# VarEchoArray) is loaded only when the user agrees.
      AddReaction(VAR.ButtonEchoLoadFile, (dataset, value) =>
      {
        // emptied first, so the page also shows echoes equal to the ones it held before
        FillBoValue(GetObject(DATASET.DATASET_RW, (int)VAR.VarEchoArray), false, "");
        new ExportImportDeviceData(Tracer, this).ImportFromFile(VAR.VarEchoArray.ToString(), VAR.VarEchoArray.ToString(),
          GetLangString(VAR.MsgDataFileLoadErrorNoEchoInformation.ToString(), "The file holds no echo data. Load it anyway?"),
          VAR.VarThresholdInfo.ToString());
      });
      AddReaction(VAR.ButtonStartAutomaticEchoSuppression, (dataset, value) => SetAutomaticSuppressionAreas(dataset));
      AddReaction(VAR.ButtonClearAllSuppressionAreas, (dataset, value) =>
      {
        if (Confirm(VAR.MsgClearAllSuppressionAreas, "Clear all suppression areas?"))
        {
          for (int i = 0; i < CSUPPRESSIONAREAS; i++)
            SetSuppressionArea(dataset, i, 0, 0, 0);
          WriteSuppressionAreas(dataset);
        }
      });
      for (int i = 0; i < CSUPPRESSIONAREAS; i++)
      {
        int area = i;
        // The diagram clears the areas it merged into another with -1, without asking.
        AddReaction(VAR.ButtonClearSuppressionArea1 + i, (dataset, value) =>
        {
          if (Convert.ToInt32(value) == -1 || Confirm(VAR.MsgClearSuppressionArea, "Clear the suppression area?"))
          {
            SetSuppressionArea(dataset, area, 0, 0, 0);
            WriteSuppressionAreas(dataset);
          }
        });
      }
    }

    #endregion

    #region Echo sampling

    /// <summary>
    /// Takes the first sample at once and the others, by the sample mode, every CECHOSAMPLETIME
    /// ms until their count is reached or sampling is stopped. Only online.
    /// </summary>
    private void StartEchoSampling()
    {
      StopEchoSampling();
      if (DTMModule == null || DTMModule.CurrentState != FDT_STATE.FDT_STATE_ONLINE)
        return;

      lock (m_EchoSampleLock)
      {
        switch (GetObject(DATASET.CURRENTDS, (int)VAR.VarEchoSampleMode).Int)
        {
          case 0:
            m_EchoSamplesLeft = 1;
            break;
          case 1:
            m_EchoSamplesLeft = CECHOSAMPLECOUNT;
            break;
          default:
            m_EchoSamplesLeft = -1;
            break;
        }
        // The samples are read on the thread that started them (the page's), where the pages
        // take their values.
        m_EchoSampleContext = SynchronizationContext.Current;
        m_EchoSampleTimer = new Timer(EchoSampleTimer_Tick, null, CECHOSAMPLETIME, CECHOSAMPLETIME);
      }
      ShowEchoSampling(true);
      RequestEchoSample();
    }

    private void StopEchoSampling()
    {
      bool stopped = false;
      lock (m_EchoSampleLock)
      {
        m_EchoSamplesLeft = 0;
        m_EchoSamplePending = false;
        if (m_EchoSampleTimer != null)
        {
          m_EchoSampleTimer.Dispose();
          m_EchoSampleTimer = null;
          stopped = true;
        }
      }
      if (stopped)
        ShowEchoSampling(false);
    }

    /// <summary>
    /// Start and stop share their place on the page: a button whose variable is not valid is
    /// hidden, so only stop shows while sampling and only start otherwise.
    /// </summary>
    private void ShowEchoSampling(bool sampling)
    {
      foreach (CWGenericDataType obj in GetObjects(VAR.ButtonEchoSampleStart))
        obj.Validity = !sampling;
      foreach (CWGenericDataType obj in GetObjects(VAR.ButtonEchoSampleStop))
        obj.Validity = sampling;
      foreach (DATASET dataset in new DATASET[] { DATASET.CURRENTDS, DATASET.ONLINEDS })
      {
        ShowObject(dataset, (int)VAR.ButtonEchoSampleStart);
        ShowObject(dataset, (int)VAR.ButtonEchoSampleStop);
      }
    }

    private void EchoSampleTimer_Tick(object state)
    {
      SynchronizationContext context = m_EchoSampleContext;
      if (context != null)
        context.Post(delegate { RequestEchoSample(); }, null);
      else
        RequestEchoSample();
    }

    /// <summary>
    /// Reads the threshold info and then the echo array of the device, unless a sample is still
    /// on its way. When the device cannot be reached sampling stops.
    /// </summary>
    private void RequestEchoSample()
    {
      lock (m_EchoSampleLock)
      {
        if (m_EchoSamplesLeft == 0 || m_EchoSamplePending)
          return;
        m_EchoSamplePending = true;
      }

      EchoSampleCallback callback = new EchoSampleCallback(this);
      BaseTransactionInfo threshold = GetCmd((int)VAR.VarThresholdInfo).GetReadTransaction(CommModule.CommunicationReference);
      BaseTransactionInfo echoes = GetCmd((int)VAR.VarEchoArray).GetReadTransaction(CommModule.CommunicationReference);
      if (!CommModule.TransactionRequest(threshold, callback) || !CommModule.TransactionRequest(echoes, callback))
        StopEchoSampling();
    }

    /// <summary>
    /// A sample's echo array came back: the next may be read, and sampling ends after the last.
    /// </summary>
    private void OnEchoSampleResponse(BaseTransactionInfo info)
    {
      bool finished = false;
      lock (m_EchoSampleLock)
      {
        if (!m_EchoSamplePending)
          return;
        m_EchoSamplePending = false;
        if (info.CommError != COMMUNICATION_ERROR.NO_COMM_ERROR)
          finished = true;
        else if (m_EchoSamplesLeft > 0)
          finished = (--m_EchoSamplesLeft == 0);
      }
      if (finished)
        StopEchoSampling();
    }

    /// <summary>
    /// Passes the answers of the sample reads to the business object (the online data set) and
    /// tells it when the echo array has come.
    /// </summary>
    private class EchoSampleCallback : ITransactionCallback
    {
      private readonly DtmBo m_Bo;

      public EchoSampleCallback(DtmBo bo)
      {
        m_Bo = bo;
      }

      public void OnTransactionResponse(BaseTransactionInfo TBaseInfo)
      {
        m_Bo.OnTransactionResponse(TBaseInfo);
        if (IoLinkBaseCmd.GetHashKey(TBaseInfo, false) == IoLinkBaseCmd.GetHashKey(DtmConsts.CINDEX_ECHOARRAY, 0))
          m_Bo.OnEchoSampleResponse(TBaseInfo);
      }

      public void OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState)
      {
      }
    }

    #endregion

    #region Suppression areas

    /// <summary>
    /// The areas the page computed from the echoes (VarAutomaticEchoSuppressionAreas, one
    /// "start|amplitude|length" a line) replace the areas, the rest are cleared. Areas already
    /// set are replaced only when the user agrees.
    /// </summary>
    private void SetAutomaticSuppressionAreas(DATASET dataset)
    {
      string[] lines = GetObject(dataset, (int)VAR.VarAutomaticEchoSuppressionAreas).String.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
      bool areasset = false;

      for (int i = 0; i < CSUPPRESSIONAREAS; i++)
        areasset |= GetObject(dataset, (int)VAR.VarSuppressionLength1 + (i * 3)).Int != 0;

      if (lines.Length == 0 || (areasset && !Confirm(VAR.MsgOverrideSuppressionAreas, "Replace the suppression areas?")))
        return;

      for (int i = 0; i < CSUPPRESSIONAREAS; i++)
      {
        if (i < lines.Length)
        {
          SuppressionArea area = new SuppressionArea(i + 1, lines[i]);
          // An echo nearer than the distance offset gives an area starting before 0.
          int start = Math.Max(0, area.StartPoint);
          SetSuppressionArea(dataset, i, start, area.Amplitude, area.Length - (start - area.StartPoint));
        }
        else
          SetSuppressionArea(dataset, i, 0, 0, 0);
      }
      WriteSuppressionAreas(dataset);
    }

    /// <summary>
    /// Start point, amplitude and length of the area (zero based) in the data set.
    /// </summary>
    private void SetSuppressionArea(DATASET dataset, int area, int start, int amplitude, int length)
    {
      int id = (int)VAR.VarSuppressionStartPoint1 + (area * 3);
      GetObject(dataset, id).Value = start;
      GetObject(dataset, id + 1).Value = amplitude;
      GetObject(dataset, id + 2).Value = length;
    }

    /// <summary>
    /// Online the echo suppression (0x62) is written to the device at once; offline it goes with
    /// the next download.
    /// </summary>
    private void WriteSuppressionAreas(DATASET dataset)
    {
      IoLinkBaseCmd cmd = GetCmd((int)VAR.VarEchoSuppression) as IoLinkBaseCmd;
      if (cmd != null && DTMModule != null && DTMModule.CurrentState == FDT_STATE.FDT_STATE_ONLINE)
        CommModule.TransactionRequest(cmd.GetWriteTransaction(CommModule.CommunicationReference, dataset), this);
    }

    /// <summary>
    /// Asks the user the question of the message key; true for yes.
    /// </summary>
    private bool Confirm(VAR message, string defaulttext)
    {
      return DTMModule != null && DTMModule.Dialog.FdtMessageBox(GetLangString(message.ToString(), defaulttext),
        MSGBOXTYPE.CW_MSG_CONFIRM, MSGBOXBTNGROUP.CW_MSG_GROUP_YESNO, MSGBOXBTN.CW_MSG_NO) == MSGBOXBTN.CW_MSG_YES;
    }

    #endregion
  }
}

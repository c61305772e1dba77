using CWGenericBase;
using CWBaseDefinitions;
using CWIoLinkCommunication;

namespace SELBERO.PF.UCF77.Dtm
{
  /// <summary>
  /// The output pages (switch outputs 1 and 2, analog output 1): the teach-in buttons
  /// ("Determine") of the switch points and of the near and far limit, and the limits of the
  /// analog output that its output type makes valid. The device knows no teach command, so a
  /// teach takes the distance the sensor measures at that moment as the new value.
  /// </summary>
  public partial class DtmBo
  {
    #region Reactions

    partial void AddOutputReactions()
    {
      AddReaction(VAR.ButtonTeachSwitchPoint11, (dataset, value) => StartTeach(dataset, VAR.VarSwitchPoint11));
      AddReaction(VAR.ButtonTeachSwitchPoint21, (dataset, value) => StartTeach(dataset, VAR.VarSwitchPoint21));
      AddReaction(VAR.ButtonTeachSwitchPoint12, (dataset, value) => StartTeach(dataset, VAR.VarSwitchPoint12));
      AddReaction(VAR.ButtonTeachSwitchPoint22, (dataset, value) => StartTeach(dataset, VAR.VarSwitchPoint22));
      AddReaction(VAR.ButtonTeachNearLimit1, (dataset, value) => StartTeach(dataset, VAR.VarNearLimit1));
      AddReaction(VAR.ButtonTeachFarLimit1, (dataset, value) => StartTeach(dataset, VAR.VarFarLimit1));

      // Whatever sets the output type (the page, an upload, a project), it decides which limits
      // are valid.
      foreach (CWGenericDataType outputtype in GetObjects(VAR.VarOutputTypeAnalog1))
      {
        outputtype.AddDelegate(OnOutputTypeAnalogChanged);
        OnOutputTypeAnalogChanged(outputtype);
      }
    }

    /// <summary>
    /// Output type 0 is the current output, 1 the voltage output: only the lower and upper
    /// values of that type are valid (the page shows only valid variables).
    /// </summary>
    private void OnOutputTypeAnalogChanged(CWGenericDataType outputtype)
    {
      bool voltage = (outputtype.Int == 1);

      foreach (VAR var in new VAR[] { VAR.VarLowerOutputCurrent1, VAR.VarUpperOutputCurrent1, VAR.VarLowerOutputVoltage1, VAR.VarUpperOutputVoltage1 })
      {
        CWGenericDataType obj = GetObject(outputtype.DataSet, (int)var);
        obj.Validity = (var == VAR.VarLowerOutputVoltage1 || var == VAR.VarUpperOutputVoltage1) ? voltage : !voltage;
        ShowObject(outputtype.DataSet, (int)var);
      }
    }

    #endregion

    #region Teach-in

    /// <summary>
    /// Passes the process data read for a teach to the business object, then takes the distance
    /// read as the value of the taught variable.
    /// </summary>
    private class TeachCallback : ITransactionCallback
    {
      private DtmBo m_Bo;
      private DATASET m_DataSet;
      private VAR m_Var;

      public TeachCallback(DtmBo bo, DATASET dataset, VAR var)
      {
        m_Bo = bo;
        m_DataSet = dataset;
        m_Var = var;
      }

      public void OnTransactionResponse(BaseTransactionInfo TBaseInfo)
      {
        m_Bo.OnTransactionResponse(TBaseInfo);

        IOLinkReadProcessDataInfo info = TBaseInfo as IOLinkReadProcessDataInfo;
        if (info != null && info.CommError == COMMUNICATION_ERROR.NO_COMM_ERROR && info.IoLinkErrorCode == 0)
          m_Bo.Teach(m_DataSet, m_Var);
      }

      public void OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState)
      {
      }
    }

    /// <summary>
    /// Reads the process data at once, for the distance the sensor measures now. Offline there
    /// is no measurement, and nothing is taught.
    /// </summary>
    private bool StartTeach(DATASET dataset, VAR var)
    {
      bool rtrn = false;

      if (m_ProcessData != null && DTMModule != null && DTMModule.CurrentState == FDT_STATE.FDT_STATE_ONLINE)
      {
        BaseTransactionInfo info = m_ProcessData.GetReadTransaction(CommModule.CommunicationReference, TRANSACTION_TYPE.DIRECT);
        rtrn = CommModule.TransactionRequest(info, new TeachCallback(this, dataset, var));
      }
      return rtrn;
    }

    /// <summary>
    /// The measured distance (VarDistance; 0 when there is no echo) is taken as if typed on the
    /// page: outside the variable's range it is refused and the page shows the old value again,
    /// otherwise it is stored, shown and written to the device.
    /// </summary>
    private void Teach(DATASET dataset, VAR var)
    {
      object distance = GetObject(DATASET.ONLINEDS, (int)VAR.VarDistance).Int;

      if (PreValidateGUIValue(dataset, (int)var, ref distance))
        WriteGUIValue(dataset, (int)var, distance);
      else
        ShowObject(dataset, (int)var);
    }

    #endregion
  }
}

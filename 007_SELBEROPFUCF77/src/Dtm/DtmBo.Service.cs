using CWGenericBase;
using CWBaseDefinitions;
using CWIoLinkCommunication;
using SELBERO.PROTOCOL.IOLINK.Cmds;
using SELBERO.PF.UCF77.DeviceDescription;
using SELBERO.PF.UCF77.General;

namespace SELBERO.PF.UCF77.Dtm
{
  /// <summary>
  /// The service page: restore factory settings and the locator indication.
  /// </summary>
  public partial class DtmBo
  {
    #region Service

    /// <summary>
    /// Receives the answer of the system command: a refused command shows its failure message,
    /// an executed one has the parameters and the locator read back from the device.
    /// </summary>
    private class RestoreFactorySettingsCallback : ITransactionCallback
    {
      private readonly DtmBo m_Bo;

      public RestoreFactorySettingsCallback(DtmBo bo)
      {
        m_Bo = bo;
      }

      public void OnTransactionResponse(BaseTransactionInfo TBaseInfo)
      {
        m_Bo.OnTransactionResponse(TBaseInfo);

        IOLinkWriteTransactionInfo wt = TBaseInfo as IOLinkWriteTransactionInfo;
        if (TBaseInfo.CommError != COMMUNICATION_ERROR.NO_COMM_ERROR)
          m_Bo.ErrorMessage(GeneralConsts.CMSG_RESTOREFACTORYSETTINGSFAIL, TBaseInfo.CommError.ToString());
        else if (wt != null && wt.IoLinkErrorCode != 0)
          m_Bo.ErrorMessage(GeneralConsts.CMSG_RESTOREFACTORYSETTINGSFAIL,
            "ErrorCode: " + wt.IoLinkErrorCode.ToString() + " AdditionalCode: " + wt.IoLinkAdditionalCode.ToString());
        else
        {
          // the locator is no parameter, but the device switches it off too
          TransactionBlock block = m_Bo.GetUploadBlock(m_Bo.CommModule.CommunicationReference);
          block.Add(m_Bo.GetCmd((int)VAR.VarLocatorIndication).GetReadTransaction(m_Bo.CommModule.CommunicationReference));
          m_Bo.CommModule.TransactionRequest(block, m_Bo);
        }
      }

      public void OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState)
      {
      }
    }

    partial void AddServiceReactions()
    {
      AddReaction(VAR.ButtonRestoreFactorySettings, (dataset, value) => RestoreFactorySettings(dataset));
      // The locator is switched in the device at once (it is no parameter, so it is not written
      // by a download).
      AddReaction(VAR.VarLocatorIndication, (dataset, value) => DownloadValue((int)VAR.VarLocatorIndication, dataset));
    }

    /// <summary>
    /// Online the device is asked to restore its factory settings (system command), offline the
    /// DTM's parameters take their start values; both after the user confirmed it.
    /// </summary>
    private void RestoreFactorySettings(DATASET dataset)
    {
      bool online = DTMModule.CurrentState == FDT_STATE.FDT_STATE_ONLINE;
      string msg = (online ? VAR.MsgRestoreFactorySettings : VAR.MsgRestoreDTMFactorySettings).ToString();

      if (DTMModule.Dialog.FdtMessageBox(GetLangString(msg, msg), MSGBOXTYPE.CW_MSG_CONFIRM,
        MSGBOXBTNGROUP.MB_BTNGROUP_YESNO, MSGBOXBTN.MB_BTN_NO) != MSGBOXBTN.MB_BTN_YES)
        return;

      if (online)
      {
        IoLinkBaseCmd cmd = GetCmd((int)VAR.ButtonRestoreFactorySettings) as IoLinkBaseCmd;
        GetObject(dataset, (int)VAR.ButtonRestoreFactorySettings).Value = (int)DtmConsts.CCMD_RETOREFACTORYSETTINGS;
        if (!CommModule.TransactionRequest(cmd.GetWriteTransaction(CommModule.CommunicationReference, dataset, null),
          new RestoreFactorySettingsCallback(this)))
          ErrorMessage(GeneralConsts.CMSG_RESTOREFACTORYSETTINGSFAIL, "");
      }
      else
      {
        RestoreDtmFactorySettings();
      }
    }

    /// <summary>
    /// The parameters of the DTM's data set take the values a new DTM of this device type has.
    /// </summary>
    private void RestoreDtmFactorySettings()
    {
      DtmBo factory = new DtmBo(DataPath);
      UCF77DeviceDescriptor descr = DeviceDescriptor as UCF77DeviceDescriptor;

      if (descr != null)
        factory.SetDeviceValues(descr);

      foreach (string name in ParameterList)
      {
        int id = GetIdByName(DATASET.CURRENTDS, name);
        if (id != 0)
          FillBoValue(GetObject(DATASET.CURRENTDS, id), false, factory.GetObject(DATASET.CURRENTDS, id).Value);
      }
    }

    #endregion
  }
}

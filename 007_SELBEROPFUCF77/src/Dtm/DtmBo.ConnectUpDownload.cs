using System;
using SELBERO.DTM.Dtm;

namespace SELBERO.PF.UCF77.Dtm
{
  /// <summary>
  /// Connect Up-/Download (function 500): the choice of the dialog brings the DTM and the device
  /// into line.
  /// </summary>
  public partial class DtmBo
  {
    #region Connect Up-/Download

    /// <summary>
    /// The values of VarConnectUpdownload the dialog writes (Cancel writes "").
    /// </summary>
    private const string CCONNECT_DOWNLOAD = "DOWNLOAD";
    private const string CCONNECT_UPLOAD = "UPLOAD";

    partial void AddConnectUpDownloadReactions()
    {
      AddReaction(VAR.VarConnectUpdownload, (dataset, value) => ConnectUpDownload(Convert.ToString(value)));
    }

    /// <summary>
    /// Download writes the DTM's parameters to the device, Upload reads the device's into the
    /// DTM, as the frame's online upload and download do; anything else transfers nothing.
    /// </summary>
    private void ConnectUpDownload(string choice)
    {
      DeviceDTM dtm = DTMModule as DeviceDTM;

      if (dtm == null)
        return;
      if (choice == CCONNECT_DOWNLOAD)
        dtm.DownloadRequest("");
      else if (choice == CCONNECT_UPLOAD)
        dtm.UploadRequest("");
    }

    #endregion
  }
}

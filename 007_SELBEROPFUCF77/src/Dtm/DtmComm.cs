/*
 * Sets up IO-Link communication for the device. The constructor turns on direct connect.
 * GetCommunicationHelpers builds the XML converter and a connect validator that checks the vendor
 * and device id bytes of the current device descriptor.
 */
using SELBERO.PROTOCOL.IOLINK.Communication;
using SELBERO.PROTOCOL.IOLINK.DeviceDescription;
using SELBERO.DTM.Communication;
using CWGenericBase;
using CWIOLink = CWIoLinkCommunication;

namespace SELBERO.PF.UCF77.Dtm
{
  [System.Runtime.InteropServices.ComVisible(false)]
  public class DtmComm : IoLinkDeviceComm
  {
    public DtmComm() : base()
    {
      Configuration.DirectConnect = true;
    }

    #region Protocol Specific Rutines

    protected override void GetCommunicationHelpers(out CWBaseXMLConverter xmlconverter, out ConnectValidator connectvalidator)
    {
      // These casts throw if the business object or the descriptor is of another type.
      IoLinkDeviceDescriptor descr = (IoLinkDeviceDescriptor)((DtmBo)BOModule).DeviceDescriptor;

      CWIOLink.IOLinkXMLConverter converter = new CWIOLink.IOLinkXMLConverter(DTMModule.SystemTag);
      converter.OnConnectRequestFailed += new SELBERO.DTM.Communication.BaseXMLConverter.DelegateOnConnectRequestFailed(IOLinkXMLConverter_OnConnectRequestFailed);
      xmlconverter = converter;
      
      connectvalidator = new CWIOLink.IOLinkConnectValidator(DTMModule,
        descr.IoLinkVendorId1, descr.IoLinkVendorId2, descr.IoLinkDeviceId1, descr.IoLinkDeviceId2, descr.IoLinkDeviceId3);
    }
    
    /// <summary>
    /// A failed connect request shows the localized connect-failed message; the reason text is not
    /// passed on.
    /// </summary>
    private void IOLinkXMLConverter_OnConnectRequestFailed(string reason)
    {
      ((DtmBo)BOModule).ErrorMessage(VAR.MsgConnectFailed.ToString(), "");
    }
    #endregion

  }
}

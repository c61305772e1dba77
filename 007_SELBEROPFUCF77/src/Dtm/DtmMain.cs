/*
 * Acts as the COM-visible FDT entry point for the device, and passes the class id to CWBaseDTM for
 * COM registration and unregistration. The constructor enables export, installs DtmComm and DtmBo
 * as the communication and business modules, adds the SDK manager and label module, routes device
 * events to the frame and reads whether export is offered. The frame then calls the overridden
 * handlers to get parameter, function, device type and identification information, to invoke
 * functions, to get documentation and to set parameters. The explicit interface members at the end
 * only forward to the inherited public methods.
 */
using System.Collections.Generic;
using CWGenericBase;
using Jigfdt.Fdt100;
using System.Windows.Forms;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.General;
using System.Runtime.InteropServices;
using SELBERO.DTM.Printing;
using CWBaseDefinitions;
using SELBERO.PROTOCOL.IOLINK.Dtm;
using SELBERO.PROTOCOL.IOLINK.BusinessObject;
using SELBERO.PROTOCOL.IOLINK.DeviceDescription;
using SELBERO.PROTOCOL.IOLINK.Events;

namespace SELBERO.PF.UCF77.Dtm
{
  [ComVisible(true), Guid(DtmConsts.CCLASSID), ProgId(DtmConsts.CPROGID + ".DtmMain")]
  public class DtmMain : IoLinkDeviceDTM, IDtmInformation2, IDtm2, IDtmSingleInstanceDataAccess, IDtmSingleDeviceDataAccess
  {
    /// <summary>
    /// Frame container handed over in Environment2. It stays null until the frame calls
    /// Environment2 and is exposed through FdtContainer.
    /// </summary>
    private IFdtContainer m_FdtContainer = null;
    /// <summary>
    /// Read once in the constructor; CalculateFunctions offers the export function only when this
    /// is true.
    /// </summary>
    private bool m_ExportSupported = false;

    #region FDT Registration

    /// <summary>
    /// Called by COM registration; registers the DTM under CCLASSID.
    /// </summary>
    [ComRegisterFunction]
    public static void RegisterClass(string key)
    {
      CWBaseDTM.RegisterAll(key, DtmConsts.CCLASSID);
    }

    [ComUnregisterFunction]
    private static void UnregisterClass(string key)
    {
      // Counterpart of RegisterClass; removes the registration under CCLASSID.
      CWBaseDTM.UnregisterAll(key, DtmConsts.CCLASSID);
    }

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// The order matters: InitializeComponents creates CommModule and BOModule, which the later
    /// lines use for the event list variable and the cast to DtmComm. If initialization fails, only
    /// a message box is shown and the constructor goes on. The export flag is true only when the
    /// ExportSupported value under CREGBASE is exactly "YES". A missing value reads as the empty
    /// default, so export stays hidden.
    /// </summary>
    public DtmMain()
      : base()
    {
      Tracer.TraceIn();

      //enable export
      Configuration.ExportMode = EXPORT.ENABLE_EXPORT;

      //Add ComComponent
      //add businisslogic
      if (!this.InitializeComponents(new DtmComm(), new DtmBo(DtmDataPath)))
        MessageBox.Show("Environment could not be initialized!");
      //add sdk manager
      Components.AddComponent("SDKManager", new SELBERO.DTM.SDKManager.FENNORIXManager());
      //add label module
      SELBERO.DTM.Dtm.DTMStaticHelpers.LoadLabelModule(Components);
      //device events: subscribed after each connect, kept in the event list variable and told to the frame
      ((DtmComm)CommModule).SetEventListVariable(BOModule.GetObject(DATASET.DEVICE, (int)VAR.displayListDiagnosisList));
      ((DtmComm)CommModule).IoLinkEventListChanged += DtmComm_IoLinkEventListChanged;
      //is export supported
      m_ExportSupported = RegistryHelper.GetRegValue(Microsoft.Win32.Registry.CurrentUser,
        DtmConsts.CREGBASE, "", "ExportSupported", "").ToString() == "YES";

      Tracer.TraceOut();
    }

    #endregion

    #region Device events

    /// <summary>
    /// Each new event of the device goes to the frame as a message ("type, mode, instance, code").
    /// </summary>
    private void DtmComm_IoLinkEventListChanged(object sender, EventArgsIoLinkEventData e)
    {
      // Sends one frame message per event, in list order; nothing is sent for an empty list.
      foreach (CWIoLinkCommunication.IoLinkEventData eventdata in e.EventList)
        Events.OnErrorMessage(BOModule.GetLangStringMsg(VAR.displayListDiagnosisList.ToString(), eventdata.Serialize()));
    }

    #endregion

    #region Implementation of IDtm2
    
    /// <summary>
    /// Fills the parameter info from the constants, the localized device description label, the
    /// supported languages and VarTag as the tag. Always returns true.
    /// </summary>
    protected override bool CalculateParameters(ref ParameterInfo parameterinfo)
    {
      Tracer.TraceIn();

      List<int> languages = ((DtmBo)BOModule).DianavLoc.GetSupportedLanguages();

      parameterinfo.Initialize(DtmDeviceName, DtmConsts.CDEV_COMPANY,
        DTMACCESS.READ_ONLY, DtmConsts.CDEV_VERSION, DtmConsts.CDEV_DATE);

      //Set description item lookup
      parameterinfo.Description = BOModule.GetLangString(VAR.LabelDeviceDescription.ToString(), "");

      foreach (int id in languages)
        parameterinfo.AddLanguage((LANGUAGE_ID)id);

      // Same bus category as in DtmConsts.GetDTMInfo and in the identification XML.
      parameterinfo.AddBusCategory("2C4CD8B8-D509-4ECB-94A7-019F12569C8B", "IO-LINK", COMMTYPE.DIGITAL);

      //Set tag
      parameterinfo.Tag = BOModule.GetObject(DATASET.DEVICE, (int)VAR.VarTag).String;
      
      bool ret = true;

      Tracer.TraceOut();
      return ret;
    }


    /// <summary>
    /// Registers the menu. Configuration is the default action and needs a connection. Help, export
    /// and about are offered while connected. Log settings and connect up/download are also offered
    /// when not connected and while a dialog is open. The # strings are fallbacks passed to
    /// GetLangString. Export is listed only when m_ExportSupported is set. Always returns true.
    /// </summary>
    protected override bool CalculateFunctions(ref FunctionInfo FuncInfo)
    {
      Tracer.TraceIn();

      // Standard Functions, Hook to Device, when Connected
      FuncInfo.AddStandardFunction(APPLIDS.PARAM_SET, "", "", DtmConsts.CFUNCID_CONFIGURATION,
        STATUS.IMPLEMENTED | STATUS.CONNECTED, FEATURE.DEFAULT_ACTION,
        "", "", DATASET.DEVICE, DtmConsts.CGUI_PROGID_CONFIGURATION);

      // Help (without GUI)
      FuncInfo.AddUserFunction(BOModule.GetLangString(VAR.MenuHelp.ToString(), "#Help...#"), "", "",
        DtmConsts.CFUNCID_HELP, STATUS.IMPLEMENTED | STATUS.CONNECTED, FEATURE.NOGUI, "", "", DATASET.DEVICE);

      if (m_ExportSupported)
      {
        FuncInfo.AddUserFunction(BOModule.GetLangString(VAR.MenuExport.ToString(), "#Export#"), "", "", DtmConsts.CFUNCID_EXPORT,
        STATUS.IMPLEMENTED | STATUS.CONNECTED, FEATURE.NOGUI, "", "", DATASET.DEVICE);
      }

      // Standard Functions, Hook to System
      FuncInfo.AddUserFunction(BOModule.GetLangString(VAR.MenuAbout.ToString(), "#About#"),
        "", "", DtmConsts.CFUNCID_ABOUT, STATUS.IMPLEMENTED | STATUS.CONNECTED,
        FEATURE.CREATEGUI | FEATURE.NOGUI, "", "", DATASET.DEVICE, DtmConsts.CGUI_PROGID_ABOUT);

      FuncInfo.AddUserFunction(BOModule.GetLangString(VAR.MenuLogSettings.ToString(), "#Log Settings#"),
        "", "", DtmConsts.CFUNCID_LOGSETTINGS, STATUS.NOT_CONNECTED | STATUS.CONNECTED | STATUS.DIALOGOPENED,
        FEATURE.CREATEGUI | FEATURE.NOGUI, "", "", DATASET.DEVICE,  DtmConsts.CGUI_PROGID_LOGSETTINGS);
      FuncInfo.AddUserFunction(BOModule.GetLangString(VAR.MenuConnectUpDownload.ToString(), "#Connect Up-/Download#"),
        "", "", DtmConsts.CFUNCID_CONNECTUPDOWNLOAD, STATUS.NOT_CONNECTED | STATUS.CONNECTED | STATUS.DIALOGOPENED,
        FEATURE.CREATEGUI | FEATURE.NOGUI, "", "", DATASET.DEVICE, DtmConsts.CGUI_PROGID_CONNECTUPDOWNLOAD);
            
      bool ret = true;
      Tracer.TraceOut();
      return ret;
    }

    /// <summary>
    /// Only forwards to the base class, between the trace calls.
    /// </summary>
    protected override void Handle_LoadPersistentData(System.Collections.Hashtable xmlres)
    {
      Tracer.TraceIn();

      base.Handle_LoadPersistentData(xmlres);

      Tracer.TraceOut();
    }

    #endregion

    #region License Check

    protected override bool CheckLicense(string DtmDeviceName)
    {
      return true;
    }

    protected override void UncheckLicense()
    {
    }

    #endregion

    #region Implementation of IDtm2, Abstract Methods of FDTBaseLib and CWBaseDTM

    /// <summary>
    /// Functions are recalculated before each request so the base class sends the current list. If
    /// recalculation fails, the base is skipped and false is returned.
    /// </summary>
    protected override bool HandleIDtm_GetFunctions(string operationState, ref string FktInfo)
    {
      bool bRet = false;
      Tracer.TraceIn();

      // Prepare data
      bRet = RecalculateFunctions(false);

      // Call base to send only functions defined in Configuration
      if (bRet == true)
        bRet = base.HandleIDtm_GetFunctions(operationState, ref FktInfo);

      Tracer.TraceOut();
      return bRet;
    }

    #endregion
    
    /// <summary>
    /// Only help and export are completed here. Both run synchronously and report their result to
    /// the frame under the same invokeId. Any other id returns false without a finished
    /// notification from this method.
    /// </summary>
    protected override bool HandleIDtm_InvokeFunctionRequest(string invokeId, long functionId, string functionCall)
    {
      bool rtrn = false;
      Tracer.TraceIn();

      bool directresult = false;
      switch (functionId)
      {
        // ShowHelp's result is both returned and reported to the frame.
        case DtmConsts.CFUNCID_HELP:
          rtrn = ((DtmBo)BOModule).ShowHelp();
          directresult = true;
          break;
        case DtmConsts.CFUNCID_EXPORT:
          // Asks the user for the file (no raw variable, no extra arguments); cancelling gives false.
          rtrn = new ExportImportDeviceData(Tracer, BOModule).ExportToFile("", new string[0]);
          directresult = true;
          break;
      }

      if (directresult)
        this.Events.OnInvokedFunctionFinished(invokeId, rtrn);

      Tracer.TraceOut();
      return rtrn;
    }

    /// <summary>
    /// The base handler runs first, then the container is kept for FdtContainer.
    /// </summary>
    protected override void HandleIDtm2_Environment2(string systemTag, IFdtContainer container, string frameinfo)
    {
      base.HandleIDtm2_Environment2(systemTag, container, frameinfo);
      m_FdtContainer = container;
    }

    #region IDtmInformation

    /// <summary>
    /// Adds one device type per name in the descriptor list, each built by DtmConsts.GetDTMInfo. A
    /// null name list leaves only what Initialize set.
    /// </summary>
    protected override void HandleIDtmInformation_GetInformation(ref InformationInfo DtmInfo)
    {
      Tracer.TraceIn();

      string[] devicenames = null;

      DtmInfo.Initialize(DtmConsts.CDEV_MODULE, DtmConsts.CDEV_COMPANY, DTMACCESS.READ_ONLY,
        DtmConsts.CDEV_VERSION, DtmConsts.CDEV_DATE);

      devicenames = ((DtmBo)BOModule).DeviceDescriptorList.GetDeviceNameList();
      if (devicenames != null)
      {
        for (int i = 0; i < devicenames.Length; i++)
        {
          // The descriptor is looked up by name again for each entry, and the data path is passed
          // along.
          DtmInfo.AddDeviceType(DtmConsts.GetDTMInfo((DtmBo)BOModule, devicenames[i],
             ((DtmBo)BOModule).DeviceDescriptorList.GetDescriptionByName(devicenames[i]), DtmDataPath));
        }
      }
      
      Tracer.TraceOut();
    }

    #endregion

    #region IDtmDocumentation

    /// <summary>
    /// Only the configuration function has a print menu header. Any other id, a missing menu or
    /// empty print XML returns false.
    /// </summary>
    protected override bool HandleIDtmDocumentation_GetDocumentation(string strXMLFDTFunctionCall, int functionId,
        ref string strXMLFDTDocumentation)
    {
      bool rtrn = false;
      Tracer.TraceIn();

      string header = "";
      switch (functionId)
      {
        case DtmConsts.CFUNCID_CONFIGURATION:
          header = VAR.MenuParameter.ToString();
          break;
      }

      if (header != "")
      {
        PrintRootMenu doc = ((DtmBo)BOModule).GetPrintMenu(header);
        
        if (doc != null)
        {
          strXMLFDTDocumentation = doc.GetPrintXml(this);

          rtrn = strXMLFDTDocumentation != "";
        }
      }

      Tracer.TraceOut();
      return rtrn;
    }

    #endregion

    #region IDtmParameter

    protected override bool HandleIDtmParameter_SetParameters(string parameterPath, string FdtXmlDocument)
    {
      Tracer.TraceIn();

      XmlSeeker parser = new XmlSeeker(FdtXmlDocument);
      System.Xml.XmlNode node = null;

      // If the incoming document carries a tag attribute, it is copied into VarTag before the
      // base class handles the rest.
      node = parser.SelectSingleNode("//x:FDT/x:DtmDevice/@fdt:tag");
      if (node != null)
      {
        ((DtmBo)BOModule).GetObject(DATASET.DEVICE, (int)VAR.VarTag).Value = node.InnerText;
      }

      // The return value comes from the base result; the tag copy above happens whatever the base
      // returns.
      bool ret = base.HandleIDtmParameter_SetParameters(parameterPath, FdtXmlDocument);

      Tracer.TraceOut();
      return ret;
    }

    #endregion

    #region IDtmInformation2
    /// <summary>
    /// Answers with an identification XML document. A DeviceIdentification element is added only
    /// when the request's version information name matches an IO-Link description. Its manufacturer
    /// and type ids are built as in DtmConsts.GetDTMInfo, and the revision, function, hardware,
    /// software and product fields accept any value through the .* pattern. The closing tags are
    /// always appended, so an unknown name gives an empty DeviceIdentifications element.
    /// </summary>
    protected override string HandleIDtmInformation2_GetDeviceIdentificationInformation(string request, string protocolId)
    {
      // see Spec. document OM1012151 Version 0.3 (part 10c5) 'FDT Communication Profile IO-Link Identification Schema
      string strRetVal = "<?xml version=\"1.0\" ?>\n" +
                        "<FDT xmlns=\"x-schema:FDTIOLinkDeviceTypeIdentSchema.xml\" xmlns:iolinkident=\"x-schema:FDTIOLinkIdentSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\">\n" +
                        " <DeviceIdentifications fdt:busCategory=\"2C4CD8B8-D509-4ECB-94A7-019F12569C8B\" >\n";

      // Find the Fktioncall for FDTGlobalDeviceIdentificationSchema via xpath
      XmlSeeker parser = new XmlSeeker(request);
      System.Xml.XmlNode node = null;
      // The requested device type name is read from the VersionInformation name attribute; a
      // request without it gets the empty list.
      node = parser.SelectSingleNode("//x:FDT/fdt:DtmDeviceType/fdt:VersionInformation/@name");
      if (node != null)
      {
        IoLinkDeviceDescriptor devdesc = ((DtmBo)BOModule).DeviceDescriptorList.GetDescriptionByName(node.Value) as IoLinkDeviceDescriptor;
        if (devdesc != null)
        {
          strRetVal =
            strRetVal +
            "   <DeviceIdentification iolinkident:idDTMSupportLevel=\"specificSupport\" >\n" +
            "     <IdManufacturer fdt:manufacturerId=\"" + ToolFunctions.MakeWord(devdesc.IoLinkVendorId1, devdesc.IoLinkVendorId2).ToString() + "\" />\n" +
            "     <IdTypeID fdt:deviceTypeId=\"" + ToolFunctions.MakeDWord(ToolFunctions.MakeWord(DtmConsts.CDEV_VENDORID1, devdesc.IoLinkDeviceId1),
               ToolFunctions.MakeWord(devdesc.IoLinkDeviceId2, devdesc.IoLinkDeviceId3)).ToString() + "\"/>\n" +
            "     <IdBusProtocolVersion iolinkident:iolinkRevision=\"\">\n" +
            "        <iolinkident:RegExpr match=\".*\"/>\n" +
            "     </IdBusProtocolVersion>\n" +
            "     <FunctionId iolinkident:functionId=\"\">\n" +
            "        <iolinkident:RegExpr match=\".*\"/>\n" +
            "     </FunctionId>\n" +
            "     <IdHardwareRevision iolinkident:hardwareRevision=\"\">\n" +
            "        <iolinkident:RegExpr match=\".*\"/>\n" +
            "     </IdHardwareRevision>\n" +
            "     <IdSoftwareRevision iolinkident:firmwareRevision=\"\">\n" +
            "        <iolinkident:RegExpr match=\".*\"/>\n" +
            "     </IdSoftwareRevision>\n" +
            "     <ProductId iolinkident:productId=\"\">\n" +
            "        <iolinkident:RegExpr match=\".*\"/>\n" +
            "     </ProductId>\n" +
            "   </DeviceIdentification>\n";
        }
      }

      strRetVal = strRetVal + "  </DeviceIdentifications>\n</FDT>";

      return strRetVal;
    }
    #endregion

    #region IDtmInformation2 Members

    /// <summary>
    /// The container stored by HandleIDtm2_Environment2, or null before the frame has called it.
    /// </summary>
    public IFdtContainer FdtContainer
    {
      get { return m_FdtContainer; }
    }

    #endregion

    #region Redisposed communication

    /// <summary>
    /// These explicit interface members forward to the inherited public methods of the same name. A
    /// call through this resolves to the class member, not back to the explicit implementation, so
    /// there is no recursion.
    /// </summary>
    string IDtmInformation2.GetDeviceIdentificationInformation(string request, string protocolId)
    {
      return this.GetDeviceIdentificationInformation(request, protocolId);
    }

    bool IDtm2.Environment2(string systemTag, IFdtContainer container, string frameInfo)
    {
      return this.Environment2(systemTag, container, frameInfo);
    }

    bool IDtm2.SetSystemGuiLabel(string systemGuiLabel)
    {
      return this.SetSystemGuiLabel(systemGuiLabel);
    }

    string IDtmSingleInstanceDataAccess.GetItemList()
    {
      return this.GetItemList();
    }

    string IDtmSingleInstanceDataAccess.Read(string itemSelectionList)
    {
      return this.Read(itemSelectionList);
    }

    string IDtmSingleInstanceDataAccess.Write(string itemList)
    {
      return this.Write(itemList);
    }

    bool IDtmSingleDeviceDataAccess.CancelRequest(string invokeId)
    {
      return this.CancelRequest(invokeId);
    }

    void IDtmSingleDeviceDataAccess.ItemListRequest(string invokeId)
    {
      this.ItemListRequest(invokeId);
    }

    void IDtmSingleDeviceDataAccess.WriteRequest(string invokeId, string itemList)
    {
      this.WriteRequest(invokeId, itemList);
    }

    #endregion
  }
}

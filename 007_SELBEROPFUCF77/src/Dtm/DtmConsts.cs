/*
 * Holds the fixed identity of the device and its DTM, the IO-Link index addresses, the COM class
 * id and ProgIDs, the FDT function ids and the registry base path. GetDTMInfo builds the device
 * type information for each device description and is called from DtmMain once per device name.
 * The function ids are registered in DtmMain.CalculateFunctions, handled in its invoke and
 * documentation handlers, and paired with the ProgIDs of their GUI controls.
 */
using System;
using System.Collections.Generic;
using SELBERO.DTM.DeviceDescription;
using CWGenericBase;
using CWBaseDefinitions;
using SELBERO.PROTOCOL.IOLINK.DeviceDescription;
using SELBERO.PF.UCF77.DeviceDescription;
using SELBERO.DTM.General;
using System.Reflection;

namespace SELBERO.PF.UCF77.Dtm
{
  [System.Runtime.InteropServices.ComVisible(false)]
  class DtmConsts
  {
    #region DEVICE DESCRIPTION

    public const string CDEVDTM_VERSION = "1.2.0";
    public const string CDEV_VERSION = "1.2.0.6";
    public const string CDEV_COMPANY = "Northwind Sensors";
    public static readonly DateTime CDEV_DATE = new DateTime(2025, 1, 27);
    /// <summary>
    /// Default vendor and device id bytes. CDEV_VENDORID1 also fills the first byte of the device
    /// type id built in GetDTMInfo and in DtmMain's identification XML.
    /// </summary>
    public const byte CDEV_VENDORID1 = 0x00;
    public const byte CDEV_VENDORID2 = 0x01;
    public const byte CDEV_DEVICEID1 = 0x10;
    public const byte CDEV_DEVICEID2 = 0x07;
    public const byte CDEV_DEVICEID3 = 0x05;

    #endregion

    #region IO-LINK ADRESSES

    public const UInt16 CINDEX_STANDARD = 0x0000;
    public const UInt16 CINDEX_SYSTEMCOMMAND = 0x0002;
    public const byte CCMD_RETOREFACTORYSETTINGS = 0x82;

    public const UInt16 CINDEX_VENDOR = 0x0010;
    public const UInt16 CINDEX_PRODUCTNAME = 0x0012;
    public const UInt16 CINDEX_PRODUCTID = 0x0013;
    public const UInt16 CINDEX_PRODUCTTEXT = 0x0014;
    public const UInt16 CINDEX_SERIALNUMBER = 0x0015;
    public const UInt16 CINDEX_HARDWAREVERSION = 0x0016;
    public const UInt16 CINDEX_FIRMWAREVERSION = 0x0017;
    public const UInt16 CINDEX_APPLICATIONSPECIFICTAG = 0x0018;

    public const UInt16 CINDEX_SWITCHPARAMETER1 = 0x003C;
    public const UInt16 CINDEX_SWITCHCONFIGURATION1 = 0x003D;
    public const UInt16 CINDEX_SWITCHPARAMETER2 = 0x003E;
    public const UInt16 CINDEX_SWITCHCONFIGURATION2 = 0x003F;
    public const UInt16 CINDEX_SWITCHCONFIGURATIONEXTENDED1 = 0x0040;
    public const UInt16 CINDEX_SWITCHCONFIGURATIONEXTENDED2 = 0x0041;
    public const UInt16 CINDEX_ANALOGSETPOINTS = 0x0042;

    public const UInt16 CINDEX_EVALUATIONCONFIGURATION = 0x0061;
    public const UInt16 CINDEX_ECHOSUPPRESSION = 0x0062;
    public const UInt16 CINDEX_ECHOMODE = 0x0063;
    public const UInt16 CINDEX_TEMPERATURE = 0x0064;
    public const UInt16 CINDEX_SYCHRONISATIONMODE = 0x0065;

    public const UInt16 CINDEX_OUTPUTTYPE1 = 0x0070;
    public const UInt16 CINDEX_OUTPUTTYPE2 = 0x0071;
    public const UInt16 CINDEX_ANALOGOUTPUT = 0x0072;

    public const UInt16 CINDEX_LOCKING = 0x0075;

    public const UInt16 CINDEX_EVENTS = 0x0078;

    public const UInt16 CINDEX_LOCATORINDICATION = 0x007F;

    public const UInt16 CINDEX_USERTAG = 0x00C0;

    public const UInt16 CINDEX_OPERATIONHOURS = 0x00E0;

    public const UInt16 CINDEX_BUTTONSTATE = 0x00EC;

    public const UInt16 CINDEX_ECHOARRAY = 0x00EE;
    public const UInt16 CINDEX_THRESHOLDINFO = 0x00EF;

    #endregion

    #region FDT Guids

    /// <summary>
    /// COM class id and ProgID of DtmMain. CPROGID also prefixes its ProgID and the registry key.
    /// </summary>
    public const string CCLASSID = "16CA0823-D60E-40CC-B396-5F02D79E8555";
    public const string CPROGID = "PFUCF77Dtm";

    /// <summary>
    /// Builds one device type entry. For an IO-Link description, the manufacturer id is the word of
    /// its two vendor id bytes, and the device type id is the double word of CDEV_VENDORID1 and its
    /// three device id bytes. Any other description, or null, gets the company constant and empty
    /// ids. The vendor name falls back to CDEV_COMPANY when it is empty.
    /// </summary>
    internal static DeviceTypeInfo GetDTMInfo(DtmBo bo, string devname, 
      DeviceDescriptor devdesc, string datapath)
    {
      List<int> languages = bo.DianavLoc.GetSupportedLanguages();
      DeviceTypeInfo info;

      IoLinkDeviceDescriptor iolinkdevdesc = devdesc as IoLinkDeviceDescriptor;
      if (iolinkdevdesc != null)
      {
        string vendor = iolinkdevdesc.Vendor;
        if (string.IsNullOrEmpty(vendor))
          vendor = DtmConsts.CDEV_COMPANY;

        info = new DeviceTypeInfo(devname,
           vendor,
           ToolFunctions.MakeWord(iolinkdevdesc.IoLinkVendorId1, iolinkdevdesc.IoLinkVendorId2).ToString(),
           ToolFunctions.MakeDWord(ToolFunctions.MakeWord(DtmConsts.CDEV_VENDORID1, iolinkdevdesc.IoLinkDeviceId1),
             ToolFunctions.MakeWord(iolinkdevdesc.IoLinkDeviceId2, iolinkdevdesc.IoLinkDeviceId3)).ToString(),
           "",
           DTMACCESS.READ_ONLY,
           DtmConsts.CDEVDTM_VERSION,
           DtmConsts.CDEV_DATE);
      }
      else
      {
        info = new DeviceTypeInfo(devname, DtmConsts.CDEV_COMPANY, "", "", "", DTMACCESS.READ_ONLY, DtmConsts.CDEVDTM_VERSION, DtmConsts.CDEV_DATE);
      }
      // DtmMain uses the same bus category GUID and name for its parameters and its device
      // identification.
      info.AddBusCategory("2C4CD8B8-D509-4ECB-94A7-019F12569C8B", "IO-LINK", COMMTYPE.DIGITAL);

      foreach (int id in languages)
        info.AddLanguage(id.ToString());

      // An icon is set only for a non-null description whose icon is not the empty string.
      if (devdesc != null && devdesc.DeviceIcon != "")
        info.SetIcon(devdesc.DeviceIcon);

      UCF77DeviceDescriptor ucf77devdesc = devdesc as UCF77DeviceDescriptor;
      if (ucf77devdesc != null && !string.IsNullOrEmpty(ucf77devdesc.Description))
      {
        // The description text is written into a non-public field of DeviceTypeInfo by reflection.
        // If no such field exists, the info is returned without it.
        FieldInfo f = typeof(DeviceTypeInfo).GetField("_strGSDInfo", BindingFlags.NonPublic | BindingFlags.Instance);
        if (f != null)
          f.SetValue(info, ucf77devdesc.Description);
      }
      return info;
    }
    
    /// <summary>
    /// Function id for the configuration GUI. It is the default action in CalculateFunctions and
    /// the only id for which documentation is produced.
    /// </summary>
    public const int CFUNCID_CONFIGURATION = 100;
    public const string CGUI_PROGID_CONFIGURATION = "PFUCF77Dtm.ConfigurationControl";
    public const string CGUI_CLASSID_CONFIGURATION = "04E014AF-D406-496E-B6CA-C6B224129AB6";

    /// <summary>
    /// Help and export have no control ProgID because they run without a GUI and are completed
    /// directly in HandleIDtm_InvokeFunctionRequest.
    /// </summary>
    public const int CFUNCID_HELP = 190;

    public const int CFUNCID_EXPORT = 200;

    public const int CFUNCID_ABOUT = 300;
    public const string CGUI_PROGID_ABOUT = "PFUCF77Dtm.AboutControl";
    public const string CGUI_CLASSID_ABOUT = "D12467DD-52AF-4742-A80B-970980A43D03";

    public const int CFUNCID_LOGSETTINGS = 400;
    public const string CGUI_PROGID_LOGSETTINGS = "PFUCF77Dtm.LogSettingsControl";
    public const string CGUI_CLASSID_LOGSETTINGS = "9F57D5B4-D680-47CB-B31D-3A13414C718D";

    public const int CFUNCID_CONNECTUPDOWNLOAD = 500;
    public const string CGUI_PROGID_CONNECTUPDOWNLOAD = "PFUCF77Dtm.ConnectUpDownControl";
    public const string CGUI_CLASSID_CONNECTUPDOWNLOAD = "F5C18AB3-5090-4294-8E14-9EFAEE9BBD52";

    #endregion

    #region LOG

    /// <summary>
    /// Module name passed to InformationInfo.Initialize in DtmMain.
    /// </summary>
    public const string CDEV_MODULE = "OQT";

    #endregion

    #region REGISTRY

    /// <summary>
    /// Registry key under the current user, from which DtmMain reads the ExportSupported value.
    /// </summary>
    public const string CREGBASE = @"SOFTWARE\NORTHWIND SENSORS\DTMS\" + DtmConsts.CPROGID;

    #endregion

    #region COLOR

    public static readonly System.Drawing.Color CCOLOR_DEFBACKCOLOR = System.Drawing.Color.FromArgb(255, 255, 255);
    public static readonly System.Drawing.Color CCOLOR_PFCOLOR = System.Drawing.Color.FromArgb(0x46, 0xA7, 0x96);

    #endregion

    #region

    public static readonly string CVALIDDECCHARS = "01234567890.,";
    public static readonly string CVALIDINTCHARS = "01234567890";
    #endregion
  }
}

/*
 * Plain value-type records for SDK modules: interface, name, ProgID, init string and started flag.
 * The GUI variant adds invoke id, function id, online, printable, requires-online and label
 * fields.
 */
using System;
using SDKTYPELIBLib;

namespace SELBERO.DTM.SDKManager{
	internal struct SDKGUIModuleDataType {
		public ISDKModule Module;
		public String nameModule;
		public String strProgID;
		public String strInitString;
		public String strInvokeID;
		public Int32 functionId;
		public Boolean bStarted;
		public Boolean bIsOnline;
		public Boolean bIsPrintable;
		public Boolean bRequiresOnline;
		public String strLabel;
	};

	internal struct SDKModuleDataType {
		public ISDKModule Module;
		public String nameModule;
		public String strProgID;
		public String strInitString;
		public Boolean bStarted;
	};
}

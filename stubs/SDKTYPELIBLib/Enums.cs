// Stand-in for the SDK type library (COM type library SDKTYPELIBLib): its enums.
// Only the members the parts use; names that mean the same share one value.
namespace SDKTYPELIBLib
{
	/// <summary>
	/// How an SDK module accesses a variable. MANUALADJUST works on the device data set,
	/// LOCALADJUST on the offline configuration set; a write access (SDK_AT_WRITE) is a
	/// configuration access and has the value of LOCALADJUST.
	/// </summary>
	public enum enumSDKAccessType
	{
		MANUALADJUST = 1,
		LOCALADJUST = 2,
		SDK_AT_WRITE = 2,

		// 0: no access type of its own, the container's is used
		ACCESS_DEFAULT = 0,
		SDK_UNDEFINED = 0,
		SDKAccessUndefined = 0,
		ACCESS_SDK = 0,
		CAR_NONE = 0,
		enumSDKAcc_NotDefined = 0,
		AccessSentinel = 0,

		// the data set the user works on (MANUALADJUST)
		ACCESS_TUNING = 1,
		SDK_CONFIGURATION = 1,
		SDKAccessRead = 1,
		ACCESS_VALUE = 1,
		CAR = 1,
		enumSDKAcc_System = 1,
		AccessDirect = 1,
		enumSDKRead = 1,
		enumSDKOffline = 1,
		SDKAccessTypeReadOnly = 1,

		// the values read from the device (online data set)
		enumSDKOnline = 3,

		// names of the UCF77 screens: user values and writes ...
		ACCESSTYPE_WRITE = 1,
		SDK_ACCESS_WRITE = 1,
		satWrite = 1,
		Value = 1,
		SDKAccessTypeValue = 1,
		ReadAndWrite = 1,
		// ... and the values read from the device
		ACCESSTYPE_READONLY = 3,
		Read = 3,
		ReadOnlyAccess = 3,
		SDK_READ = 3,
		enSDKAccessRead = 3,
		SDK_ACCESS_OBSERVER = 3,
		SDKACC_OBSERVER = 3,
		standardDiagnosticsViewTop = 3,
		standardDiagnosticsViewBottom = 3,
	}

	public enum enumSDKQueryDisconnectResult
	{
		SDK_QD_OK = 0,
		SDK_QD_OK_DLGISMODAL = 1,
		SDK_QD_DENY = 2,
	}

	public enum enumSDKConnectionState
	{
		SDK_CS_OFFLINE = 0,
		SDK_CS_ONLINE = 1,
		enumSDKOnline = 1,
		SDK_CS_COMERROR = 2,
		CONNECTIONSTATE_OFF = 0,
		Disconnected = 0,
		STATE_ONLINE = 1,
	}

	public enum enumSDKMessageBoxTypes
	{
		SDK_MBTYPE_MESSAGE = 0,
		SDK_MBTYPE_INFORMATION = 1,
		SDK_MBTYPE_WARNING = 2,
		SDK_MBTYPE_ERROR = 3,
	}

	public enum enumSDKMessageBoxButtonGroup
	{
		SDK_MBBG_OK = 0,
		SDK_MBBG_OKCANCEL = 1,
		SDK_MBBG_ABORTRETRYIGNORE = 2,
		SDK_MBBG_YESNOCANCEL = 3,
		SDK_MBBG_YESNO = 4,
		SDK_MBBG_RETRYCANCEL = 5,
	}

	public enum enumSDKMessageBoxButton
	{
		SDK_MBB_NONE = 0,
		SDK_MBB_OK = 1,
		SDK_MBB_CANCEL = 2,
		SDK_MBB_ABORT = 3,
		SDK_MBB_RETRY = 4,
		SDK_MBB_IGNORE = 5,
		SDK_MBB_YES = 6,
		SDK_MBB_NO = 7,
	}

	/// <summary>
	/// Attribute observers an SDK module can ask for. Used as hashtable keys through (int).
	/// </summary>
	public enum enumSDKStdAttributeObserver
	{
		SDK_ATTROBS_VALUE = 0,
		SDK_ATTROBS_UNIT = 1,
		SDK_ATTROBS_ICON = 2,
		SDK_ATTROBS_STATUS = 3,
		SDK_ATTROBS_VALIDITY = 4,
		SDK_ATTROBS_HANDLING = 5,
		SDK_ATTROBS_RANGES = 6,
		SDK_ATTROBS_VALIDENUMITEMS = 7,
		SDK_ATTROBS_AVAILABLE = 8,
		SDK_ATTROBS_ICONINDEX = 9,
		SDK_ATTROBS_Custom01 = 10,

		STD_VALUE = 0,
		SDKAO_VALUE = 0,
		SDKStdAttObs_Value = 0,
		STDATTR_VALUE = 0,
		OBSERVER_VALUE = 0,
		enumSDKStdObs_VALUE = 0,
		enumSDKValue = 0,
		AttrValue = 0,

		SDKAO_UNITTEXT = 1,
		SDKStdAttObs_SuppUnit = 1,
		STDATTR_UNIT_STRING = 1,

		SDKAO_LANGEN = 3,
		SDKStdAttObs_ValidityStatus = 3,
		STDATTR_OBSERVERSTATUS = 3,
		OBSERVER_STATUS = 3,
		enumSDKStdObs_STATUS = 3,

		STD_VALIDITY = 4,
		SDKAO_VALIDITY = 4,
		SDKStdAttObs_Validity = 4,
		STDATTR_VALIDITY = 4,
		OBSERVER_VALIDITY = 4,
		enumSDKStdObs_VALIDITY = 4,
		enumSDKValidity = 4,
		enumSDKStdAttrValidity = 4,

		STD_WRITEACCESS = 5,
		SDKAO_HANDLING = 5,
		SDKStdAttObs_LockingStatus = 5,
		STDATTR_HANDLING = 5,
		OBSERVER_READONLY = 5,
		enumSDKStdObs_READONLY = 5,

		// not observed by the SDK: labels come from the label module
		STD_LABELS = 11,
		SDKStdAttObs_Label = 11,
		OBSERVER_NAME = 11,
		OK_GRAPHNAME = 12,
		// the value as display text
		OBSERVER_DISPLAY = 13,
		AttrDisplayValue = 13,
		SDKAO_WRITEUSER = 14,

		// names of the UCF77 screens for the value (the value to be written, as desired)
		SDKStdAttributeValue = 0,
		SDKVAR_ATTRIB_VALUE = 0,
		STDATTROBSERVER_MODE_READ = 0,
		enSDKAttributeChangedValue = 0,
		enumAttribute_Value = 0,
		cwDesiredValue = 0,
		SDK_ATT_TOBEWRITTEN_STATE = 0,
		// the value's character attributes: not observed
		SDK_ATT_CHAR = 15,
	}

	/// <summary>
	/// State of an asynchronous SDK call. The ASYNCRESULT_ names are used by the
	/// communication server, the SDK_ASYNCSTATUS_ names by module requests.
	/// </summary>
	public enum enumSDKAsyncStatus
	{
		ASYNCRESULT_DATAOK = 1,
		ASYNCRESULT_RESULTAVAILABLE = 2,
		ASYNCRESULT_COMMERROR = 3,
		SDK_ASYNCSTATUS_FINISHED_OK = 4,
		SDK_ASYNCSTATUS_FINISHED_CACHED = 5,
		SDK_ASYNCSTATUS_FINISHED_FAILED = 6,
	}

	public enum enumSDKModBusCommandType
	{
		COMMAND_READCOILSTATUS = 1,
		COMMAND_READINPUTSTATUS = 2,
		COMMAND_READHOLDINGREGISTERS = 3,
		COMMAND_READINPUTREGISTERS = 4,
		COMMAND_WRITECOIL = 5,
		COMMAND_WRITESINGLEREGISTER = 6,
		COMMAND_WRITEMULTIPLECOILS = 15,
		COMMAND_WRITEMULTIPLEREGISTERS = 16,
		COMMAND_MASKWRITEREGISTER = 22,
		COMMAND_READWRITEMULTIPLEREGISTERS = 23,
		COMMAND_ENCAPSULATEDINTERFACE = 43,
	}
}

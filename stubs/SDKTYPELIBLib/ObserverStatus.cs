// Stand-in for the SDK type library (COM type library SDKTYPELIBLib): the values the status and
// handling attribute observers report. Names that mean the same share one value; read-only is 1.
namespace SDKTYPELIBLib
{
	/// <summary>
	/// Status of a variable: 0 nothing to tell, 1 changed in the DTM and not yet written to the
	/// device.
	/// </summary>
	public enum enumSDKObserverStatusType
	{
		OBSERVER_STATUS_INVALID = 0,

		OBSERVER_STATUS_CHANGED = 1,
		SDKOST_EDITED_DESYNCHRONIZED = 1,
		SDKObserverStatus_ToBeWritten = 1,
		SDKCSTATUS_TOBEWRITTEN = 1,
		enumSDKObsStat_TOBEWRITTEN = 1,
	}

	public enum enumSDKAccessStatus
	{
		ACCESS_READONLY = 1,
	}

	public enum enumSDKObserverHandlingType
	{
		SDKOH_READ_ONLY = 1,
	}

	public enum enumSDKHandling
	{
		SDKHANDLING_READONLY = 1,
	}
}

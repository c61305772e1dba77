// Stand-in for the SDK type library (COM type library SDKTYPELIBLib): the manager, module,
// user-interaction and async-status interfaces, with the members the parts call.
namespace SDKTYPELIBLib
{
	/// <summary>
	/// Completion object of an asynchronous SDK call: Result is filled first, setting Status
	/// tells the caller the call has finished.
	/// </summary>
	public interface ISDKAsyncStatus
	{
		object Result { get; set; }
		enumSDKAsyncStatus Status { get; set; }
	}

	/// <summary>
	/// What an SDK module receives as its manager.
	/// </summary>
	public interface ISDKManager
	{
		ISDKCommServer CreateCommunicationObject();
		ISDKDDInformation DDInformation { get; }
		ISDKDDProcessing DDProcessing { get; }
		enumSDKQueryDisconnectResult DestroyModule(string moduleID);
		void FdtPrint(string xmlDocument, ISDKAsyncStatus pAsyncStatus);
		string GetInstanceRelatedPath();
		ISDKDDObjectID GetObjectID(enumSDKAccessType enAccessType, string bstrVarName);
		ISDKObjectObserver GetObjectObserver(ISDKDDObjectID pDDObject);
		string GetProjectRelatedPath();
		void LockGUI();
		void Print(object PrintData, int lType, ISDKAsyncStatus pAsyncStatus);
		void RequestModule(string moduleID, ISDKAsyncStatus pSDKAsyncObject);
		void UnlockGUI();
	}

	public interface ISDKUserInteraction
	{
		enumSDKMessageBoxButton MessageBox(string moduleID, string bstrText, enumSDKMessageBoxTypes enType, enumSDKMessageBoxButtonGroup enButtons, enumSDKMessageBoxButton enDefault);
		void ProgressBar(string moduleID, string bstrTitle, short sValue, bool bShow);
		void ErrorMessage(string moduleID, string bstrErrorText);
		bool PrivateDialogEnabled();
		enumSDKMessageBoxButton InputBox(string moduleID, string bstrText, enumSDKMessageBoxTypes enType, enumSDKMessageBoxButtonGroup enButtons, enumSDKMessageBoxButton enDefault, object varDefault, out object varResult);
	}

	public interface ISDKOnlineRequest
	{
		void RequestOnlineConnection(string bstrModuleId, bool bRequestsOnlineConnection, ISDKAsyncStatus pAsyncStatus);
	}

	/// <summary>
	/// An SDK module (GUI or not) as the manager drives it.
	/// </summary>
	public interface ISDKModule
	{
		void OnConnectionStatusChange(string strBusID, enumSDKConnectionState enStatus);
		enumSDKQueryDisconnectResult QueryDestroyModule(string strModuleID);
		void Disconnect();
		void SetPersistentData(object oData);
		enumSDKQueryDisconnectResult QueryDisconnect();
		bool OnIdle(int iCount);
		bool OnPrint(ref object oPrintData, int iType);
		object GetModuleKey();
		void Initialize(string strModuleID, int iFunctionId, string strInitialization, ISDKManager SDKManager);
		object GetPersistentData();
		void OnLanguageIDChange(string strNewLanguageID);
		bool OnFdtPrint(ref string strXmlDocument);
	}

	/// <summary>
	/// Resource access of an external SDK resource module.
	/// </summary>
	public interface ISDKResource
	{
		string GetLabelResource(int lCodePage, string strScope, string strName);
		string GetTooltipResource(int lCodePage, string strScope, string strName);
		string GetEnumItemResource(int lCodePage, string strScope, string strName, int lIndex);
		object GetRootMenus(int lCodePage, string strScope);
		object GetMenuElements(int lCodePage, string strScope, string strMenuName);
	}
}

// Stand-in for the SDK type library (COM type library SDKTYPELIBLib): object ids, DD processing
// and DD information interfaces.
namespace SDKTYPELIBLib
{
	/// <summary>
	/// Declares signatures only: each navigation call in ISDKDDProcessing pairs the id of an
	/// enclosing menu, write-as-one group, record or edit display with the id of one of its
	/// elements, and reports completion through an ISDKAsyncStatus argument, while the two lookups
	/// turn a name or a number plus an access type into an ISDKDDObjectID.
	/// </summary>
	public interface ISDKDDObjectID
	{
		enumSDKAccessType AccessMode { get; set; }
		int ID { get; set; }
	}

	/// <summary>
	/// Menu, write-as-one, record and edit-display navigation an SDK module drives.
	/// </summary>
	public interface ISDKDDProcessing
	{
		void StartMenu(ISDKDDObjectID pMenuID, ISDKAsyncStatus pAsyncStatus);
		void EnterMenuObject(ISDKDDObjectID pMenuID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus);
		void ExecuteMenuObject(ISDKDDObjectID pMenuID, ISDKDDObjectID pElementID, object NewValue, ISDKAsyncStatus pAsyncStatus);
		void ExitMenuObject(ISDKDDObjectID pMenuID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus);
		void ExitMenu(ISDKDDObjectID pMenuID, ISDKAsyncStatus pAsyncStatus);
		void StartWriteAsOne(ISDKDDObjectID pWriteAsOneID, ISDKAsyncStatus pAsyncStatus);
		void EnterWriteAsOneObject(ISDKDDObjectID pWriteAsOneID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus);
		void ExecuteWriteAsOneObject(ISDKDDObjectID pWriteAsOneID, ISDKDDObjectID pElementID, object NewValue, ISDKAsyncStatus pAsyncStatus);
		void ExitWriteAsOneObject(ISDKDDObjectID pWriteAsOneID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus);
		void ExitWriteAsOne(ISDKDDObjectID pWriteAsOneID, ISDKAsyncStatus pAsyncStatus);
		void StartRecord(ISDKDDObjectID pRecordID, ISDKAsyncStatus pAsyncStatus);
		void EnterRecordObject(ISDKDDObjectID pRecordID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus);
		void ExecuteRecordObject(ISDKDDObjectID pRecordID, ISDKDDObjectID pElementID, object NewValue, ISDKAsyncStatus pAsyncStatus);
		void ExitRecordObject(ISDKDDObjectID pRecordID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus);
		void ExitRecord(ISDKDDObjectID pRecordID, ISDKAsyncStatus pAsyncStatus);
		void StartEditDisplay(ISDKDDObjectID pEditDisplayID, ISDKAsyncStatus pAsyncStatus);
		void EnterEditDisplayObject(ISDKDDObjectID pEditDisplayID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus);
		void ExecuteEditDisplayObject(ISDKDDObjectID pEditDisplayID, ISDKDDObjectID pElementID, object NewValue, ISDKAsyncStatus pAsyncStatus);
		void ExitEditDisplayObject(ISDKDDObjectID pEditDisplayID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus);
		void ExitEditDisplay(ISDKDDObjectID pEditDisplayID, ISDKAsyncStatus pAsyncStatus);
		ISDKDDObjectID GetDDObjectIDFromName(enumSDKAccessType AccessMode, string ObjectName);
		ISDKDDObjectID GetDDObjectIDFromID(enumSDKAccessType AccessMode, int ID);
	}

	/// <summary>
	/// Information about the device description the modules run on.
	/// </summary>
	public interface ISDKDDInformation
	{
		int DeviceID { get; }
		string LanguageIdentifier { get; }
		string DDLVersion { get; }
		string DataPath { get; }
		string CompilationTime { get; }
		int ManufacturerID { get; }
		int DeviceVersion { get; }
	}

	public interface ISDKDDInformation2
	{
		string DtmDescription { get; }
		string DtmInstanceID { get; }
		string DtmCategoryGroup { get; }
		string Manufacturer { get; }
	}

	public interface ISDKDDInformation3
	{
		string StandardCodePath { get; }
		string DtmVersion { get; }
	}
}

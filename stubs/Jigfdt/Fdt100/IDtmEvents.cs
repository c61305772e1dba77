// Stand-in for the FDT 1.0 interfaces (namespace Jigfdt.Fdt100): the frame's side (the events a
// DTM sends its frame, the frame's user-interface and dialog services), the online parameter
// transfer of a DTM and the user-interface control a frame places in its window.
namespace Jigfdt.Fdt100
{
	/// <summary>
	/// Notifications of a DTM to its frame (given with IDtm.Environment).
	/// </summary>
	public interface IDtmEvents
	{
		void OnErrorMessage(string systemTag, string errorMessage);
		void OnProgress(string systemTag, string title, short percent, bool show);
		void OnInvokedFunctionFinished(string invokeId, bool success);
		void OnUploadFinished(string systemTag, bool success);
		void OnDownloadFinished(string systemTag, bool success);

		/// <summary>
		/// After IDtm.PrepareToReleaseCommunication: the DTM no longer uses the channel, the frame
		/// may call ReleaseCommunication.
		/// </summary>
		void OnPreparedToReleaseCommunication(string systemTag);
	}

	/// <summary>
	/// The frame opens and closes the user interfaces of a DTM's functions on the DTM's request.
	/// </summary>
	public interface IFdtActiveX
	{
		bool OpenActiveXControlRequest(string invokeId, string functionCall);
		bool CloseActiveXControlRequest(string invokeId);
	}

	/// <summary>
	/// The frame shows a message box for a DTM. type is Error, Warning, Information, Question or
	/// None; buttons are the names of the buttons in their order (OK, Cancel, Abort, Retry,
	/// Ignore, Yes, No). Returns the name of the button pressed.
	/// </summary>
	public interface IFdtDialog
	{
		string UserDialog(string systemTag, string text, string type, string[] buttons, string defaultButton);
	}

	/// <summary>
	/// Transfer of all parameters between the DTM and the device; the end is told through
	/// IDtmEvents.OnUploadFinished / OnDownloadFinished.
	/// </summary>
	public interface IDtmOnlineParameter
	{
		bool UploadRequest(string parameterPath);
		bool DownloadRequest(string parameterPath);
	}

	/// <summary>
	/// A DTM's user-interface control: the frame creates it by its ProgId, places it and hands it
	/// the DTM and the function call it was opened for; before closing it, the frame releases it.
	/// </summary>
	public interface IDtmActiveXControl
	{
		bool Init(IDtm dtm, string invokeId, string functionCall);
		bool PrepareToRelease();
	}
}

// Stand-in for the CW base definitions library (namespace CWBaseDefinitions): message box
// types, button groups and buttons of the DTM dialog service.
namespace CWBaseDefinitions
{
	/// <summary>
	/// CW_MSG_CONFIRM asks the user a question.
	/// </summary>
	public enum MSGBOXTYPE
	{
		MB_TYPE_DEFAULT = 0,
		MB_TYPE_MESSAGE = 1,
		MB_TYPE_INFORMATION = 2,
		MB_TYPE_WARNING = 3,
		MB_TYPE_ERROR = 4,
		CW_MSG_CONFIRM = 5,
	}

	public enum MSGBOXBTNGROUP
	{
		MB_BTNGROUP_DEFAULT = 0,
		MB_BTNGROUP_OK = 1,
		MB_BTNGROUP_OKCANCEL = 2,
		MB_BTNGROUP_ABORTRETRYIGNORE = 3,
		MB_BTNGROUP_YESNOCANCEL = 4,
		MB_BTNGROUP_YESNO = 5,
		CW_MSG_GROUP_YESNO = 5,
		MB_BTNGROUP_RETRYCANCEL = 6,
	}

	public enum MSGBOXBTN
	{
		MB_BTN_DEFAULT = 0,
		MB_BTN_OK = 1,
		MB_BTN_CANCEL = 2,
		MB_BTN_ABORT = 3,
		MB_BTN_RETRY = 4,
		MB_BTN_IGNORE = 5,
		MB_BTN_YES = 6,
		CW_MSG_YES = 6,
		MB_BTN_NO = 7,
		CW_MSG_NO = 7,
	}
}

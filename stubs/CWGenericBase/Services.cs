// Stand-in for the CW generic base library (namespace CWGenericBase): services of the DTM kernel
// to its modules: message boxes, events to the frame, user-interface requests and resources.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CWBaseDefinitions;
using Jigfdt.Fdt100;

namespace CWGenericBase
{
	/// <summary>
	/// Message boxes in the DTM's name.
	/// </summary>
	public class CWDialog
	{
		private readonly CWBaseDTM m_DTMModule;

		public CWDialog(CWBaseDTM DTMModule)
		{
			m_DTMModule = DTMModule;
		}

		/// <summary>
		/// Shows a message box and returns the button pressed. A frame that offers IFdtDialog
		/// shows it; otherwise, when the frame does not allow private dialogs, nothing is shown
		/// and the default button is returned.
		/// </summary>
		public MSGBOXBTN FdtMessageBox(string text, MSGBOXTYPE type, MSGBOXBTNGROUP buttons, MSGBOXBTN defaultButton)
		{
			MessageBoxButtons mbButtons;
			MSGBOXBTN[] order;
			switch (buttons)
			{
				case MSGBOXBTNGROUP.MB_BTNGROUP_OKCANCEL:
					mbButtons = MessageBoxButtons.OKCancel;
					order = new MSGBOXBTN[] { MSGBOXBTN.MB_BTN_OK, MSGBOXBTN.MB_BTN_CANCEL };
					break;
				case MSGBOXBTNGROUP.MB_BTNGROUP_ABORTRETRYIGNORE:
					mbButtons = MessageBoxButtons.AbortRetryIgnore;
					order = new MSGBOXBTN[] { MSGBOXBTN.MB_BTN_ABORT, MSGBOXBTN.MB_BTN_RETRY, MSGBOXBTN.MB_BTN_IGNORE };
					break;
				case MSGBOXBTNGROUP.MB_BTNGROUP_YESNOCANCEL:
					mbButtons = MessageBoxButtons.YesNoCancel;
					order = new MSGBOXBTN[] { MSGBOXBTN.MB_BTN_YES, MSGBOXBTN.MB_BTN_NO, MSGBOXBTN.MB_BTN_CANCEL };
					break;
				case MSGBOXBTNGROUP.MB_BTNGROUP_YESNO:
					mbButtons = MessageBoxButtons.YesNo;
					order = new MSGBOXBTN[] { MSGBOXBTN.MB_BTN_YES, MSGBOXBTN.MB_BTN_NO };
					break;
				case MSGBOXBTNGROUP.MB_BTNGROUP_RETRYCANCEL:
					mbButtons = MessageBoxButtons.RetryCancel;
					order = new MSGBOXBTN[] { MSGBOXBTN.MB_BTN_RETRY, MSGBOXBTN.MB_BTN_CANCEL };
					break;
				default:
					mbButtons = MessageBoxButtons.OK;
					order = new MSGBOXBTN[] { MSGBOXBTN.MB_BTN_OK };
					break;
			}
			int defaultIndex = Array.IndexOf(order, defaultButton);
			IFdtDialog frameDialog = m_DTMModule.FrameEvents as IFdtDialog;
			if (frameDialog != null)
			{
				// the frame's message box: type, buttons and answer by name
				string[] names = Array.ConvertAll(order, ButtonName);
				string typeName;
				switch (type)
				{
					case MSGBOXTYPE.MB_TYPE_ERROR: typeName = "Error"; break;
					case MSGBOXTYPE.MB_TYPE_WARNING: typeName = "Warning"; break;
					case MSGBOXTYPE.MB_TYPE_INFORMATION: typeName = "Information"; break;
					case MSGBOXTYPE.CW_MSG_CONFIRM: typeName = "Question"; break;
					default: typeName = "None"; break;
				}
				string answer = frameDialog.UserDialog(m_DTMModule.SystemTag, text, typeName, names, names[defaultIndex >= 0 ? defaultIndex : 0]);
				int pressed = Array.IndexOf(names, answer);
				return pressed >= 0 ? order[pressed] : MSGBOXBTN.MB_BTN_DEFAULT;
			}
			if (!m_DTMModule.IsPrivateDialogEnabled)
				return defaultIndex >= 0 ? defaultButton : order[0];

			MessageBoxIcon icon;
			switch (type)
			{
				case MSGBOXTYPE.MB_TYPE_ERROR:
					icon = MessageBoxIcon.Error;
					break;
				case MSGBOXTYPE.MB_TYPE_WARNING:
					icon = MessageBoxIcon.Warning;
					break;
				case MSGBOXTYPE.MB_TYPE_INFORMATION:
					icon = MessageBoxIcon.Information;
					break;
				case MSGBOXTYPE.CW_MSG_CONFIRM:
					icon = MessageBoxIcon.Question;
					break;
				default:
					icon = MessageBoxIcon.None;
					break;
			}
			MessageBoxDefaultButton mbDefault = defaultIndex == 1 ? MessageBoxDefaultButton.Button2 :
				(defaultIndex == 2 ? MessageBoxDefaultButton.Button3 : MessageBoxDefaultButton.Button1);

			switch (MessageBox.Show(text, m_DTMModule.DtmDeviceName, mbButtons, icon, mbDefault))
			{
				case DialogResult.OK: return MSGBOXBTN.MB_BTN_OK;
				case DialogResult.Cancel: return MSGBOXBTN.MB_BTN_CANCEL;
				case DialogResult.Abort: return MSGBOXBTN.MB_BTN_ABORT;
				case DialogResult.Retry: return MSGBOXBTN.MB_BTN_RETRY;
				case DialogResult.Ignore: return MSGBOXBTN.MB_BTN_IGNORE;
				case DialogResult.Yes: return MSGBOXBTN.MB_BTN_YES;
				case DialogResult.No: return MSGBOXBTN.MB_BTN_NO;
				default: return MSGBOXBTN.MB_BTN_DEFAULT;
			}
		}

		/// <summary>
		/// Name of a message box button as the frame's dialog knows it.
		/// </summary>
		private static string ButtonName(MSGBOXBTN button)
		{
			switch (button)
			{
				case MSGBOXBTN.MB_BTN_OK: return "OK";
				case MSGBOXBTN.MB_BTN_CANCEL: return "Cancel";
				case MSGBOXBTN.MB_BTN_ABORT: return "Abort";
				case MSGBOXBTN.MB_BTN_RETRY: return "Retry";
				case MSGBOXBTN.MB_BTN_IGNORE: return "Ignore";
				case MSGBOXBTN.MB_BTN_YES: return "Yes";
				case MSGBOXBTN.MB_BTN_NO: return "No";
				default: return "";
			}
		}
	}

	/// <summary>
	/// Notifications from the DTM to the frame (progress, error messages, ends of functions and
	/// transfers). They go to the frame's IDtmEvents (given with Environment) and to the .NET
	/// events; every notification is traced as well.
	/// </summary>
	public class CWEvents
	{
		private readonly CWBaseDTM m_DTMModule;

		public event Action<string, short, bool> Progress;
		public event Action<string> ErrorMessage;
		public event Action<string, bool> InvokedFunctionFinished;
		public event Action<string, string> ItemListResponse;
		public event Action<string, string> WriteResponse;
		public event Action<string, string> ReadResponse;

		public CWEvents(CWBaseDTM DTMModule)
		{
			m_DTMModule = DTMModule;
		}

		public void OnProgress(string title, short percent, bool show)
		{
			m_DTMModule.Tracer.Trace(TRACE_MODULE.TM_GENERIC, TRACE_LEVEL.TL_INFO, "Progress " + title + " " + percent + "% " + (show ? "shown" : "hidden"));
			Action<string, short, bool> handler = Progress;
			if (handler != null)
				handler(title, percent, show);
			if (m_DTMModule.FrameEvents != null)
				m_DTMModule.FrameEvents.OnProgress(m_DTMModule.SystemTag, title, percent, show);
		}

		public void OnErrorMessage(string text)
		{
			m_DTMModule.Tracer.Error(TRACE_MODULE.TM_ERROR, TRACE_LEVEL.TL_INFO, text);
			Action<string> handler = ErrorMessage;
			if (handler != null)
				handler(text);
			if (m_DTMModule.FrameEvents != null)
				m_DTMModule.FrameEvents.OnErrorMessage(m_DTMModule.SystemTag, text);
		}

		/// <summary>
		/// A function started by InvokeFunctionRequest has finished (success or not).
		/// </summary>
		public void OnInvokedFunctionFinished(string invokeId, bool success)
		{
			m_DTMModule.Tracer.Trace(TRACE_MODULE.TM_GENERIC, TRACE_LEVEL.TL_INFO, "Function " + invokeId + (success ? " finished" : " failed"));
			Action<string, bool> handler = InvokedFunctionFinished;
			if (handler != null)
				handler(invokeId, success);
			if (m_DTMModule.FrameEvents != null)
				m_DTMModule.FrameEvents.OnInvokedFunctionFinished(invokeId, success);
		}

		/// <summary>
		/// An upload started by IDtmOnlineParameter.UploadRequest has ended.
		/// </summary>
		public void OnUploadFinished(bool success)
		{
			m_DTMModule.Tracer.Trace(TRACE_MODULE.TM_GENERIC, TRACE_LEVEL.TL_INFO, "Upload " + (success ? "finished" : "failed"));
			if (m_DTMModule.FrameEvents != null)
				m_DTMModule.FrameEvents.OnUploadFinished(m_DTMModule.SystemTag, success);
		}

		/// <summary>
		/// A download started by IDtmOnlineParameter.DownloadRequest has ended.
		/// </summary>
		public void OnDownloadFinished(bool success)
		{
			m_DTMModule.Tracer.Trace(TRACE_MODULE.TM_GENERIC, TRACE_LEVEL.TL_INFO, "Download " + (success ? "finished" : "failed"));
			if (m_DTMModule.FrameEvents != null)
				m_DTMModule.FrameEvents.OnDownloadFinished(m_DTMModule.SystemTag, success);
		}

		/// <summary>
		/// The DTM has ended its use of the channel the frame is about to release.
		/// </summary>
		public void OnPreparedToReleaseCommunication()
		{
			m_DTMModule.Tracer.Trace(TRACE_MODULE.TM_GENERIC, TRACE_LEVEL.TL_INFO, "Prepared to release the communication");
			if (m_DTMModule.FrameEvents != null)
				m_DTMModule.FrameEvents.OnPreparedToReleaseCommunication(m_DTMModule.SystemTag);
		}

		/// <summary>
		/// Answer to an item list request of the single device data access (item list XML).
		/// </summary>
		public void OnItemListResponse(string invokeId, string itemList)
		{
			Action<string, string> handler = ItemListResponse;
			if (handler != null)
				handler(invokeId, itemList);
		}

		/// <summary>
		/// Answer to a read request of the single device data access (items read, XML).
		/// </summary>
		public void OnReadResponse(string invokeId, string itemList)
		{
			Action<string, string> handler = ReadResponse;
			if (handler != null)
				handler(invokeId, itemList);
		}

		/// <summary>
		/// Answer to a write request of the single device data access (items written, XML).
		/// </summary>
		public void OnWriteResponse(string invokeId, string itemList)
		{
			Action<string, string> handler = WriteResponse;
			if (handler != null)
				handler(invokeId, itemList);
		}
	}

	/// <summary>
	/// Requests to the frame to open or close the user interface of a function. Each open
	/// request gets an invoke id; the frame gets them through its IFdtActiveX (given with
	/// Environment) and the .NET events.
	/// </summary>
	public class CWActiveX
	{
		private readonly CWBaseDTM m_DTMModule;
		private readonly Dictionary<string, int> m_Open = new Dictionary<string, int>();

		public event Action<int, string> OpenRequested;
		public event Action<string> CloseRequested;

		public CWActiveX(CWBaseDTM DTMModule)
		{
			m_DTMModule = DTMModule;
		}

		/// <summary>
		/// Asks for the function's user interface; an empty invokeId receives a new one.
		/// </summary>
		public bool OpenActiveXRequest(int functionId, ref string invokeId)
		{
			if (string.IsNullOrEmpty(invokeId))
				invokeId = Guid.NewGuid().ToString("B");
			m_Open[invokeId] = functionId;
			Action<int, string> handler = OpenRequested;
			if (handler != null)
				handler(functionId, invokeId);
			IFdtActiveX frame = m_DTMModule.FrameEvents as IFdtActiveX;
			if (frame != null)
				return frame.OpenActiveXControlRequest(invokeId, FunctionCall(functionId));
			return true;
		}

		/// <summary>
		/// Asks to close a user interface opened by OpenActiveXRequest, or one the frame opened
		/// itself (when the frame offers IFdtActiveX); false for an unknown id.
		/// </summary>
		public bool CloseActiveXRequest(string invokeId)
		{
			if (invokeId == null)
				return false;
			bool known = m_Open.Remove(invokeId);
			if (known)
			{
				Action<string> handler = CloseRequested;
				if (handler != null)
					handler(invokeId);
			}
			IFdtActiveX frame = m_DTMModule.FrameEvents as IFdtActiveX;
			if (frame != null)
				return frame.CloseActiveXControlRequest(invokeId) || known;
			return known;
		}

		/// <summary>
		/// The FDT function call of a function id.
		/// </summary>
		public static string FunctionCall(int functionId)
		{
			return "<FDT xmlns=\"x-schema:FDTFunctionCallSchema.xml\"><FunctionCall functionId=\"" + functionId.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"/></FDT>";
		}

		/// <summary>
		/// Function id of an open request, or -1.
		/// </summary>
		public int GetFunctionId(string invokeId)
		{
			int functionId;
			return (invokeId != null && m_Open.TryGetValue(invokeId, out functionId)) ? functionId : -1;
		}
	}

	/// <summary>
	/// Labels of the DTM, answered by the components that provide resources (IPacResource).
	/// </summary>
	public class CWResource
	{
		/// <summary>
		/// Scope of labels looked up without a scope.
		/// </summary>
		public const string CSCOPE_GLOBAL = "GLOBAL";

		private readonly CWBaseDTM m_DTMModule;

		public CWResource(CWBaseDTM DTMModule)
		{
			m_DTMModule = DTMModule;
		}

		/// <summary>
		/// Label of a name in the global scope; "" when no component knows it.
		/// </summary>
		public string GetResourceLabel(string name)
		{
			return GetResourceLabel(CSCOPE_GLOBAL, name);
		}

		/// <summary>
		/// Label of a name in a scope from the first resource component that knows it; ""
		/// when none does.
		/// </summary>
		public string GetResourceLabel(string scope, string name)
		{
			foreach (IComponent component in m_DTMModule.Components.Items)
			{
				IPacResource resource = component as IPacResource;
				if (resource != null)
				{
					string label = resource.GetResourceLabel(scope, name);
					if (!string.IsNullOrEmpty(label))
						return label;
				}
			}
			return "";
		}
	}
}

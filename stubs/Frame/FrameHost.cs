// Stand-in for the FDT frame application (the host of the DTM): the frame's side of the FDT
// interfaces (IDtmEvents, IFdtContainer, IFdtActiveX, IFdtDialog) and the frame's sequence with
// the UCF77 DTM: create, Environment/Environment2, InitNew or Load, SetCommunication with the
// IO-Link channel to the simulated sensor, connect, disconnect, upload, download, print,
// functions. The window (FrameForm) shows what the host reports through IFrameView.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Jigfdt.Fdt100;
using SELBERO.PF.UCF77.Dtm;
using SELBERO.PF.UCF77.DeviceDescription;
using Stubs.Device;

namespace Stubs.Frame
{
	/// <summary>
	/// What the frame shows: messages, progress, message boxes, the user interfaces the DTM asks
	/// for, and the ends of functions and transfers.
	/// </summary>
	public interface IFrameView
	{
		void ShowMessage(string text);
		void ShowProgress(string title, short percent, bool show);
		string ShowDialog(string text, string type, string[] buttons, string defaultButton);
		bool OpenUserInterface(string invokeId, string functionCall);
		bool CloseUserInterface(string invokeId);
	}

	/// <summary>
	/// One function of the DTM (IDtm.GetFunctions).
	/// </summary>
	public class FrameFunction
	{
		public int FunctionId;
		public string Label;
		public string ProgId;
		public bool CreateGui;
		public bool NoGui;
		public bool DefaultAction;
	}

	public class FrameHost : IDtmEvents, IFdtContainer, IFdtActiveX, IFdtDialog
	{
		public const string CSYSTEMTAG = "UCF77_1";
		private const string CFRAMEINFO = "<FDT><FrameInfo name=\"Frame\"/></FDT>";

		/// <summary>
		/// How long the frame waits for the DTM to end its use of the channel (ms).
		/// </summary>
		private const int CRELEASE_TIMEOUT = 5000;

		private readonly IFrameView m_View;
		private readonly List<string> m_Messages = new List<string>();
		private DtmMain m_Dtm;
		private SimulatedSensor m_Sensor;
		private IoLinkChannel m_Channel;
		private bool m_ChannelSet;
		private readonly ManualResetEvent m_PreparedToReleaseCommunication = new ManualResetEvent(false);

		/// <summary>
		/// view may be null: messages are then only kept, message boxes answered with their
		/// default button and user interfaces not opened.
		/// </summary>
		public FrameHost(IFrameView view)
		{
			m_View = view;
		}

		#region properties
		public DtmMain Dtm
		{
			get { return m_Dtm; }
		}

		public SimulatedSensor Sensor
		{
			get { return m_Sensor; }
		}

		/// <summary>
		/// Everything the DTM told the frame (errors, message boxes, ends of functions), in order.
		/// </summary>
		public List<string> Messages
		{
			get { return m_Messages; }
		}

		public bool IsOnline
		{
			get { return m_Dtm != null && m_Dtm.CurrentState == CWBaseDefinitions.FDT_STATE.FDT_STATE_ONLINE; }
		}
		#endregion

		#region start and release
		/// <summary>
		/// Creates the DTM, gives it its environment and the device type (devicetype, or the
		/// first of the DTM's device list when null) and hands it the IO-Link channel to sensor
		/// (null: a simulated sensor with the ids and range of the first device type of the DTM's
		/// data). The DTM then connects. False when the DTM does not take the device type.
		/// </summary>
		public bool Start(string devicetype, SimulatedSensor sensor)
		{
			CreateDtm();
			if (devicetype == null)
				devicetype = GetDeviceTypes()[0];
			if (!((IDtm)m_Dtm).InitNew(devicetype))
			{
				Report("The DTM does not know the device type " + devicetype);
				return false;
			}
			m_Sensor = sensor ?? CreateSensor();
			m_Channel = new IoLinkChannel(m_Sensor);
			Connect();
			return true;
		}

		/// <summary>
		/// Replaces the DTM by one loaded from a project file (IPersist Load) and connects it.
		/// </summary>
		public bool LoadProject(string path)
		{
			string xml = File.ReadAllText(path);
			Release();
			CreateDtm();
			if (!m_Dtm.Load(xml))
			{
				Report("The project " + path + " could not be loaded");
				return false;
			}
			Connect();
			return true;
		}

		/// <summary>
		/// Writes the DTM's persistent data (IPersist Save) to a project file.
		/// </summary>
		public void SaveProject(string path)
		{
			File.WriteAllText(path, m_Dtm.Save());
		}

		private void CreateDtm()
		{
			m_Dtm = new DtmMain();
			((IDtm)m_Dtm).Environment(CSYSTEMTAG, this);
			((IDtm2)m_Dtm).Environment2(CSYSTEMTAG, this, CFRAMEINFO);
			m_ChannelSet = false;
		}

		/// <summary>
		/// The device types of the DTM (IDtmInformation), in order.
		/// </summary>
		public List<string> GetDeviceTypes()
		{
			List<string> names = new List<string>();
			XmlDocument info = new XmlDocument();
			info.LoadXml(m_Dtm.GetInformation(""));
			foreach (XmlAttribute name in info.SelectNodes("//*[local-name()='DtmDeviceType']/*[local-name()='VersionInformation']/@name"))
				names.Add(name.Value);
			return names;
		}

		/// <summary>
		/// The device in the field: the vendor id, device id and range of the DTM's device type
		/// (the first device type of the DTM's data when it has none yet).
		/// </summary>
		private SimulatedSensor CreateSensor()
		{
			string first = (m_Dtm.DtmDeviceName != "") ? m_Dtm.DtmDeviceName : GetDeviceTypes()[0];
			UCF77DeviceDescriptor descr = (UCF77DeviceDescriptor)((DtmBo)m_Dtm.BOModule).DeviceDescriptorList.GetDescriptionByName(first);
			return new SimulatedSensor(descr.IoLinkVendorId1, descr.IoLinkVendorId2, descr.IoLinkDeviceId1, descr.IoLinkDeviceId2, descr.IoLinkDeviceId3,
				first, descr.RangeMin, descr.RangeMax);
		}

		/// <summary>
		/// Takes the channel away and releases the DTM.
		/// </summary>
		public void Release()
		{
			if (m_Dtm == null)
				return;
			Disconnect();
			((IDtm)m_Dtm).PrepareToRelease();
			m_Dtm = null;
		}
		#endregion

		#region frame actions
		/// <summary>
		/// Hands the DTM the channel (IDtm.SetCommunication); the DTM connects at once. True when
		/// it is online.
		/// </summary>
		public bool Connect()
		{
			if (m_Dtm.CurrentState == CWBaseDefinitions.FDT_STATE.FDT_STATE_RAW)
			{
				Report("The DTM has no device type");
				return false;
			}
			if (m_Channel == null)
				m_Channel = new IoLinkChannel(m_Sensor ?? CreateSensor());
			if (!m_ChannelSet)
			{
				m_ChannelSet = true;
				((IDtm)m_Dtm).SetCommunication(m_Channel);
			}
			Report(IsOnline ? "Connected" : "Not connected");
			return IsOnline;
		}

		/// <summary>
		/// Takes the channel away (IDtm.PrepareToReleaseCommunication, then, once the DTM tells
		/// OnPreparedToReleaseCommunication, ReleaseCommunication).
		/// </summary>
		public void Disconnect()
		{
			if (!m_ChannelSet)
				return;
			m_PreparedToReleaseCommunication.Reset();
			if (((IDtm)m_Dtm).PrepareToReleaseCommunication())
				WaitPreparedToReleaseCommunication();
			((IDtm)m_Dtm).ReleaseCommunication();
			m_ChannelSet = false;
			Report("Disconnected");
		}

		/// <summary>
		/// Waits at most CRELEASE_TIMEOUT for OnPreparedToReleaseCommunication; the frame's window
		/// goes on handling its messages meanwhile.
		/// </summary>
		private void WaitPreparedToReleaseCommunication()
		{
			DateTime end = DateTime.UtcNow.AddMilliseconds(CRELEASE_TIMEOUT);
			bool window = SynchronizationContext.Current is WindowsFormsSynchronizationContext;
			while (!m_PreparedToReleaseCommunication.WaitOne(window ? 10 : CRELEASE_TIMEOUT) && DateTime.UtcNow < end)
			{
				if (window)
					Application.DoEvents();
			}
		}

		public bool Upload()
		{
			bool started = ((IDtmOnlineParameter)m_Dtm).UploadRequest("");
			if (!started)
				Report("Upload not possible (not connected)");
			return started;
		}

		public bool Download()
		{
			bool started = ((IDtmOnlineParameter)m_Dtm).DownloadRequest("");
			if (!started)
				Report("Download not possible (not connected)");
			return started;
		}

		/// <summary>
		/// The documentation (IDtmDocumentation) of the DTM's default function, "" when there is
		/// none.
		/// </summary>
		public string Print()
		{
			foreach (FrameFunction function in GetFunctions())
			{
				if (function.DefaultAction)
					return m_Dtm.GetDocumentation(FunctionCall(function.FunctionId));
			}
			return "";
		}

		/// <summary>
		/// The DTM's functions (IDtm.GetFunctions). Standard functions take the frame's label.
		/// </summary>
		public List<FrameFunction> GetFunctions()
		{
			List<FrameFunction> functions = new List<FrameFunction>();
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(((IDtm)m_Dtm).GetFunctions(""));
			foreach (XmlElement element in doc.SelectNodes("//*[local-name()='Function']"))
			{
				FrameFunction function = new FrameFunction();
				function.FunctionId = int.Parse(element.GetAttribute("functionId"), CultureInfo.InvariantCulture);
				function.Label = element.GetAttribute("label");
				function.ProgId = element.GetAttribute("progId");
				function.CreateGui = element.GetAttribute("createGui") == "1";
				function.NoGui = element.GetAttribute("noGui") == "1";
				function.DefaultAction = element.GetAttribute("defaultAction") == "1";
				if (function.Label == "" && element.GetAttribute("applicationId") == "PARAM_SET")
					function.Label = "Parameter";
				else if (function.Label == "")
					function.Label = "Function " + function.FunctionId.ToString(CultureInfo.InvariantCulture);
				functions.Add(function);
			}
			return functions;
		}

		/// <summary>
		/// Starts a function without user interface (IDtm.InvokeFunctionRequest); its end comes
		/// with OnInvokedFunctionFinished.
		/// </summary>
		public bool InvokeFunction(FrameFunction function)
		{
			string invokeId = NewInvokeId();
			bool started = ((IDtm)m_Dtm).InvokeFunctionRequest(invokeId, FunctionCall(function.FunctionId));
			if (!started)
				Report(function.Label + ": not started");
			return started;
		}

		public static string FunctionCall(int functionId)
		{
			return CWGenericBase.CWActiveX.FunctionCall(functionId);
		}

		public static string NewInvokeId()
		{
			return Guid.NewGuid().ToString("B");
		}

		private void Report(string text)
		{
			m_Messages.Add(text);
			if (m_View != null)
				m_View.ShowMessage(text);
		}
		#endregion

		#region IDtmEvents
		public void OnErrorMessage(string systemTag, string errorMessage)
		{
			Report("Error: " + errorMessage);
		}

		public void OnProgress(string systemTag, string title, short percent, bool show)
		{
			if (m_View != null)
				m_View.ShowProgress(title, percent, show);
		}

		public void OnInvokedFunctionFinished(string invokeId, bool success)
		{
			Report("Function " + invokeId + (success ? " finished" : " failed"));
		}

		public void OnUploadFinished(string systemTag, bool success)
		{
			Report(success ? "Upload finished" : "Upload failed");
		}

		public void OnDownloadFinished(string systemTag, bool success)
		{
			Report(success ? "Download finished" : "Download failed");
		}

		public void OnPreparedToReleaseCommunication(string systemTag)
		{
			m_PreparedToReleaseCommunication.Set();
		}
		#endregion

		#region IFdtActiveX
		public bool OpenActiveXControlRequest(string invokeId, string functionCall)
		{
			return m_View != null && m_View.OpenUserInterface(invokeId, functionCall);
		}

		public bool CloseActiveXControlRequest(string invokeId)
		{
			return m_View != null && m_View.CloseUserInterface(invokeId);
		}
		#endregion

		#region IFdtDialog
		public string UserDialog(string systemTag, string text, string type, string[] buttons, string defaultButton)
		{
			m_Messages.Add(type + ": " + text);
			if (m_View == null)
				return defaultButton;
			return m_View.ShowDialog(text, type, buttons, defaultButton);
		}
		#endregion
	}
}

// Stand-in for the frame's IO-Link communication channel (FDT IFdtCommunication, namespace
// Jigfdt.Fdt100) with an IO-Link master behind it: it speaks the FDT IO-Link communication XML
// the DTM writes and passes each request to the simulated sensor.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;
using CWBaseDefinitions;
using Jigfdt.Fdt100;

namespace Stubs.Device
{
	/// <summary>
	/// IO-Link channel to one simulated sensor. Connect, disconnect and transactions are
	/// answered at once through the callback given with the connect request. While events are
	/// subscribed, the sensor's new events go to the DTM as AppearedEventsResponse documents on
	/// the subscribe request's invoke id (on the thread that subscribed, when it has a
	/// synchronization context, e.g. the frame's window thread).
	/// </summary>
	public class IoLinkChannel : IFdtCommunication
	{
		#region constants
		/// <summary>
		/// Protocol id (bus category) of IO-Link.
		/// </summary>
		public const string CPROTOCOLID = "2C4CD8B8-D509-4ECB-94A7-019F12569C8B";

		private const string CXML_START = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
			"<FDT xmlns=\"x-schema:FDTIOLinkCommunicationSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\">\n";
		private const string CXML_END = "</FDT>";

		/// <summary>
		/// How often the sensor is asked for new events while they are subscribed (ms).
		/// </summary>
		private const int CEVENT_POLLTIME = 500;
		#endregion

		#region members
		private readonly object m_LockObject = new object();
		private readonly SimulatedSensor m_Sensor;
		private IFdtCommunicationEvents m_Callback;
		private string m_CommunicationReference = null;
		private int m_ConnectCount = 0;
		private string m_EventInvokeId = null;
		private SynchronizationContext m_EventContext = null;
		private Timer m_EventTimer = null;
		#endregion

		public IoLinkChannel(SimulatedSensor sensor)
		{
			m_Sensor = sensor;
		}

		public SimulatedSensor Sensor
		{
			get { return m_Sensor; }
		}

		/// <summary>
		/// Whether a DTM is connected.
		/// </summary>
		public bool IsConnected
		{
			get { lock (m_LockObject) { return m_CommunicationReference != null; } }
		}

		#region IFdtCommunication
		/// <summary>
		/// Opens the connection and answers with a new communication reference. A protocol other
		/// than IO-Link, or a second connect, is answered with a communication error.
		/// </summary>
		public bool ConnectRequest(IFdtCommunicationEvents callback, string invokeId, string protocolId, string request)
		{
			string response;

			if (callback == null)
				return false;
			lock (m_LockObject)
			{
				if (!string.Equals(protocolId, CPROTOCOLID, StringComparison.OrdinalIgnoreCase))
				{
					response = CommunicationError("dtmSpecific");
				}
				else if (m_CommunicationReference != null)
				{
					response = CommunicationError("busy");
				}
				else
				{
					m_Callback = callback;
					m_ConnectCount++;
					m_CommunicationReference = "IOL" + m_ConnectCount.ToString(CultureInfo.InvariantCulture);
					response = Document("<ConnectResponse communicationReference=\"" + m_CommunicationReference + "\"/>");
				}
			}
			callback.OnConnectResponse(invokeId, response);
			return true;
		}

		/// <summary>
		/// Closes the connection (events stop). Without one, a communication error is answered.
		/// </summary>
		public bool DisconnectRequest(string invokeId, string request)
		{
			IFdtCommunicationEvents callback;
			string response;

			lock (m_LockObject)
			{
				callback = m_Callback;
				if (callback == null)
					return false;
				if (m_CommunicationReference == null)
				{
					response = CommunicationError("noConnection");
				}
				else
				{
					response = Document("<DisconnectResponse communicationReference=\"" + m_CommunicationReference + "\"/>");
					m_CommunicationReference = null;
					StopEvents();
				}
			}
			callback.OnDisconnectResponse(invokeId, response);
			return true;
		}

		/// <summary>
		/// Passes the request to the sensor and answers with its response document. Not
		/// connected: noConnection; another communication reference: invalidCommunicationReference.
		/// </summary>
		public bool TransactionRequest(string invokeId, string request)
		{
			IFdtCommunicationEvents callback;
			string response;

			lock (m_LockObject)
			{
				callback = m_Callback;
				if (callback == null)
					return false;
				response = Execute(invokeId, request);
			}
			callback.OnTransactionResponse(invokeId, response);
			return true;
		}
		#endregion

		#region requests
		private string Execute(string invokeId, string request)
		{
			XmlElement element = null;

			if (m_CommunicationReference == null)
				return CommunicationError("noConnection");
			try
			{
				XmlDocument document = new XmlDocument();
				document.XmlResolver = null;
				document.LoadXml(request);
				foreach (XmlNode node in document.DocumentElement.ChildNodes)
				{
					if (node is XmlElement)
					{
						element = (XmlElement)node;
						break;
					}
				}
			}
			catch (XmlException)
			{
				element = null;
			}
			if (element == null)
				return CommunicationError("dtmSpecific");
			if (element.GetAttribute("communicationReference") != m_CommunicationReference)
				return CommunicationError("invalidCommunicationReference");

			try
			{
				switch (element.LocalName)
				{
					case "ReadRequest":
						return Read(element);
					case "WriteRequest":
						return Write(element);
					case "ReadProcessDataRequest":
						return ReadProcessData(element);
					case "WriteOutputProcessDataRequest":
						// the sensor has no output process data
						byte[] output = BaseFunctions.ConvertStringToByteArray(GetData(element));
						return Document("<WriteOutputProcessDataResponse" + Codes((output.Length == 0) ? 0 : SimulatedSensor.CERR_LENGTH_OVERRUN) + "/>");
					case "SubscribeRequest":
						m_EventInvokeId = invokeId;
						m_EventContext = SynchronizationContext.Current;
						if (m_EventTimer == null)
							m_EventTimer = new Timer(EventTimer_Tick, null, CEVENT_POLLTIME, CEVENT_POLLTIME);
						return Document("<SubscribeResponse communicationReference=\"" + m_CommunicationReference + "\"/>");
					case "UnsubscribeRequest":
						StopEvents();
						return Document("<UnsubscribeResponse communicationReference=\"" + m_CommunicationReference + "\"/>");
					case "AppearedEventsRequest":
						return AppearedEvents(m_Sensor.TakeEvents());
				}
			}
			catch (FormatException)
			{
				// an attribute or byte array that is not a number
			}
			catch (OverflowException)
			{
			}
			return CommunicationError("dtmSpecific");
		}

		private string Read(XmlElement element)
		{
			byte[] data;
			int error = m_Sensor.Read(ushort.Parse(element.GetAttribute("index"), CultureInfo.InvariantCulture),
				byte.Parse(element.GetAttribute("subIndex"), CultureInfo.InvariantCulture), out data);

			if (error != SimulatedSensor.CERR_NONE)
				return Document("<ReadResponse" + Codes(error) + "/>");
			return Document("<ReadResponse><fdt:CommunicationData byteArray=\"" + BaseFunctions.ConvertByteArrayToString(data) + "\"/></ReadResponse>");
		}

		private string Write(XmlElement element)
		{
			int error = m_Sensor.Write(ushort.Parse(element.GetAttribute("index"), CultureInfo.InvariantCulture),
				byte.Parse(element.GetAttribute("subIndex"), CultureInfo.InvariantCulture),
				BaseFunctions.ConvertStringToByteArray(GetData(element)));

			return Document("<WriteResponse" + Codes(error) + "/>");
		}

		private string ReadProcessData(XmlElement element)
		{
			// input: the sensor's 2 bytes; output: none
			byte[] data = (element.GetAttribute("direction") == "input") ? m_Sensor.ReadProcessData() : new byte[0];
			return Document("<ReadProcessDataResponse><fdt:CommunicationData byteArray=\"" + BaseFunctions.ConvertByteArrayToString(data) + "\"/></ReadProcessDataResponse>");
		}

		private static string GetData(XmlElement element)
		{
			foreach (XmlNode node in element.ChildNodes)
			{
				if (node is XmlElement && node.LocalName == "CommunicationData")
					return ((XmlElement)node).GetAttribute("byteArray");
			}
			return "";
		}

		/// <summary>
		/// errorCode / additionalCode attributes of an ISDU error (none on success).
		/// </summary>
		private static string Codes(int error)
		{
			if (error == SimulatedSensor.CERR_NONE)
				return "";
			return " errorCode=\"" + (error >> 8).ToString(CultureInfo.InvariantCulture) + "\" additionalCode=\"" + (error & 0xFF).ToString(CultureInfo.InvariantCulture) + "\"";
		}

		private static string AppearedEvents(List<SimulatedEvent> events)
		{
			StringBuilder text = new StringBuilder();
			text.Append("<AppearedEventsResponse pdValidInput=\"1\" pdValidOutput=\"0\">");
			foreach (SimulatedEvent item in events)
			{
				text.Append("<EventData eventCode=\"" + item.Code.ToString(CultureInfo.InvariantCulture) +
					"\" instance=\"" + SecurityElement.Escape(item.Instance) +
					"\" mode=\"" + SecurityElement.Escape(item.Mode) +
					"\" type=\"" + SecurityElement.Escape(item.Type) + "\"/>");
			}
			text.Append("</AppearedEventsResponse>");
			return Document(text.ToString());
		}

		private static string Document(string body)
		{
			return CXML_START + body + "\n" + CXML_END;
		}

		private static string CommunicationError(string error)
		{
			return Document("<fdt:CommunicationError communicationError=\"" + error + "\"/>");
		}
		#endregion

		#region events
		private void StopEvents()
		{
			m_EventInvokeId = null;
			if (m_EventTimer != null)
			{
				m_EventTimer.Dispose();
				m_EventTimer = null;
			}
		}

		/// <summary>
		/// Sends the sensor's new events, if any, to the subscribed DTM.
		/// </summary>
		private void EventTimer_Tick(object state)
		{
			SynchronizationContext context;

			lock (m_LockObject)
			{
				if (m_EventInvokeId == null)
					return;
				context = m_EventContext;
			}
			if (context != null)
				context.Post(delegate { SendEvents(); }, null);
			else
				SendEvents();
		}

		private void SendEvents()
		{
			IFdtCommunicationEvents callback;
			string invokeId;
			string response;

			lock (m_LockObject)
			{
				if (m_EventInvokeId == null || m_CommunicationReference == null)
					return;
				List<SimulatedEvent> events = m_Sensor.TakeEvents();
				if (events.Count == 0)
					return;
				callback = m_Callback;
				invokeId = m_EventInvokeId;
				response = AppearedEvents(events);
			}
			callback.OnTransactionResponse(invokeId, response);
		}
		#endregion
	}
}

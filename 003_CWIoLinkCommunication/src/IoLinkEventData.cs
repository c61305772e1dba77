namespace CWIoLinkCommunication
{
	using System;
	using System.Globalization;
	using System.Xml;

	/// <summary>
	/// One device event of an AppearedEventsResponse: an EventData element with the attributes
	/// eventCode (decimal), instance, mode and type (the texts of the enums). A missing or
	/// unknown text leaves the field at notset.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class IoLinkEventData
	{
		private ushort m_EventCode = 0;
		private enumIoLinkInstance m_Instance = enumIoLinkInstance.notset;
		private enumIoLinkMode m_Mode = enumIoLinkMode.notset;
		private enumIoLinkType m_Type = enumIoLinkType.notset;

		public IoLinkEventData(XmlElement eventData)
		{
			if (eventData != null)
			{
				ushort code;
				if (ushort.TryParse(eventData.GetAttribute("eventCode"), NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
				{
					m_EventCode = code;
				}
				m_Instance = ParseEnum(eventData.GetAttribute("instance"), enumIoLinkInstance.notset);
				m_Mode = ParseEnum(eventData.GetAttribute("mode"), enumIoLinkMode.notset);
				m_Type = ParseEnum(eventData.GetAttribute("type"), enumIoLinkType.notset);
			}
		}

		private static T ParseEnum<T>(string text, T defaultvalue) where T : struct
		{
			T value;
			if (text != "" && Enum.IsDefined(typeof(T), text) && Enum.TryParse(text, false, out value))
			{
				return value;
			}
			return defaultvalue;
		}

		/// <summary>
		/// The event as one line: "type|mode|instance|0xCODE", e.g. "warning|appears|application|0x8C10".
		/// </summary>
		public string Serialize()
		{
			return m_Type.ToString() + "|" + m_Mode.ToString() + "|" + m_Instance.ToString() + "|0x" + m_EventCode.ToString("X4", CultureInfo.InvariantCulture);
		}

		public ushort EventCode
		{
			get { return m_EventCode; }
		}

		public enumIoLinkInstance Instance
		{
			get { return m_Instance; }
		}

		public enumIoLinkMode Mode
		{
			get { return m_Mode; }
		}

		public enumIoLinkType Type
		{
			get { return m_Type; }
		}
	}
}

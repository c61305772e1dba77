using System;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;
using SELBERO.DTM.General;

namespace SELBERO.DTM.DeviceDescription{
	/// <summary>
	/// One device type of the device list: a Device element with the attributes name, Vendor,
	/// DeviceIcon (file name in the data path) and active; derived classes read their own
	/// attributes from the same element.
	/// </summary>
	[ComVisible(false)]
	public class DeviceDescriptor : BaseClass{
		protected const String CATTR_NAME = "name";
		protected const String CATTR_VENDOR = "Vendor";
		protected const String CATTR_DEVICEICON = "DeviceIcon";
		protected const String CATTR_ACTIVE = "active";

		private String m_Id;
		private String m_DataPath;
		private String m_Name;
		private String m_Vendor;
		private String m_DeviceIconFile;
		private Boolean m_Active;

		//---------------------------------------------
		public DeviceDescriptor(XmlElement deviceelement, String datapath, String id) : base(null){
			m_Id = id;
			m_DataPath = datapath;
			m_Name = deviceelement.GetAttribute(CATTR_NAME);
			m_Vendor = deviceelement.GetAttribute(CATTR_VENDOR);
			m_DeviceIconFile = deviceelement.GetAttribute(CATTR_DEVICEICON);
			m_Active = IsActive(deviceelement);
		}

		/// <summary>
		/// A device without the active attribute is active; otherwise "1", "true" or "yes" (any
		/// case) mean active.
		/// </summary>
		public static Boolean IsActive(XmlElement deviceelement){
			if (!deviceelement.HasAttribute(CATTR_ACTIVE)) {
				return true;
			}
			String value = deviceelement.GetAttribute(CATTR_ACTIVE).Trim().ToUpperInvariant();
			return (value == "1" || value == "TRUE" || value == "YES");
		}

		protected override Boolean Dispose(Boolean disposing){
			return true;
		}

		/// <summary>
		/// Writes the attributes of the Device element.
		/// </summary>
		protected virtual void SaveAttributes(XmlTextWriter wrt){
			wrt.WriteAttributeString(CATTR_NAME, m_Name);
			if (m_Vendor != "") {
				wrt.WriteAttributeString(CATTR_VENDOR, m_Vendor);
			}
			if (m_DeviceIconFile != "") {
				wrt.WriteAttributeString(CATTR_DEVICEICON, m_DeviceIconFile);
			}
			wrt.WriteAttributeString(CATTR_ACTIVE, m_Active ? "1" : "0");
		}

		#region properties
		public String Id {
			get {
				return m_Id;
			}
		}

		public String Name {
			get {
				return m_Name;
			}
		}

		/// <summary>
		/// The vendor, "" when the list names none.
		/// </summary>
		public String Vendor {
			get {
				return m_Vendor;
			}
		}

		/// <summary>
		/// Full path of the device icon, "" when the list names none.
		/// </summary>
		public String DeviceIcon {
			get {
				if (m_DeviceIconFile == "") {
					return "";
				}
				return Path.Combine((m_DataPath != null) ? m_DataPath : "", m_DeviceIconFile);
			}
		}

		public Boolean Active {
			get {
				return m_Active;
			}
		}
		#endregion
	}
}

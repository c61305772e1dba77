using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;

namespace SELBERO.DTM.DeviceDescription{
	/// <summary>
	/// The device types a DTM supports, read from the file DeviceList.xml:
	/// &lt;DeviceList&gt;&lt;Device id=".." name=".." Vendor=".." DeviceIcon=".." active="1" .../&gt;&lt;/DeviceList&gt;.
	/// The file is looked for in the device list folder, then in the alternate path. Derived
	/// lists create their own descriptor class in NewDeviceDescriptor.
	/// </summary>
	[ComVisible(false)]
	public class DeviceDescriptorList{
		public const String CDEVICELISTFILE = "DeviceList.xml";
		private const String CELEMENT_DEVICE = "Device";
		private const String CATTR_ID = "id";

		private List<DeviceDescriptor> m_Descriptors = new List<DeviceDescriptor>();

		//---------------------------------------------
		/// <summary>
		/// With onlyactive, devices whose active attribute says no are left out. A list file that
		/// is not found gives an empty list.
		/// </summary>
		public DeviceDescriptorList(String devicelistdir, String alternatepath, Boolean onlyactive){
			String dir = devicelistdir;
			String file = Path.Combine((dir != null) ? dir : "", CDEVICELISTFILE);

			if (!File.Exists(file) && !String.IsNullOrEmpty(alternatepath)) {
				dir = alternatepath;
				file = Path.Combine(dir, CDEVICELISTFILE);
			}
			if (File.Exists(file)) {
				XmlDocument document = new XmlDocument();
				document.XmlResolver = null;
				document.Load(file);

				Int32 position = 0;
				foreach (XmlNode node in document.DocumentElement.ChildNodes) {
					XmlElement element = node as XmlElement;
					if (element == null || element.Name != CELEMENT_DEVICE) {
						continue;
					}
					position++;
					if (onlyactive && !DeviceDescriptor.IsActive(element)) {
						continue;
					}
					String id = element.HasAttribute(CATTR_ID) ? element.GetAttribute(CATTR_ID) : position.ToString();
					m_Descriptors.Add(NewDeviceDescriptor(element, dir, id));
				}
			}
		}

		/// <summary>
		/// Creates the descriptor of one Device element.
		/// </summary>
		protected virtual DeviceDescriptor NewDeviceDescriptor(XmlElement element, String devicelistdir, String id){
			return new DeviceDescriptor(element, devicelistdir, id);
		}

		/// <summary>
		/// The names of the devices in list order.
		/// </summary>
		public String[] GetDeviceNameList(){
			String[] names = new String[m_Descriptors.Count];
			for (Int32 i = 0; i < m_Descriptors.Count; i++) {
				names[i] = m_Descriptors[i].Name;
			}
			return names;
		}

		/// <summary>
		/// The descriptor of the named device, or null.
		/// </summary>
		public DeviceDescriptor GetDescriptionByName(String name){
			foreach (DeviceDescriptor descriptor in m_Descriptors) {
				if (descriptor.Name == name) {
					return descriptor;
				}
			}
			return null;
		}
	}
}

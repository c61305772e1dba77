// Stand-in for the CW generic base library (namespace CWGenericBase): what a DTM reports about
// itself to the frame: its parameters (GetParameters), its information with the device types it
// supports (GetInformation), each written as FDT XML.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using CWBaseDefinitions;

namespace CWGenericBase
{
	/// <summary>
	/// Name, vendor, version and date of a DTM or a device type, with its bus categories and
	/// languages; the common part of the infos below.
	/// </summary>
	public abstract class VersionInfo
	{
		public const string CNS_FDT = "x-schema:FDTDataTypesSchema.xml";

		private string m_Name = "";
		private string m_Vendor = "";
		private DTMACCESS m_Access = DTMACCESS.READ_ONLY;
		private string m_Version = "";
		private DateTime m_Date = DateTime.MinValue;
		private readonly List<string[]> m_BusCategories = new List<string[]>();
		private readonly List<string> m_Languages = new List<string>();

		protected void SetVersion(string name, string vendor, DTMACCESS access, string version, DateTime date)
		{
			m_Name = name ?? "";
			m_Vendor = vendor ?? "";
			m_Access = access;
			m_Version = version ?? "";
			m_Date = date;
		}

		public string Name { get { return m_Name; } }
		public string Vendor { get { return m_Vendor; } }
		public DTMACCESS Access { get { return m_Access; } }

		public string Version
		{
			get { return m_Version; }
			set { m_Version = value; }
		}

		public DateTime Date { get { return m_Date; } }

		/// <summary>
		/// Bus categories as { guid, name, commType }.
		/// </summary>
		public IList<string[]> BusCategories { get { return m_BusCategories; } }

		/// <summary>
		/// Language ids (LCID as text).
		/// </summary>
		public IList<string> Languages { get { return m_Languages; } }

		public void AddBusCategory(string guid, string name, COMMTYPE commtype)
		{
			m_BusCategories.Add(new string[] { guid, name, commtype.ToString() });
		}

		protected void AddLanguageId(string languageid)
		{
			if (!m_Languages.Contains(languageid))
				m_Languages.Add(languageid);
		}

		/// <summary>
		/// fdt:VersionInformation, fdt:BusCategories and fdt:Languages.
		/// </summary>
		protected void WriteVersion(XmlWriter xw, string description)
		{
			xw.WriteStartElement("fdt", "VersionInformation", CNS_FDT);
			xw.WriteAttributeString("name", m_Name);
			xw.WriteAttributeString("vendor", m_Vendor);
			xw.WriteAttributeString("version", m_Version);
			xw.WriteAttributeString("date", m_Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
			xw.WriteAttributeString("access", m_Access == DTMACCESS.READ_ONLY ? "readOnly" : "readWrite");
			if (!string.IsNullOrEmpty(description))
				xw.WriteAttributeString("description", description);
			xw.WriteEndElement();

			xw.WriteStartElement("fdt", "BusCategories", CNS_FDT);
			foreach (string[] category in m_BusCategories)
			{
				xw.WriteStartElement("fdt", "BusCategory", CNS_FDT);
				xw.WriteAttributeString("busCategory", category[0]);
				xw.WriteAttributeString("name", category[1]);
				xw.WriteAttributeString("commType", category[2].ToLowerInvariant());
				xw.WriteEndElement();
			}
			xw.WriteEndElement();

			xw.WriteStartElement("fdt", "Languages", CNS_FDT);
			foreach (string language in m_Languages)
			{
				xw.WriteStartElement("fdt", "Language", CNS_FDT);
				xw.WriteAttributeString("languageId", language);
				xw.WriteEndElement();
			}
			xw.WriteEndElement();
		}

		/// <summary>
		/// An FDT document with the given default namespace, filled by write.
		/// </summary>
		protected static string MakeDocument(string schema, Action<XmlWriter> write)
		{
			StringWriter sw = new StringWriter(CultureInfo.InvariantCulture);
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.OmitXmlDeclaration = true;
			using (XmlWriter xw = XmlWriter.Create(sw, settings))
			{
				xw.WriteStartElement("FDT", schema);
				xw.WriteAttributeString("xmlns", "fdt", null, CNS_FDT);
				write(xw);
				xw.WriteEndElement();
			}
			return sw.ToString();
		}
	}

	/// <summary>
	/// Parameters the DTM reports about itself (IDtm.GetParameters): version information,
	/// description, languages, bus categories and the tag of the DTM instance.
	/// </summary>
	public class ParameterInfo : VersionInfo
	{
		public const string CSCHEMA = "x-schema:DTMParameterSchema.xml";

		private string m_Description = "";
		private string m_Tag = "";

		public void Initialize(string name, string vendor, DTMACCESS access, string version, DateTime date)
		{
			SetVersion(name, vendor, access, version, date);
		}

		public string Description
		{
			get { return m_Description; }
			set { m_Description = value ?? ""; }
		}

		public string Tag
		{
			get { return m_Tag; }
			set { m_Tag = value ?? ""; }
		}

		public void AddLanguage(LANGUAGE_ID languageid)
		{
			AddLanguageId(((int)languageid).ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// FDT/DtmDevice with the tag as fdt:tag.
		/// </summary>
		public string ToXml()
		{
			return MakeDocument(CSCHEMA, delegate(XmlWriter xw)
			{
				xw.WriteStartElement("DtmDevice", CSCHEMA);
				xw.WriteAttributeString("tag", CNS_FDT, m_Tag);
				WriteVersion(xw, m_Description);
				xw.WriteEndElement();
			});
		}
	}

	/// <summary>
	/// One device type a DTM supports, with the ids by which a frame recognises the device.
	/// </summary>
	public class DeviceTypeInfo : VersionInfo
	{
		private readonly string m_ManufacturerId;
		private readonly string m_DeviceTypeId;
		private readonly string m_AdditionalId;
		private string m_Icon = "";
		/// <summary>
		/// Further description of the device type (device description file information).
		/// </summary>
		private string _strGSDInfo = "";

		public DeviceTypeInfo(string name, string vendor, string manufacturerid, string devicetypeid, string additionalid,
			DTMACCESS access, string version, DateTime date)
		{
			SetVersion(name, vendor, access, version, date);
			m_ManufacturerId = manufacturerid ?? "";
			m_DeviceTypeId = devicetypeid ?? "";
			m_AdditionalId = additionalid ?? "";
		}

		public string ManufacturerId { get { return m_ManufacturerId; } }
		public string DeviceTypeId { get { return m_DeviceTypeId; } }
		public string Icon { get { return m_Icon; } }
		public string GSDInfo { get { return _strGSDInfo; } }

		public void AddLanguage(string languageid)
		{
			AddLanguageId(languageid);
		}

		/// <summary>
		/// Path of the device type's icon file.
		/// </summary>
		public void SetIcon(string iconfile)
		{
			m_Icon = iconfile ?? "";
		}

		/// <summary>
		/// fdt:DtmDeviceType with its version information and ids.
		/// </summary>
		internal void WriteXml(XmlWriter xw)
		{
			xw.WriteStartElement("fdt", "DtmDeviceType", CNS_FDT);
			xw.WriteAttributeString("manufacturerId", m_ManufacturerId);
			xw.WriteAttributeString("deviceTypeId", m_DeviceTypeId);
			if (m_AdditionalId != "")
				xw.WriteAttributeString("additionalId", m_AdditionalId);
			if (m_Icon != "")
				xw.WriteAttributeString("icon", m_Icon);
			WriteVersion(xw, _strGSDInfo);
			xw.WriteEndElement();
		}
	}

	/// <summary>
	/// The DTM's own version information and the device types it supports
	/// (IDtmInformation.GetInformation).
	/// </summary>
	public class InformationInfo : VersionInfo
	{
		public const string CSCHEMA = "x-schema:DTMInformationSchema.xml";

		private readonly List<DeviceTypeInfo> m_DeviceTypes = new List<DeviceTypeInfo>();

		public void Initialize(string name, string vendor, DTMACCESS access, string version, DateTime date)
		{
			SetVersion(name, vendor, access, version, date);
		}

		public IList<DeviceTypeInfo> DeviceTypes { get { return m_DeviceTypes; } }

		public void AddDeviceType(DeviceTypeInfo devicetype)
		{
			m_DeviceTypes.Add(devicetype);
		}

		/// <summary>
		/// FDT/DtmInfo with the DTM's version information and its fdt:DtmDeviceType list.
		/// </summary>
		public string ToXml()
		{
			return MakeDocument(CSCHEMA, delegate(XmlWriter xw)
			{
				xw.WriteStartElement("DtmInfo", CSCHEMA);
				WriteVersion(xw, null);
				xw.WriteStartElement("DtmDeviceTypes", CSCHEMA);
				foreach (DeviceTypeInfo devicetype in m_DeviceTypes)
					devicetype.WriteXml(xw);
				xw.WriteEndElement();
				xw.WriteEndElement();
			});
		}
	}
}

// Stand-in for the CW generic base library (namespace CWGenericBase): the list of functions a
// DTM offers to the frame, and its FDT XML (IDtm.GetFunctions).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using CWBaseDefinitions;

namespace CWGenericBase
{
	public class FunctionInfo
	{
		/// <summary>
		/// One function: its label and name, id, status and features, the ProgID and init
		/// string of the module behind it, and the data set it works on.
		/// </summary>
		public class FunctionEntry
		{
			public string Label;
			public string Name;
			public string Description;
			public int FunctionId;
			public STATUS Status;
			public FEATURE Feature;
			public string ProgID;
			public string InitString;
			public DATASET DataSet;
			/// <summary>
			/// Standard function of FDT this entry is, or 0 for a function of the DTM's own.
			/// </summary>
			public APPLIDS ApplicationId;
		}

		public const string CSCHEMA = "x-schema:DTMFunctionsSchema.xml";

		private readonly List<FunctionEntry> m_Entries = new List<FunctionEntry>();

		public IList<FunctionEntry> Entries
		{
			get { return m_Entries; }
		}

		public FunctionEntry AddUserFunction(string label, string name, string description, int functionId, STATUS status, FEATURE feature, string progId, string initString, DATASET dataset)
		{
			FunctionEntry entry = new FunctionEntry();
			entry.Label = label;
			entry.Name = name;
			entry.Description = description;
			entry.FunctionId = functionId;
			entry.Status = status;
			entry.Feature = feature;
			entry.ProgID = progId;
			entry.InitString = initString;
			entry.DataSet = dataset;
			m_Entries.Add(entry);
			return entry;
		}

		/// <summary>
		/// A function whose user interface is the control with the ProgID guiProgId (given for
		/// CREATEGUI functions); an empty guiProgId keeps progId.
		/// </summary>
		public FunctionEntry AddUserFunction(string label, string name, string description, int functionId, STATUS status, FEATURE feature, string progId, string initString, DATASET dataset, string guiProgId)
		{
			return AddUserFunction(label, name, description, functionId, status, feature,
				string.IsNullOrEmpty(guiProgId) ? progId : guiProgId, initString, dataset);
		}

		/// <summary>
		/// One of FDT's standard functions (its label is the frame's).
		/// </summary>
		public FunctionEntry AddStandardFunction(APPLIDS applicationId, string name, string description, int functionId, STATUS status, FEATURE feature, string progId, string initString, DATASET dataset, string guiProgId)
		{
			FunctionEntry entry = AddUserFunction("", name, description, functionId, status, feature, progId, initString, dataset, guiProgId);
			entry.ApplicationId = applicationId;
			return entry;
		}

		public void Clear()
		{
			m_Entries.Clear();
		}

		/// <summary>
		/// FDT/Functions with one Function element per entry; its flags are attributes "1"/"0".
		/// </summary>
		public string ToXml()
		{
			StringWriter sw = new StringWriter(CultureInfo.InvariantCulture);
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.OmitXmlDeclaration = true;
			using (XmlWriter xw = XmlWriter.Create(sw, settings))
			{
				xw.WriteStartElement("FDT", CSCHEMA);
				xw.WriteAttributeString("xmlns", "fdt", null, VersionInfo.CNS_FDT);
				xw.WriteStartElement("Functions", CSCHEMA);
				foreach (FunctionEntry entry in m_Entries)
				{
					xw.WriteStartElement("Function", CSCHEMA);
					xw.WriteAttributeString("functionId", entry.FunctionId.ToString(CultureInfo.InvariantCulture));
					xw.WriteAttributeString("label", entry.Label ?? "");
					if (entry.ApplicationId != 0)
						xw.WriteAttributeString("applicationId", entry.ApplicationId.ToString());
					if (!string.IsNullOrEmpty(entry.ProgID))
						xw.WriteAttributeString("progId", entry.ProgID);
					WriteFlag(xw, "implemented", (entry.Status & STATUS.IMPLEMENTED) != 0);
					WriteFlag(xw, "connected", (entry.Status & STATUS.CONNECTED) != 0);
					WriteFlag(xw, "notConnected", (entry.Status & STATUS.NOT_CONNECTED) != 0);
					WriteFlag(xw, "dialogOpened", (entry.Status & STATUS.DIALOGOPENED) != 0);
					WriteFlag(xw, "defaultAction", (entry.Feature & FEATURE.DEFAULT_ACTION) != 0);
					WriteFlag(xw, "noGui", (entry.Feature & FEATURE.NOGUI) != 0);
					WriteFlag(xw, "createGui", (entry.Feature & FEATURE.CREATEGUI) != 0);
					xw.WriteEndElement();
				}
				xw.WriteEndElement();
				xw.WriteEndElement();
			}
			return sw.ToString();
		}

		private static void WriteFlag(XmlWriter xw, string name, bool value)
		{
			xw.WriteAttributeString(name, value ? "1" : "0");
		}

		/// <summary>
		/// The function with this id, or null.
		/// </summary>
		public FunctionEntry GetFunctionEntry(int functionId)
		{
			foreach (FunctionEntry entry in m_Entries)
			{
				if (entry.FunctionId == functionId)
					return entry;
			}
			return null;
		}
	}
}

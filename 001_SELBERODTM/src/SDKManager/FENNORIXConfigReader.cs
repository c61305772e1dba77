/*
 * Loads SDKConf.xml from the DTM directory, validating it against SDKConf.xsd in the same
 * directory, and answers lookups of GUI and SDK module entries from the loaded document. Call
 * LoadSDKConfig before the other methods, because each of them queries _xmlSDKConf, which is
 * assigned only during loading. GetModuleInfo fills caller-owned hashtables with one record per
 * module element. The ProgId getters run a single XPath query built from a template with the id
 * substituted, and they return an empty string when no element matches.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Collections;

namespace SELBERO.DTM.SDKManager
{
	/// <summary>
	/// Reader for SDKConf.xml.
	/// </summary>
	internal class FENNORIXConfigReader
	{
		#region Private variables
		/// <summary>
		/// Loaded configuration; assigned only inside validateSDKConfig and read by every lookup
		/// method.
		/// </summary>
		protected XmlDocument _xmlSDKConf = null;
		private string c_strSDKConfName = "SDKConf.xml";
		private string c_strSDKConfSchemaName = "SDKConf.xsd";
		private bool m_bLoadedSuccessfully = false;
		private string c_strSDKXPathProgId = "//GUI[@functionID=\"{0}\"]/ProgID";
		/// <summary>
		/// Selects the value attribute node itself, so callers read its Value; the SDKModule
		/// template below works the same way.
		/// </summary>
		private string c_strSDKGUIProgIdByModuleId = "//GUI[@id=\"{0}\"]/ProgID/@value";
		private string c_strSDKProgIdByModuleId = "//SDKModule[@id=\"{0}\"]/ProgID/@value";
		private string c_strSDKXPathProgIdValue = "value";
		#endregion

		#region .ctor
		public FENNORIXConfigReader()
		{
		}
		#endregion

		#region Public properties
		public bool LoadedSuccessfully
		{
			get { return m_bLoadedSuccessfully; }
		}
		#endregion
		#region Public methods
		/// <summary>
		/// Returns true only when SDKConf.xml exists in strDtmPath and validates against the
		/// schema; an empty path returns false without touching the disk. The flag is rewritten on
		/// every call, so a failed reload reports false even if an earlier document is still
		/// loaded.
		/// </summary>
		public bool LoadSDKConfig(string strDtmPath)
		{
			bool bSuccess = false;
			if (strDtmPath != "")
			{
				// Trailing separators are trimmed and one is added back, so "C:\dtm" and
				// "C:\dtm\\" both give "C:\dtm\SDKConf.xml".
				string strConfDir = strDtmPath.TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
				string strSDKConf = strConfDir + c_strSDKConfName;
				string strSDKConfSchema = strConfDir + c_strSDKConfSchemaName;
				// validate and load SDKConf.Xml
				if ((strSDKConf != null) && (File.Exists(strSDKConf) == true))
				{
					if (validateSDKConfig(strSDKConf, strSDKConfSchema) == true)
						bSuccess = true;
				}
			}
			// store result
			m_bLoadedSuccessfully = bSuccess;
			return bSuccess;
		}
		#endregion

		/// <summary>
		/// Opens both files first, so a missing schema or data file fails before any reader is
		/// built. The document is then loaded through a schema-validating reader. No validation
		/// handler is attached, so a schema violation throws during Load and is caught as a
		/// failure.
		/// </summary>
		private bool validateSDKConfig(string strFileName, string strSchemaName)
		{
			bool bSuccess = true;
			XmlValidatingReader reader;
			XmlSchema schema;

			FileStream streamDataFile = null;
			FileStream streamSchemaFile = null;

			try
			{
				streamSchemaFile = File.OpenRead(strSchemaName);
				streamDataFile = File.OpenRead(strFileName);
			}
			catch
			{
				bSuccess = false;
			}
			if (bSuccess == true)
			{
				reader = new XmlValidatingReader(streamDataFile, XmlNodeType.Element, null);
				// A null resolver stops the reader from fetching external resources that the
				// document references.
				reader.XmlResolver = null;
				try
				{
					schema = XmlSchema.Read(streamSchemaFile, null);
					reader.Schemas.Add(schema);
					reader.ValidationType = ValidationType.Schema;

					_xmlSDKConf = new XmlDocument();
					_xmlSDKConf.Load(reader);
				}
				catch
				{
					bSuccess = false;
				}
				// Both streams are closed whether or not the load succeeded.
				streamDataFile.Close();
				streamSchemaFile.Close();

			}
			return bSuccess;
		}

		/// <summary>
		/// Adds one entry per GUI or SDKModule element that has an id, keyed by that id; elements
		/// without an id are skipped. Hashtable.Add throws on a duplicate id within the same table,
		/// and a non-numeric functionID throws from Convert.ToInt32; otherwise the method returns
		/// true.
		/// </summary>
		public bool GetModuleInfo(Hashtable GUITemplates, Hashtable SDKTemplates)
		{
			XmlNodeList selectedNodes;
			XmlNode node, nodeAttribute;
			SDKGUIModuleDataType guiData;
			SDKModuleDataType sdkData;

			selectedNodes = _xmlSDKConf.SelectNodes(@"//GUI");
			foreach (XmlNode nFunction in selectedNodes)
			{
				node = nFunction.SelectSingleNode(@"@id");
				if (node != null)
				{
					guiData = new SDKGUIModuleDataType();
					guiData.nameModule = node.InnerText;
					nodeAttribute = nFunction.SelectSingleNode(@"@functionID");
					if (nodeAttribute != null)
						guiData.functionId = Convert.ToInt32(nodeAttribute.InnerText);
					nodeAttribute = nFunction.SelectSingleNode(@"ProgID/@value");
					if (nodeAttribute != null)
						guiData.strProgID = nodeAttribute.InnerText;
					nodeAttribute = nFunction.SelectSingleNode(@"Initialization/@value");
					if (nodeAttribute != null)
						guiData.strInitString = nodeAttribute.InnerText;
					nodeAttribute = nFunction.SelectSingleNode(@"Label/@value");
					if (nodeAttribute != null)
						guiData.strLabel = nodeAttribute.InnerText;
					nodeAttribute = nFunction.SelectSingleNode(@"IsOnline/@value");
					// Only the exact text "1" gives true; "true" or "yes" give false.
					if (nodeAttribute != null)
						guiData.bIsOnline = (nodeAttribute.InnerText == "1" ? true : false);
					nodeAttribute = nFunction.SelectSingleNode(@"IsPrintable/@value");
					if (nodeAttribute != null)
						guiData.bIsPrintable = (nodeAttribute.InnerText == "1" ? true : false);
					nodeAttribute = nFunction.SelectSingleNode(@"RequiresOnline/@value");
					if (nodeAttribute != null)
						guiData.bRequiresOnline = (nodeAttribute.InnerText == "1" ? true : false);
					GUITemplates.Add(guiData.nameModule, guiData);
				}
			}
			selectedNodes = _xmlSDKConf.SelectNodes(@"//SDKModule");
			foreach (XmlNode sModule in selectedNodes)
			{
				node = sModule.SelectSingleNode(@"@id");
				if (node != null)
				{
					sdkData = new SDKModuleDataType();
					sdkData.nameModule = node.InnerText;
					nodeAttribute = sModule.SelectSingleNode(@"ProgID/@value");
					if (nodeAttribute != null)
						sdkData.strProgID = nodeAttribute.InnerText;
					nodeAttribute = sModule.SelectSingleNode(@"Initialization/@value");
					if (nodeAttribute != null)
						sdkData.strInitString = nodeAttribute.InnerText;
					SDKTemplates.Add(sdkData.nameModule, sdkData);
				}
			}
			return true;
		}

		/// <summary>
		/// Get ProgId of Function module.
		/// </summary>
		/// <param name="strFunctionId">Given FunctionId</param>
		/// <returns>ProgId, EmptyString if not found</returns>
		public string GetSDKProgId(string strFunctionId)
		{
			string strSDKProgId = "";

			if (strFunctionId != "")
			{
				string strXPath = c_strSDKXPathProgId;
				strXPath = strXPath.Replace("{0}", strFunctionId);
				XmlNode nProgId = _xmlSDKConf.SelectSingleNode(strXPath);
				if (nProgId != null)
				{
					nProgId = nProgId.Attributes.GetNamedItem(c_strSDKXPathProgIdValue);
					strSDKProgId = nProgId.Value;
				}
			}
			return strSDKProgId;
		}

		/// <summary>
		/// Searches GUI modules for the id first and falls back to SDKModule entries; a null id, or
		/// an id found in neither, returns an empty string.
		/// </summary>
		public string GetSDKProgIdByModuleId(string strModuleId)
		{
			string strSDKProgId = "";
			string strXPath = c_strSDKGUIProgIdByModuleId;

			if (strModuleId != null)
			{
				// first look for a GUI module with the given id
				strXPath = strXPath.Replace("{0}", strModuleId);
				XmlNode nProgId = _xmlSDKConf.SelectSingleNode(strXPath);
				if (nProgId != null)
				{
					strSDKProgId = nProgId.Value;
				}
				else
				{
					// try to find a progid for inner sdk of a shown page
					strXPath = c_strSDKProgIdByModuleId;
					strXPath = strXPath.Replace("{0}", strModuleId);
					nProgId = _xmlSDKConf.SelectSingleNode(strXPath);
					if (nProgId != null)
					{
						strSDKProgId = nProgId.Value;
					}
				}
            }
            return strSDKProgId;
		}
	}
}

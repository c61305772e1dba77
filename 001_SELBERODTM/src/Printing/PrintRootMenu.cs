using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using CWGenericBase;
using CWBaseDefinitions;
using SELBERO.DTM.BusinessObject;

namespace SELBERO.DTM.Printing{
	/// <summary>
	/// A node of the printed documentation: a menu (a page of the DTM) with its variables and
	/// menus below it, or a variable.
	/// </summary>
	[ComVisible(false)]
	public class PrintMenuNode{
		private enumPrintNodeType m_NodeType;
		private String m_Name;
		private Int32 m_VariableId;
		private List<PrintMenuNode> m_Nodes = new List<PrintMenuNode>();

		//---------------------------------------------
		protected PrintMenuNode(enumPrintNodeType nodetype, String name, Int32 variableid){
			m_NodeType = nodetype;
			m_Name = name;
			m_VariableId = variableid;
		}

		public enumPrintNodeType NodeType {
			get {
				return m_NodeType;
			}
		}

		/// <summary>
		/// Name of the menu or variable; its label is the label of this name.
		/// </summary>
		public String Name {
			get {
				return m_Name;
			}
		}

		public List<PrintMenuNode> Nodes {
			get {
				return m_Nodes;
			}
		}

		/// <summary>
		/// A menu below this one with the variables of the given ids, in this order.
		/// </summary>
		public PrintMenuNode AddMenu(String name, params Int32[] variableids){
			PrintMenuNode menu = new PrintMenuNode(enumPrintNodeType.Menu, name, 0);
			foreach (Int32 id in variableids) {
				menu.m_Nodes.Add(new PrintMenuNode(enumPrintNodeType.Variable, null, id));
			}
			m_Nodes.Add(menu);
			return menu;
		}

		/// <summary>
		/// Menu element with a label, or Variable element with label, value and unit from the
		/// data set the user works on. An enumerated value is written as the text of its item.
		/// </summary>
		internal void WriteXml(XmlWriter xw, BaseBo bo){
			if (m_NodeType == enumPrintNodeType.Variable) {
				String[] texts = GetVariableTexts(bo);
				if (texts != null) {
					xw.WriteStartElement("Variable", PrintRootMenu.CSCHEMA);
					xw.WriteAttributeString("name", texts[0]);
					xw.WriteAttributeString("label", texts[1]);
					xw.WriteAttributeString("value", texts[2]);
					xw.WriteAttributeString("unit", texts[3]);
					xw.WriteEndElement();
				}
			} else {
				xw.WriteStartElement("Menu", PrintRootMenu.CSCHEMA);
				xw.WriteAttributeString("name", m_Name);
				xw.WriteAttributeString("label", bo.GetLangString(m_Name, m_Name));
				foreach (PrintMenuNode node in m_Nodes) {
					node.WriteXml(xw, bo);
				}
				xw.WriteEndElement();
			}
		}

		/// <summary>
		/// Name, label, value and unit of a variable node from the data set the user works on (an
		/// enumerated value as the text of its item); null when the variable does not exist.
		/// </summary>
		private String[] GetVariableTexts(BaseBo bo){
			CWGenericDataType obj = bo.GetObject(DATASET.DATASET, m_VariableId);
			if (obj == null) {
				return null;
			}
			String value = obj.String;
			if (obj.DataType == DATATYPES.tt_ENUM) {
				value = bo.GetLangString(obj.Name + "." + value, value);
			}
			return new String[] { obj.Name, bo.GetLangString(obj.Name, obj.Name), value, obj.Unit ?? "" };
		}

		/// <summary>
		/// The same as WriteXml for a reader: a menu is a heading (level; menus below it one level
		/// more) with a table of its variables' label, value and unit.
		/// </summary>
		internal void WriteHtml(XmlWriter xw, BaseBo bo, Int32 level){
			xw.WriteElementString("h" + Math.Min(level, 6).ToString(CultureInfo.InvariantCulture), bo.GetLangString(m_Name, m_Name));
			xw.WriteStartElement("table");
			foreach (PrintMenuNode node in m_Nodes) {
				String[] texts = (node.m_NodeType == enumPrintNodeType.Variable) ? node.GetVariableTexts(bo) : null;
				if (texts != null) {
					xw.WriteStartElement("tr");
					xw.WriteElementString("td", texts[1]);
					xw.WriteElementString("td", texts[2]);
					xw.WriteElementString("td", texts[3]);
					xw.WriteEndElement();
				}
			}
			xw.WriteFullEndElement();
			foreach (PrintMenuNode node in m_Nodes) {
				if (node.m_NodeType != enumPrintNodeType.Variable) {
					node.WriteHtml(xw, bo, level + 1);
				}
			}
		}
	}

	/// <summary>
	/// The printable menu of a DTM function: its root menu with the pages below, written as FDT
	/// documentation XML (IDtmDocumentation).
	/// </summary>
	[ComVisible(false)]
	public class PrintRootMenu : PrintMenuNode{
		public const String CSCHEMA = "x-schema:DTMDocumentationSchema.xml";
		private const String CNS_FDT = "x-schema:FDTDataTypesSchema.xml";

		private BaseBo m_Bo;

		//---------------------------------------------
		public PrintRootMenu(BaseBo bo, String name) : base(enumPrintNodeType.RootMenu, name, 0){
			m_Bo = bo;
		}

		/// <summary>
		/// The documentation of the DTM's device: FDT/DtmDocumentation with the device type, the
		/// tag of the instance and the date, and the root menu with its pages. "" when the menu
		/// holds no page.
		/// </summary>
		public String GetPrintXml(CWBaseDTM dtm){
			if (Nodes.Count == 0) {
				return "";
			}
			StringWriter sw = new StringWriter(CultureInfo.InvariantCulture);
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.OmitXmlDeclaration = true;
			using(XmlWriter xw = XmlWriter.Create(sw, settings)) {
				xw.WriteStartElement("FDT", CSCHEMA);
				xw.WriteAttributeString("xmlns", "fdt", null, CNS_FDT);
				xw.WriteStartElement("DtmDocumentation", CSCHEMA);
				xw.WriteAttributeString("deviceType", dtm.DtmDeviceName);
				xw.WriteAttributeString("tag", CNS_FDT, dtm.SystemTag);
				xw.WriteAttributeString("date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
				WriteXml(xw, m_Bo);
				xw.WriteEndElement();
				xw.WriteEndElement();
			}
			return sw.ToString();
		}

		/// <summary>
		/// The documentation as a page to print: the root menu's label as title, the device type,
		/// tag and date, then each page with its values. "" when the menu holds no page.
		/// </summary>
		public String GetPrintHtml(CWBaseDTM dtm){
			if (Nodes.Count == 0) {
				return "";
			}
			StringWriter sw = new StringWriter(CultureInfo.InvariantCulture);
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.OmitXmlDeclaration = true;
			using(XmlWriter xw = XmlWriter.Create(sw, settings)) {
				String title = m_Bo.GetLangString(Name, Name);
				xw.WriteStartElement("html");
				xw.WriteStartElement("head");
				xw.WriteStartElement("meta");
				xw.WriteAttributeString("charset", "utf-8");
				xw.WriteEndElement();
				xw.WriteElementString("title", dtm.DtmDeviceName + " - " + title);
				xw.WriteEndElement();
				xw.WriteStartElement("body");
				xw.WriteElementString("h1", dtm.DtmDeviceName + " - " + title);
				xw.WriteElementString("p", dtm.SystemTag + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
				foreach (PrintMenuNode node in Nodes) {
					if (node.NodeType != enumPrintNodeType.Variable) {
						node.WriteHtml(xw, m_Bo, 2);
					}
				}
				xw.WriteEndElement();
				xw.WriteEndElement();
			}
			return sw.ToString();
		}
	}
}

// Stand-in for the CW generic base library (namespace CWGenericBase): XPath lookup in an FDT XML
// document with the document's namespaces bound to prefixes.
using System.Xml;
using CWBaseDefinitions;

namespace CWGenericBase
{
	/// <summary>
	/// Parses an XML text once. The root's default namespace is bound to the prefix "x", every
	/// prefix declared on the root (such as "fdt") to its own namespace. A text that does not
	/// parse finds nothing.
	/// </summary>
	public class XmlSeeker
	{
		private XmlDocument m_Document = null;
		private XmlNamespaceManager m_NamespaceManager = null;

		public XmlSeeker(string xml)
		{
			try
			{
				XmlDocument document = new XmlDocument();
				document.XmlResolver = null;
				document.LoadXml(xml);
				m_NamespaceManager = new XmlNamespaceManager(document.NameTable);
				BaseFunctions.InitializeXMLNSManager(ref m_NamespaceManager, document.DocumentElement, "x");
				m_Document = document;
			}
			catch (XmlException)
			{
				m_Document = null;
			}
		}

		/// <summary>
		/// The first node the path selects, or null.
		/// </summary>
		public XmlNode SelectSingleNode(string xpath)
		{
			if (m_Document == null)
				return null;
			return m_Document.SelectSingleNode(xpath, m_NamespaceManager);
		}
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;
using SELBERO.Language.Data;

namespace SELBERO.Language{
	/// <summary>
	/// Localized labels, read from the label file Labels.xml in the data path:
	/// <code>
	/// &lt;Labels&gt;
	///   &lt;Language id="1033" name="en"/&gt;
	///   &lt;Language id="1031" name="de"/&gt;
	///   &lt;Label scope="frmExport" key="FilterCsv"&gt;
	///     &lt;Text lang="en"&gt;CSV Files&lt;/Text&gt;
	///     &lt;Text lang="de"&gt;CSV-Dateien&lt;/Text&gt;
	///   &lt;/Label&gt;
	/// &lt;/Labels&gt;
	/// </code>
	/// A Label without scope belongs to the scope GLOBAL. Without the file there are no labels
	/// and no supported languages.
	/// </summary>
	[ComVisible(false)]
	public class DianavLoc{
		public const String CLABELFILE = "Labels.xml";
		/// <summary>
		/// Language used when a label has no text in the requested one.
		/// </summary>
		public const String CDEFAULTLANGUAGE = "en";
		public const String CSCOPE_GLOBAL = "GLOBAL";

		private List<LangItem> m_SupportedLanguages = new List<LangItem>();
		private Dictionary<String, String> m_Labels = new Dictionary<String, String>();

		//---------------------------------------------
		public DianavLoc(String datapath){
			String filename = Path.Combine(datapath ?? "", CLABELFILE);
			if (File.Exists(filename)) {
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(filename);
				foreach (XmlElement xe in doc.SelectNodes("/Labels/Language")) {
					m_SupportedLanguages.Add(new LangItem(Int32.Parse(xe.GetAttribute("id")), xe.GetAttribute("name").ToLowerInvariant()));
				}
				foreach (XmlElement xeLabel in doc.SelectNodes("/Labels/Label")) {
					String scope = xeLabel.HasAttribute("scope") ? xeLabel.GetAttribute("scope") : CSCOPE_GLOBAL;
					String key = xeLabel.GetAttribute("key");
					foreach (XmlElement xeText in xeLabel.SelectNodes("Text")) {
						m_Labels[MakeKey(scope, key, xeText.GetAttribute("lang"))] = xeText.InnerText;
					}
				}
			}
		}

		/// <summary>
		/// The languages the label file names, in file order.
		/// </summary>
		public List<LangItem> SupportedLanguages {
			get {
				return m_SupportedLanguages;
			}
		}

		/// <summary>
		/// The ids of the supported languages, in file order.
		/// </summary>
		public List<Int32> GetSupportedLanguages(){
			List<Int32> ids = new List<Int32>();
			foreach (LangItem item in m_SupportedLanguages) {
				ids.Add(item.LanguageId);
			}
			return ids;
		}

		/// <summary>
		/// The label of key in scope (empty scope: GLOBAL) in the language languageid ("de", or
		/// "de-DE" which is tried as "de" too). Falls back to English, then to defaulttext.
		/// </summary>
		public String GetLabel(String key, String languageid, String defaulttext, String scope){
			String label;
			if (String.IsNullOrEmpty(scope)) {
				scope = CSCOPE_GLOBAL;
			}
			String language = (languageid ?? "").ToLowerInvariant();
			if (m_Labels.TryGetValue(MakeKey(scope, key, language), out label)) {
				return label;
			}
			Int32 dash = language.IndexOf('-');
			if (dash > 0 && m_Labels.TryGetValue(MakeKey(scope, key, language.Substring(0, dash)), out label)) {
				return label;
			}
			if (m_Labels.TryGetValue(MakeKey(scope, key, CDEFAULTLANGUAGE), out label)) {
				return label;
			}
			return defaulttext;
		}

		private static String MakeKey(String scope, String key, String language){
			return scope + "\n" + key + "\n" + language.ToLowerInvariant();
		}
	}
}

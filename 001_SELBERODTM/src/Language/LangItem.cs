using System;
using System.Runtime.InteropServices;

namespace SELBERO.Language.Data{
	/// <summary>
	/// One supported language: its Windows language id (1033 English, 1031 German, ...) and its
	/// two-letter name ("en", "de").
	/// </summary>
	[ComVisible(false)]
	public class LangItem{
		private Int32 m_LanguageId;
		private String m_LanguageString;

		public LangItem(Int32 languageid, String languagestring){
			m_LanguageId = languageid;
			m_LanguageString = languagestring;
		}

		public Int32 LanguageId {
			get {
				return m_LanguageId;
			}
		}

		public String LanguageString {
			get {
				return m_LanguageString;
			}
		}
	}
}

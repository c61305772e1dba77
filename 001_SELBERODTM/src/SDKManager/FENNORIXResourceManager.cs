using System;
using SELBERO.Language;

namespace SELBERO.DTM.SDKManager
{
	/// <summary>
	/// Internal resource manager, used when no external SDK resource module is configured. Its
	/// texts are the DTM's labels (DianavLoc of the data path) in the language last set:
	/// the label of a name is the label "name", its tooltip the label "name.Tooltip" and the
	/// text of enum item i the label "name.i", all in the given scope. The labels define no
	/// menus or enum item lists.
	/// </summary>
	internal class FENNORIXResourceManager
	{
		private const string CTOOLTIP_SUFFIX = ".Tooltip";

		private FENNORIXManager m_Owner;
		private DianavLoc m_DianavLoc = null;
		private string m_strLanguage = DianavLoc.CDEFAULTLANGUAGE;

		public FENNORIXResourceManager(FENNORIXManager Owner)
		{
			m_Owner = Owner;
		}

		/// <summary>
		/// The labels of the DTM's data path, read on first use.
		/// </summary>
		private DianavLoc Labels
		{
			get
			{
				if (m_DianavLoc == null)
				{
					m_DianavLoc = new DianavLoc(m_Owner.DDInformation.DataPath);
				}
				return m_DianavLoc;
			}
		}

		/// <summary>
		/// Language name ("en", "de") of the texts returned from now on.
		/// </summary>
		public void SetLanguage(string strLanguage)
		{
			m_strLanguage = strLanguage;
		}

		/// <summary>
		/// Label of a name; "" when there is none.
		/// </summary>
		public string GetLabelResource(string strScope, string strName)
		{
			return Labels.GetLabel(strName, m_strLanguage, "", strScope);
		}

		/// <summary>
		/// Tooltip of a name; "" when there is none.
		/// </summary>
		public string GetTooltipResource(string strScope, string strName)
		{
			return Labels.GetLabel(strName + CTOOLTIP_SUFFIX, m_strLanguage, "", strScope);
		}

		/// <summary>
		/// Text of enum item iIndex of a name; null when there is none.
		/// </summary>
		public string GetEnumItemResource(string strScope, string strName, int iIndex)
		{
			return Labels.GetLabel(strName + "." + iIndex.ToString(), m_strLanguage, null, strScope);
		}

		public object GetRootMenus(string strScope)
		{
			return null;
		}

		public object GetMenuElements(string strScope, string strMenuName)
		{
			return null;
		}

		public int[] GetEnumItems(string strObjectName)
		{
			return null;
		}
	}
}

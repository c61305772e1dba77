using System;
using System.Collections.Generic;

namespace SELBERO.PF.BaseUi.Classes
{
	/// <summary>
	/// An entry of the display tree: the display it shows, its caption (the label of its tree
	/// variable) and the entries below it, which the container shows as tabs.
	/// </summary>
	public class clsDisplayItem
	{
		private string m_VariableName;
		private string m_DisplayName;
		private string m_Caption;
		private int m_NodeLevel;
		private string[] m_DifferenceVariables;
		private bool m_DifferentState = false;
		private bool m_Changed = false;
		private List<clsDisplayItem> m_ChildList = new List<clsDisplayItem>();

		public clsDisplayItem(string variablename, int nodelevel, string displayname, string[] differencevariables)
		{
			m_VariableName = variablename;
			m_NodeLevel = nodelevel;
			m_DisplayName = displayname;
			m_DifferenceVariables = differencevariables ?? new string[0];
			m_Caption = variablename;
		}

		/// <summary>
		/// The variable whose label is the caption.
		/// </summary>
		public string VariableName
		{
			get { return m_VariableName; }
		}

		public int NodeLevel
		{
			get { return m_NodeLevel; }
		}

		public string DisplayName
		{
			get { return m_DisplayName; }
		}

		public string Caption
		{
			get { return m_Caption; }
			set { m_Caption = value; }
		}

		/// <summary>
		/// Variables whose device value and data set value are compared for DifferentState.
		/// </summary>
		public string[] DifferenceVariables
		{
			get { return m_DifferenceVariables; }
		}

		/// <summary>
		/// True while online and a compared variable differs from the device.
		/// </summary>
		public bool DifferentState
		{
			get { return m_DifferentState; }
			set { m_DifferentState = value; }
		}

		/// <summary>
		/// True while the display holds edits that are not written yet.
		/// </summary>
		public bool Changed
		{
			get { return m_Changed; }
			set { m_Changed = value; }
		}

		public List<clsDisplayItem> ChildList
		{
			get { return m_ChildList; }
		}
	}
}

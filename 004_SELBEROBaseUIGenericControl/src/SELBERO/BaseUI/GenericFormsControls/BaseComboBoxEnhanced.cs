using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SELBERO.BaseUI.GenericControl;

namespace SELBERO.BaseUI.GenericFormsControls
{
	/// <summary>
	/// BaseComboBox whose entries may come from an item variable, and which can ignore the mouse
	/// wheel so that scrolling a page does not change the value.
	/// </summary>
	[ComVisible(false)]
	public class BaseComboBoxEnhanced : BaseComboBox
	{
		private bool m_DisableMouseWheel = false;

		/// <summary>
		/// The variable that lists all possible entries ("key=text|..."). Usually not set for
		/// enumerators, whose entries are generated from their choice list.
		/// </summary>
		[DefaultValue("")]
		public string ItemVariable
		{
			get { return ItemVariableName; }
			set { ItemVariableName = value; }
		}

		[DefaultValue(false)]
		public bool DisableMouseWheel
		{
			get { return m_DisableMouseWheel; }
			set { m_DisableMouseWheel = value; }
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if (m_DisableMouseWheel)
			{
				HandledMouseEventArgs handled = e as HandledMouseEventArgs;
				if (handled != null)
				{
					handled.Handled = true;
				}
				return;
			}
			base.OnMouseWheel(e);
		}
	}
}

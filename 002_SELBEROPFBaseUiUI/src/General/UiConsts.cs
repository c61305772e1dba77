using System;
using System.Drawing;

namespace SELBERO.PF.BaseUi.General
{
	/// <summary>
	/// Colours of the user interface.
	/// </summary>
	public class UiConsts
	{
		/// <summary>
		/// The product colour: tree buttons and the caption of the selected tab.
		/// </summary>
		public static readonly Color CCOLOR_PFCOLOR = Color.FromArgb(0, 165, 135);

		/// <summary>
		/// Back colour of read-only fields.
		/// </summary>
		public static readonly Color CCOLOR_READONLY = Color.FromArgb(230, 234, 236);

		private UiConsts()
		{
		}
	}
}

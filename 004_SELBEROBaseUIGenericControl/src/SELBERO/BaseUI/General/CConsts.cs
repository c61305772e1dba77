using System;
using System.Drawing;

namespace SELBERO.BaseUI.General
{
	/// <summary>
	/// Constants shared by the base controls.
	/// </summary>
	public class CConsts
	{
		/// <summary>
		/// Foreground colour of a value that is waiting to be written.
		/// </summary>
		public static readonly Color CCOLOR_TOBEWRITTEN = Color.Blue;

		private CConsts()
		{
		}
	}
}

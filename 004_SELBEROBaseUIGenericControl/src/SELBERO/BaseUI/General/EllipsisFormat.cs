using System;

namespace SELBERO.BaseUI.General
{
	/// <summary>
	/// How CToolFunctions.CompactText shortens a text: not at all, or in the middle so that the
	/// end of a path (the file name) stays visible.
	/// </summary>
	public enum EllipsisFormat
	{
		None = 0,
		Path = 1,
	}
}

using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace SELBERO.BaseUI.Container
{
	/// <summary>
	/// COM registration of the DTM's user interface controls (the containers the frame creates
	/// by their ProgId).
	/// </summary>
	[ComVisible(false)]
	public static class FDTGuiContainerControl
	{
		private const string CREGKEY_CLSID = @"Software\Classes\CLSID\";
		private const string CREGKEY_CONTROL = "Control";

		/// <summary>
		/// Marks the class of the control as a control a frame can place (subkey "Control" of the
		/// class key of the current user).
		/// </summary>
		public static void ComRegisterGui(Type t)
		{
			using (RegistryKey classkey = Registry.CurrentUser.CreateSubKey(CREGKEY_CLSID + t.GUID.ToString("B")))
			{
				classkey.CreateSubKey(CREGKEY_CONTROL).Close();
			}
		}

		/// <summary>
		/// Removes what ComRegisterGui wrote.
		/// </summary>
		public static void ComUnregisterGui(Type t)
		{
			using (RegistryKey classkey = Registry.CurrentUser.OpenSubKey(CREGKEY_CLSID + t.GUID.ToString("B"), true))
			{
				if (classkey != null)
				{
					classkey.DeleteSubKeyTree(CREGKEY_CONTROL, false);
				}
			}
		}
	}
}

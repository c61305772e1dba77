using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace SELBERO.DTM.General{
	/// <summary>
	/// Reading the DTM's settings from the registry.
	/// </summary>
	[ComVisible(false)]
	public static class RegistryHelper{
		/// <summary>
		/// The value name of the key below root (key, then subkey when it is not empty);
		/// defaultvalue when the key or the value does not exist or cannot be read.
		/// Example: (CurrentUser, @"SOFTWARE\Vendor\DTMS\Dtm", "", "ExportSupported", "") gives
		/// the text stored there, or "".
		/// </summary>
		public static Object GetRegValue(RegistryKey root, String key, String subkey, String name, Object defaultvalue){
			String path = String.IsNullOrEmpty(subkey) ? key : key + "\\" + subkey;
			try {
				using(RegistryKey regkey = root.OpenSubKey(path, false)) {
					if (regkey != null) {
						Object value = regkey.GetValue(name);
						if (value != null) {
							return value;
						}
					}
				}
			} catch (System.Security.SecurityException) {
			} catch (UnauthorizedAccessException) {
			} catch (System.IO.IOException) {
			}
			return defaultvalue;
		}
	}
}

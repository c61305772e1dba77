using System;
using System.Globalization;
using System.Runtime.InteropServices;
using CWGenericBase;

namespace SELBERO.DTM.General{
	/// <summary>
	/// Hilfsfunktionen: localized labels, text splitting and byte/word packing (device data is
	/// high byte first).
	/// </summary>
	[ComVisible(false)]
	public static class ToolFunctions{
		/// <summary>
		/// The label of key in scope from the DTM's resources; defaulttext when there is none.
		/// The last two arguments are part of the call form and do not change the result.
		/// </summary>
		public static String GetLabel(CWResource resource, String scope, String key, String defaulttext, String unused, Boolean unused2){
			String label = null;
			if (resource != null) {
				label = resource.GetResourceLabel(scope, key);
			}
			return String.IsNullOrEmpty(label) ? defaulttext : label;
		}

		/// <summary>
		/// Returns the text before the first separator and leaves the text after it in text.
		/// Without a separator the whole text is returned and text becomes "".
		/// Example: "a=b=c" gives "a" and leaves "b=c".
		/// </summary>
		public static String NextString(ref String text, String separator){
			String result;
			Int32 pos = text.IndexOf(separator, StringComparison.Ordinal);
			if (pos < 0) {
				result = text;
				text = "";
			} else {
				result = text.Substring(0, pos);
				text = text.Substring(pos + separator.Length);
			}
			return result;
		}

		#region bits and bytes
		/// <summary>
		/// Sets bit (0..7) of data to value (0 clears, anything else sets).
		/// </summary>
		public static void PutBit(ref Byte data, Byte bit, Byte value){
			if (value == 0) {
				data = (Byte)(data & ~(1 << bit));
			} else {
				data = (Byte)(data | (1 << bit));
			}
		}

		/// <summary>
		/// Bit (0..7) of data as 0 or 1.
		/// </summary>
		public static Int32 GetBit(Byte data, Byte bit){
			return (data >> bit) & 1;
		}

		/// <summary>
		/// Word from high and low byte. Example: 0x01, 0xF4 give 500.
		/// </summary>
		public static Int32 MakeWord(Int32 high, Int32 low){
			return ((high & 0xFF) << 8) | (low & 0xFF);
		}

		/// <summary>
		/// Double word from high and low word. Example: 0x0001, 0x1170 give 70000.
		/// </summary>
		public static Int64 MakeDWord(Int32 high, Int32 low){
			return ((Int64)(high & 0xFFFF) << 16) | (Int64)(low & 0xFFFF);
		}

		public static Byte HighByte(Int32 value){
			return (Byte)((value >> 8) & 0xFF);
		}

		public static Byte LowByte(Int32 value){
			return (Byte)(value & 0xFF);
		}

		/// <summary>
		/// Bits 16..31 of value.
		/// </summary>
		public static Int32 HighWord(Int64 value){
			return (Int32)((value >> 16) & 0xFFFF);
		}

		/// <summary>
		/// Bits 0..15 of value.
		/// </summary>
		public static Int32 LowWord(Int64 value){
			return (Int32)(value & 0xFFFF);
		}

		/// <summary>
		/// Byte from its decimal text; empty text gives 0.
		/// </summary>
		public static Byte ToByte(String text){
			return String.IsNullOrEmpty(text) ? (Byte)0 : Convert.ToByte(text, CultureInfo.InvariantCulture);
		}
		#endregion
	}
}

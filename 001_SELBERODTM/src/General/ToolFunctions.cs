using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;
using Microsoft.Win32;
using CWGenericBase;
using CWBaseDefinitions;
using SELBERO.DTM.BusinessObject;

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

		/// <summary>
		/// Integer from its text (invariant; a decimal number is cut to its integer part); text
		/// that is no number gives 0. Example: "12" gives 12, "7.9" gives 7, "x" gives 0.
		/// </summary>
		public static Int32 ToInt(this String text){
			Int32 value;
			Double number;
			if (String.IsNullOrEmpty(text)) {
				return 0;
			}
			if (Int32.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value)) {
				return value;
			}
			if (Double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number)
				&& number >= Int32.MinValue && number <= Int32.MaxValue) {
				return (Int32)number;
			}
			return 0;
		}

		/// <summary>
		/// Integer from a value of any type (numbers, booleans, text as ToInt(String)); null or a
		/// value that does not convert gives 0.
		/// </summary>
		public static Int32 ToInt(Object value){
			if (value == null) {
				return 0;
			}
			if (value is String) {
				return ToInt((String)value);
			}
			try {
				return Convert.ToInt32(value, CultureInfo.InvariantCulture);
			} catch (FormatException) {
				return 0;
			} catch (InvalidCastException) {
				return 0;
			} catch (OverflowException) {
				return 0;
			}
		}
		#endregion

		#region enums, xml, registry
		/// <summary>
		/// The member of T named text (any case); defaultvalue when there is none.
		/// </summary>
		public static T ParseEnum<T>(String text, T defaultvalue) where T : struct{
			T value;
			if (!String.IsNullOrEmpty(text) && Enum.TryParse<T>(text.Trim(), true, out value) && Enum.IsDefined(typeof(T), value)) {
				return value;
			}
			return defaultvalue;
		}

		/// <summary>
		/// The attribute's value, or defaultvalue when the element does not have it.
		/// </summary>
		public static String GetXmlAttribute(this XmlElement element, String name, String defaultvalue){
			return (element != null && element.HasAttribute(name)) ? element.GetAttribute(name) : defaultvalue;
		}

		/// <summary>
		/// The value name of the key path below root as text; defaultvalue when the key or the
		/// value does not exist.
		/// </summary>
		public static String GetRegValue(RegistryKey root, String path, String name, String defaultvalue){
			return RegistryHelper.GetRegValue(root, path, "", name, defaultvalue).ToString();
		}
		#endregion

		#region messages
		/// <summary>
		/// Shows the message of key (the DTM's label, %1 replaced by text) as an error in the
		/// DTM's name.
		/// </summary>
		public static void ShowErrorMessage(CWBaseDTM dtm, String key, String text){
			BaseBo bo = dtm.BOModule as BaseBo;
			String message = (bo != null) ? bo.GetLangStringMsg(key, text) : key + ": " + text;
			dtm.Dialog.FdtMessageBox(message, MSGBOXTYPE.MB_TYPE_ERROR, MSGBOXBTNGROUP.MB_BTNGROUP_OK, MSGBOXBTN.MB_BTN_OK);
		}
		#endregion
	}
}

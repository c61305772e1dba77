// Stand-in for the CW base definitions library (namespace CWBaseDefinitions): static helper
// functions (register/byte conversion, byte array text form, XML namespaces, window lookup).
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Xml;

namespace CWBaseDefinitions
{
	public static class BaseFunctions
	{
		/// <summary>
		/// Text form of a byte array in FDT documents: two hex digits per byte, no separators.
		/// Example: 0x01, 0xF4 give "01F4". null gives "".
		/// </summary>
		public static string ConvertByteArrayToString(byte[] data)
		{
			StringBuilder text = new StringBuilder();
			if (data != null)
			{
				foreach (byte b in data)
					text.Append(b.ToString("X2", CultureInfo.InvariantCulture));
			}
			return text.ToString();
		}

		/// <summary>
		/// Reverses ConvertByteArrayToString (white space is skipped). "" or null give an empty
		/// array; a text that is not pairs of hex digits throws FormatException.
		/// </summary>
		public static byte[] ConvertStringToByteArray(string text)
		{
			StringBuilder digits = new StringBuilder();
			if (text != null)
			{
				foreach (char c in text)
				{
					if (!char.IsWhiteSpace(c))
						digits.Append(c);
				}
			}
			if (digits.Length % 2 != 0)
				throw new FormatException("Byte array text has an odd number of digits");
			byte[] data = new byte[digits.Length / 2];
			for (int i = 0; i < data.Length; i++)
				data[i] = byte.Parse(digits.ToString(2 * i, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
			return data;
		}

		/// <summary>
		/// Binds the default namespace of root to defaultPrefix and every prefix declared on root
		/// (such as "fdt") to its namespace, so XPath queries can name them.
		/// </summary>
		public static void InitializeXMLNSManager(ref XmlNamespaceManager nsmgr, XmlElement root, string defaultPrefix)
		{
			if (root == null)
				return;
			nsmgr.AddNamespace(defaultPrefix, root.NamespaceURI);
			foreach (XmlAttribute attr in root.Attributes)
			{
				if (attr.Prefix == "xmlns")
					nsmgr.AddNamespace(attr.LocalName, attr.Value);
			}
		}

		/// <summary>
		/// Packs bytes into 16-bit registers, high byte first (Modbus order). An odd last byte
		/// becomes the high byte of the last register. null gives null.
		/// </summary>
		public static ushort[] ConvertByteArrayToUInt16Array(byte[] data)
		{
			if (data == null)
				return null;
			ushort[] result = new ushort[(data.Length + 1) / 2];
			for (int i = 0; i < data.Length; i++)
			{
				if ((i & 1) == 0)
					result[i / 2] = (ushort)(data[i] << 8);
				else
					result[i / 2] |= data[i];
			}
			return result;
		}

		/// <summary>
		/// Unpacks 16-bit registers into bytes, high byte first. null gives null.
		/// </summary>
		public static byte[] ConvertUInt16ArrayToByteArray(ushort[] data)
		{
			if (data == null)
				return null;
			byte[] result = new byte[data.Length * 2];
			for (int i = 0; i < data.Length; i++)
			{
				result[2 * i] = (byte)(data[i] >> 8);
				result[2 * i + 1] = (byte)(data[i] & 0xFF);
			}
			return result;
		}

		/// <summary>
		/// Handle of a top-level window with the given title (className is not checked), or
		/// IntPtr.Zero when no such window exists.
		/// </summary>
		public static IntPtr FindWindow(string className, string windowName)
		{
			foreach (Process process in Process.GetProcesses())
			{
				try
				{
					if (process.MainWindowHandle != IntPtr.Zero && process.MainWindowTitle == windowName)
						return process.MainWindowHandle;
				}
				catch
				{
					// processes that end or deny access while listed are skipped
				}
			}
			return IntPtr.Zero;
		}
	}
}

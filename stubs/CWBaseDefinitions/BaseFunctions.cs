// Stand-in for the CW base definitions library (namespace CWBaseDefinitions): static helper
// functions (register/byte conversion, window lookup).
using System;
using System.Diagnostics;

namespace CWBaseDefinitions
{
	public static class BaseFunctions
	{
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

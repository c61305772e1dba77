using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace SELBERO.BaseUI.General
{
	/// <summary>
	/// String helpers of the base controls.
	/// </summary>
	public class CToolFunctions
	{
		private const string CELLIPSIS = "...";

		private CToolFunctions()
		{
		}

		/// <summary>
		/// Returns the text before the first separator and removes it, together with the
		/// separator, from s. Without a separator the whole rest is returned and s becomes empty,
		/// so "1=On|2=Off" gives "1=On" and leaves "2=Off".
		/// </summary>
		public static string NextString(ref string s, string sep)
		{
			string result;
			if (s == null)
			{
				s = "";
			}
			int pos = (sep == null || sep == "") ? -1 : s.IndexOf(sep, StringComparison.Ordinal);
			if (pos < 0)
			{
				result = s;
				s = "";
			}
			else
			{
				result = s.Substring(0, pos);
				s = s.Substring(pos + sep.Length);
			}
			return result;
		}

		/// <summary>
		/// The text as integer; text that is no integer gives 0.
		/// </summary>
		public static int ToInt(string s)
		{
			int result = 0;
			if (s != null)
			{
				int.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
			}
			return result;
		}

		/// <summary>
		/// Shortens the text until it fits the client width of the control, with "..." in place
		/// of the removed part. Path keeps the end of the text (the file name) and removes from
		/// the middle. A text that fits, or None, is returned unchanged.
		/// </summary>
		public static string CompactText(string text, Control ctrl, EllipsisFormat format)
		{
			if (text == null || format == EllipsisFormat.None || ctrl == null)
			{
				return text;
			}
			int width = ctrl.ClientSize.Width;
			Font font = ctrl.Font;
			if (TextRenderer.MeasureText(text, font).Width <= width)
			{
				return text;
			}

			// The end from the last path separator on is kept; the part before it loses characters
			// at its end until the whole fits.
			int split = Math.Max(text.LastIndexOf('\\'), text.LastIndexOf('/'));
			if (split < 0)
			{
				split = text.Length / 2;
			}
			string head = text.Substring(0, split);
			string tail = text.Substring(split);
			string result = head + CELLIPSIS + tail;
			while (head.Length > 0 && TextRenderer.MeasureText(result, font).Width > width)
			{
				head = head.Substring(0, head.Length - 1);
				result = head + CELLIPSIS + tail;
			}
			// Still too wide: the kept end is shortened from its start as well.
			while (tail.Length > 1 && TextRenderer.MeasureText(result, font).Width > width)
			{
				tail = tail.Substring(1);
				result = CELLIPSIS + tail;
			}
			return result;
		}

		/// <summary>
		/// Removes every character not in validChars from the text box. Returns false when
		/// something was removed.
		/// </summary>
		public static bool ValidateControlText(TextBox textbox, string validChars)
		{
			string text = textbox.Text;
			StringBuilder valid = new StringBuilder(text.Length);
			foreach (char c in text)
			{
				if (validChars.IndexOf(c) >= 0)
				{
					valid.Append(c);
				}
			}
			if (valid.Length == text.Length)
			{
				return true;
			}
			textbox.Text = valid.ToString();
			return false;
		}
	}
}

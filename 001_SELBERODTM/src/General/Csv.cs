using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace SELBERO.DTM.General{
	/// <summary>
	/// Reads CSV records from the reader's current position. Fields are split on the separator;
	/// a field in double quotes may hold the separator, line breaks and doubled quotes ("" for ").
	/// The quotes are removed.
	/// </summary>
	[ComVisible(false)]
	public class Csv{
		private TextReader m_Reader;
		private String m_Separator;

		//---------------------------------------------
		public Csv(TextReader reader, String separator){
			m_Reader = reader;
			m_Separator = String.IsNullOrEmpty(separator) ? "," : separator;
		}

		/// <summary>
		/// The fields of the next record, or null at the end of the input. An empty line gives
		/// one empty field.
		/// </summary>
		public String[] Read(){
			String line = m_Reader.ReadLine();
			if (line == null) {
				return null;
			}
			List<String> fields = new List<String>();
			StringBuilder field = new StringBuilder();
			Boolean inQuotes = false;
			Int32 i = 0;
			while (true) {
				if (i >= line.Length) {
					if (!inQuotes) {
						break;
					}
					// A quoted field goes on in the next line.
					String next = m_Reader.ReadLine();
					if (next == null) {
						break;
					}
					field.Append('\n');
					line = next;
					i = 0;
					continue;
				}
				Char c = line[i];
				if (inQuotes) {
					if (c == '"') {
						if (i + 1 < line.Length && line[i + 1] == '"') {
							field.Append('"');
							i += 2;
							continue;
						}
						inQuotes = false;
					} else {
						field.Append(c);
					}
					i++;
				} else if (c == '"') {
					inQuotes = true;
					i++;
				} else if (String.CompareOrdinal(line, i, m_Separator, 0, m_Separator.Length) == 0) {
					fields.Add(field.ToString());
					field.Length = 0;
					i += m_Separator.Length;
				} else {
					field.Append(c);
					i++;
				}
			}
			fields.Add(field.ToString());
			return fields.ToArray();
		}
	}
}

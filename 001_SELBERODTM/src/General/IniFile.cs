using System;
using System.Runtime.InteropServices;

namespace SELBERO.DTM.General{
	/// <summary>
	/// A settings file in ini form ([section], key=value) of the data path.
	/// </summary>
	[ComVisible(false)]
	public class IniFile{
		private String m_FileName;

		//---------------------------------------------
		public IniFile(String filename){
			m_FileName = filename;
		}
	}
}

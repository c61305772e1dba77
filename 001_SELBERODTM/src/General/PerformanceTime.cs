using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace SELBERO.DTM.General{
	/// <summary>
	/// Measures the time since a start point.
	/// </summary>
	[ComVisible(false)]
	public class PerformanceTime{
		private Stopwatch m_Watch = new Stopwatch();

		//---------------------------------------------
		public PerformanceTime(){
		}

		/// <summary>
		/// Starts measuring anew from now.
		/// </summary>
		public void SetStart(){
			m_Watch.Reset();
			m_Watch.Start();
		}

		/// <summary>
		/// Milliseconds since SetStart (0 before it).
		/// </summary>
		public Double TimeElapstMS {
			get {
				return m_Watch.Elapsed.TotalMilliseconds;
			}
		}
	}
}

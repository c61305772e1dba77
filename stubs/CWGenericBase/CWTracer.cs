// Stand-in for the CW generic base library (namespace CWGenericBase): the tracer. Writes to
// System.Diagnostics.Trace while enabled.
using System;
using System.Diagnostics;

namespace CWGenericBase
{
	/// <summary>
	/// Area a trace line belongs to. CW_TRACE_GENBASE is the generic base area (TM_GENERIC).
	/// </summary>
	public enum TRACE_MODULE
	{
		TM_GENERIC = 0,
		CW_TRACE_GENBASE = 0,
		TM_ERROR = 1,
		GUI = 2,
		OnValue = 3,
	}

	public enum TRACE_LEVEL
	{
		TL_INFO = 1,
		LEVEL1 = 2,
	}

	public class CWTracer
	{
		private bool m_Enabled;

		public CWTracer() : this(false) { }

		public CWTracer(bool enabled)
		{
			m_Enabled = enabled;
		}

		public bool IsEnabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		public void Trace(TRACE_MODULE module, TRACE_LEVEL level, string text)
		{
			Write(module, level.ToString(), text);
		}

		public void Error(TRACE_MODULE module, TRACE_LEVEL level, string text)
		{
			Write(module, "ERROR " + level.ToString(), text);
		}

		public void Exception(TRACE_MODULE module, Exception ex)
		{
			Write(module, "EXCEPTION", ex == null ? "" : ex.ToString());
		}

		public void Exception(TRACE_MODULE module, string text, Exception ex)
		{
			Write(module, "EXCEPTION", text + (ex == null ? "" : ": " + ex.ToString()));
		}

		/// <summary>
		/// Marks entry into the calling method.
		/// </summary>
		public void TraceIn()
		{
			if (m_Enabled)
				Write(TRACE_MODULE.TM_GENERIC, "IN", CallerName());
		}

		/// <summary>
		/// Marks leaving the calling method.
		/// </summary>
		public void TraceOut()
		{
			if (m_Enabled)
				Write(TRACE_MODULE.TM_GENERIC, "OUT", CallerName());
		}

		private static string CallerName()
		{
			System.Reflection.MethodBase method = new StackFrame(2).GetMethod();
			return method == null ? "" : (method.DeclaringType != null ? method.DeclaringType.Name + "." : "") + method.Name;
		}

		private void Write(TRACE_MODULE module, string kind, string text)
		{
			if (m_Enabled)
				System.Diagnostics.Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " [" + module + "] " + kind + ": " + text);
		}
	}
}

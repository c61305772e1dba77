using System;
using System.Threading;
using System.Runtime.InteropServices;
using CWGenericBase;

namespace SELBERO.DTM.General{
	/// <summary>
	/// Basisklasse für dispose, mit Tracer. Dispose() runs Dispose(true) once; finalization is
	/// suppressed only when that call reports success.
	/// </summary>
	[ComVisible(false)]
	public abstract class BaseClass : IDisposable{
		/// <summary>
		/// An int rather than a bool so that Interlocked.Exchange lets Dispose run only once.
		/// </summary>
		private Int32 m_Disposed;
		private CWTracer m_Tracer;

		//---------------------------------------------
		/// <summary>
		/// A null tracer is replaced by a disabled one, so Tracer can always be called.
		/// </summary>
		protected BaseClass(CWTracer tracer){
			m_Tracer = tracer ?? new CWTracer();
		}

		~BaseClass(){
			Dispose(false);
		}

		/// <summary>
		/// Basisklasse dispose,  muss abgeleitet werden. Returns true when the object is disposed.
		/// </summary>
		protected abstract Boolean Dispose(Boolean disposing);

		public void Dispose(){
			if (Interlocked.Exchange(ref m_Disposed, 1) == 0 && Dispose(true)) {
				GC.SuppressFinalize(this);
			}
		}

		public Boolean IsDisposed {
			get {
				return (m_Disposed != 0);
			}
		}

		protected CWTracer Tracer {
			get {
				return m_Tracer;
			}
		}
	}
}

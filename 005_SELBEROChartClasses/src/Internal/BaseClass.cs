using System;
using System.Threading;
using System.Runtime.InteropServices;

namespace SELBERO.Chart.Classes.Internal
{
    #region BaseClass
    /// <summary>
    /// Base Class for dispose
    /// </summary>
    [ComVisible(false)]
    public abstract class BaseClass : IDisposable
    {
        /// <summary>
        /// This is an int rather than a bool so that Interlocked.Exchange can make Dispose run only
        /// once, even across threads.
        /// </summary>
        private int m_Disposed;
        private bool m_Disposing;

        public BaseClass()
        {
        }

        ~BaseClass()
        {
            // Runs only if Dispose() was not called, because a successful Dispose(true) suppresses
            // finalization.
            Dispose(false);
        }
        /// <summary>
        /// Occurs when Changed.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Called when [changed].
        /// </summary>
        protected void OnChanged()
        {
            if (this.Changed != null)
            {
                // Raised on the calling thread. A handler removed between the null check and the
                // call can still run.
                this.Changed(this, new EventArgs());
            }
        }

        /// <summary>
        /// Dispose the Class-Objekts
        /// </summary>
        /// <param name="disposing"> true if Runtime is disposing</param>
        protected abstract bool Dispose(bool disposing);

        /// <summary>
        /// Returns true if the object was disposed
        /// </summary>
        public bool IsDisposed { get { return (m_Disposed != 0); } }

        /// <summary>
        /// Returns true if the object is being disposed.
        /// </summary>
        public bool IsDisposing { get { return m_Disposing; } }

        public void Dispose()
        {
            if (Interlocked.Exchange(ref m_Disposed, 1) == 0 && Dispose(true))
            {
                // Finalization is suppressed only if the subclass reports success from
                // Dispose(true).
                GC.SuppressFinalize(this);
            }
        }
    }
    #endregion BaseClass
}

using System;
using System.Threading;

namespace TalvaLor
{
    /// <summary>
    /// Worker that shows the splash window on its own thread
    /// </summary>
    public class SplashWorker
    {
        #region Shared Resources
        private static Splash sp;
        protected EventWaitHandle eventHandle;               
        #endregion

        #region Private variables
        // create private variables if we need to know if this thread properly stopped
        private volatile Boolean _shouldStop;
        /// <summary>
        /// Volatile so each thread sees the other's write to these flags without a cached copy.
        /// </summary>
        private volatile Boolean _haveStopped;
        #endregion

        #region Public Methods

        /// <summary>
        /// Thread worker
        /// Shows the splash window until a stop is requested.
        /// </summary>
        public void DoWork()
        {
            // The window is created on this worker thread, so it is also closed here after the
            // loop.
            sp = new Splash(); 
            sp.ShowMe();

            sp.WindowState = System.Windows.Forms.FormWindowState.Normal;
            sp.Refresh();

            while (!_shouldStop)
            {
                // DoEvents keeps the splash painting on this thread; the stop flag is polled every
                // 100 ms.
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(100);  
            }

            // close the splash window
            sp.Close();
            sp = null;

            _haveStopped = true;            
        }

        /// <summary>
        /// Thread completion flag
        /// </summary>
        public void RequestStop()
        {
            // Blocks the caller until DoWork has closed the window; if DoWork never runs, this
            // never returns.
            _shouldStop = true;
            while (!_haveStopped)
            {
                Thread.Sleep(100);
            }
           
        }
        #endregion
    }
}

/*
 * Runs BackgroundWorker work on a thread it records, so Abort can interrupt that thread; an abort
 * then ends as a cancelled run instead of escaping.
 */
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;

namespace ElleLix.HistClient.Util
{
	public class AbortableBackgroundWorker : System.ComponentModel.BackgroundWorker
	{
		private Thread workerThread;

		protected override void OnDoWork( DoWorkEventArgs e )
		{
			this.workerThread = Thread.CurrentThread;
			try {
				base.OnDoWork( e );
			} catch ( ThreadAbortException ) {
				e.Cancel = true;
				// ResetAbort stops the abort from being rethrown when the catch block ends.
				Thread.ResetAbort();
			} finally {
				this.workerThread = null;
			}
		}

		public void Abort()
		{
			// Does nothing if no work is running or Abort was already called.
			if ( this.workerThread != null ) {
				this.workerThread.Abort();
				this.workerThread = null;
			}
		}
	}
}

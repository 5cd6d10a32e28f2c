/*
 * List view that double-buffers its painting, drops WM_ERASEBKGND notifications and recreates its
 * window handle whenever it gets a non-null parent.
 */
using System.Windows.Forms;
using System.Security.Permissions;

namespace ElleLix.HistClient.Util
{
	public class zalleDorListView : ListView
	{
		public zalleDorListView()
		{
			SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle( ControlStyles.EnableNotifyMessage, true);
		}

		[PermissionSet(SecurityAction.Demand, Name="Execution")]
		[UIPermission(SecurityAction.Assert, Unrestricted = true)]
		protected override void OnParentChanged( System.EventArgs e )
		{
			if ( this.Parent != null ) {
				CreateParams.Parent = this.Parent.Handle;
				RecreateHandle();
			}
			base.OnParentChanged( e );
		}
		
		protected override void OnNotifyMessage( Message m )
		{
			// Filter out the WM_ERASEBKGND messages.
			if ( m.Msg != 0x0014 ) {
				// Every notify message except WM_ERASEBKGND reaches the base handler; together
				// with double buffering, this limits flicker.
				base.OnNotifyMessage( m );
			}
		}
	}
}

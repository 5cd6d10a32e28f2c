using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;


namespace ElleLix.HistClient.Util
{
	/// <summary>
	/// Works around a message pump that stops processing UI messages when the
	/// control is hosted in a container that is not a form.
	/// 
	/// When enabled through the profile setting, a click on an input child control
	/// temporarily places the top-level control on a borderless form, which gives it
	/// back to the parent window once that form is deactivated.
	/// </summary>	
	public class zalleDorMessagePumpPatcher
	{
		private zalleDorMessagePumpPatcher()
		{
		}

        /// <summary>
        /// This method is an entry point into the messagepump and as such enables
        /// a future maintenance message injection if needed.
        /// </summary>
        /// <param name="control"></param>                               
        [PermissionSet ( SecurityAction.Demand, Name = "Execution" )]
        [UIPermission ( SecurityAction.Assert, Window = UIPermissionWindow.AllWindows )]
        public static void EnableMessagePumpPatch ( UserControl control )
		{
		    if ( control == null )
		    {
		        throw new ArgumentNullException ( "control" );
		    }

            //
            //  Is the patch turned on in the profile
            //
		    bool patchIsActive = ( 0 != WindowsFunction.GetProfileInt ( "HistClient", "UseMessagePumpPatch", 0 ) );

            //
            //  AND the control has not been placed in a parent yet
            //                 
            if ( patchIsActive && control.Parent == null )         
            {
                //
                //  HERE is where we actually add event handler to the current UI object
                //
               PatchChildControls ( control );
            }
        }

	   /// <summary>
	   /// Attaches the click handler to every input control in the tree, depth first. Controls
	   /// added later are not patched.
	   /// </summary>
	   private static void PatchChildControls ( Control control )
		{
	        if ( control is TextBoxBase || 
		              control is ListControl || 
		              control is ListView || 
		              control is TreeView || 
		              control is RichTextBox )
	        {
	           control.Click += new EventHandler ( EntryEventHandler );
	        }

            //
            //  RECURSION on Every object is just a way of ensuring that current object is properly patch
            //
		    foreach ( Control childObject in control.Controls )
		    {
		       PatchChildControls ( childObject );
            }
		}

        /// <summary>
        /// Looks up the top-level parent of the clicked control. If neither it nor
        /// its native parent window is a form, the top-level control is placed on a
        /// temporary borderless form of the same size, and the clicked control
        /// gets the focus back.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
	    [UIPermission ( SecurityAction.Assert, Unrestricted = true )]
		private static void EntryEventHandler ( object sender, EventArgs e )
		{
		    Control control = (Control)sender;
		    Control parent  = control.Parent;

		    // This assumes the clicked control has a parent. A top-level sender would make parent
		    // null and throw here.
		    while ( null != parent.Parent )
		    {
		        parent = parent.Parent;
            }

		    if ( !( parent is Form ) )
            {
                // The native parent window is checked so that a WinForms form hosting the control
                // through another window still counts as a form.
                Control hParent = Control.FromHandle ( WindowsFunction.WrapperGetParent ( parent.Handle ) );
                
                if ( null != hParent )
                {
                    parent = hParent;
                }

                if ( !( parent is Form ) )
                {
                    // This assert covers the temporary form and the reparenting. It is reverted in
                    // the finally block.
                    new UIPermission ( UIPermissionWindow.AllWindows ).Assert ();

			        try
			        {
                        // The form is not disposed here; closing it from its Deactivate handler,
                        // after the parent has been restored, releases it.
                        PatchForm tmpForm = new PatchForm ( parent );
			            {
				            // The form close itself if the user interacts with
				            // something on it
				            tmpForm.Show ();
			            }

			            // Focus goes back to the clicked control after it has been moved onto the
			            // temporary form.
			            control.Focus ();
			        }
			        finally
			        {
                        CodeAccessPermission.RevertAssert ();
			        }
                }
            }
        }
	}

	/// <summary>
	/// Borderless form that temporarily hosts the control
	/// until it is deactivated
	/// </summary>                                
	internal class PatchForm : Form
	{
		/// <summary>
		/// Moves the control onto this form at the same screen position and size, and keeps the old
		/// native parent so it can be restored.
		/// </summary>
		public PatchForm ( Control control )
		{
		    m_control = control;

			// start with it as borderless form
            FormBorderStyle = FormBorderStyle.None;
			StartPosition   = FormStartPosition.Manual;

			// locate the control being worked on
			this.Location   = control.PointToScreen ( new Point ( 0, 0 ) );

			// and the size of the form
			ClientSize      = control.Size;
			
			// put the control on top of this form
            m_realParent    = WindowsFunction.SetParent ( control.Handle, this.Handle );
			
			// restore the control when this form is deactivated
			Deactivate      += new EventHandler ( ExitEventHandler );
		}
		
		// handle the deactivate event and restore
		// the control to the original parent
		private void ExitEventHandler ( object sender, EventArgs e )
		{
			// The old native parent has to be restored before Close, so that the control is not
			// destroyed along with the form.
			WindowsFunction.SetParent ( m_control.Handle, m_realParent );
			
			// close down the form
			Close ();
		}
		
	    private IntPtr  m_realParent = IntPtr.Zero;
		private Control m_control    = null;
	}
}

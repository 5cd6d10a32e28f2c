using System;
using System.Windows.Forms;
using System.Security.Permissions;

namespace ElleLix.HistClient.Util
{
   public class zalleDorComboBox : ComboBox
   {
      /// <summary>
      /// This override is to fix a bug in the framework code that doesn't
      /// initialize properly the combobox when the parent is changed.
      /// 
      /// This is a temporary fix
      /// </summary>
      /// <param name="e"></param>
      [UIPermission ( SecurityAction.Assert, Unrestricted = true )]
      [PermissionSet ( SecurityAction.Demand, Name = "Execution" )]
      protected override void OnParentChanged ( EventArgs e )
      {
         // The handle is rebuilt under the new parent only when there is one. Removing the control
         // from its parent skips this step.
         if ( this.Parent != null )
         {
            this.CreateParams.Parent = this.Parent.Handle;
            this.RecreateHandle ();
         }

         base.OnParentChanged ( e );
      }

      /// <summary>
      /// This override is to prevent the combobox from selecting all
      /// the items when the combobox receives the focus
      /// </summary>
      /// <param name="e"></param>
      protected override void OnGotFocus ( EventArgs e )
      {
         // The base handler runs only when the control does not already report focus, so focus
         // events that arrive while it is focused are dropped.
         if ( !this.Focused )
         {
            base.OnGotFocus ( e );
         }
      }
   }
}

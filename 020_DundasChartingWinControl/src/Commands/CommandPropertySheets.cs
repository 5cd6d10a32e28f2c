using System;
using System.Windows.Forms;


namespace Dundas.Charting.WinControl.Commands
{
	/// <summary>
	/// Command that shows the property dialog for the selected chart elements.
	/// </summary>
	internal class CommandPropertySheets : CommandExecutor
	{
		internal CommandPropertySheets() : base(ChartCommandType.Properties)
		{
		}

        /// <summary>
        /// Gets supported elements for the command.
        /// </summary>
        protected internal override ContextElementType GetSupportedElements()
        {
            return ContextElementType.Any;
        }
        
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="cmd">Command object.</param>
        /// <param name="selectedObject">Selected Object.</param>
        /// <param name="parameters">Parameters.</param>
        /// <returns>Command execution result.</returns>
		internal override CommandResult Execute(Command cmd, object selectedObject, string parameters)
		{
            // Initialized before the try so the catch block can restore a cursor even when the
            // failure comes before the wait cursor is set.
            Cursor previousCursor = Cursors.Default;
            try
            {
                // Chart object
				Chart chart = cmd.ChartUI.ChartControl;
                
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                // Create merge context
                System.Collections.ArrayList objInfoList = CreateMergeContext(cmd, selectedObject, parameters, ContextElementType.None);

                foreach (ObjectInfo objInfo in objInfoList)
				{                    
                    // Check if nothing was found
                    if (objInfo.ElementType != ContextElementType.None)
                    {
                        // Get the context element without label
                        object contextObject = objInfo.GetContextObjectNoLabel();
                        // For axis parts a hit on a grid line selects the Grid itself rather than
                        // its axis.
                        if( objInfo.ElementType == ContextElementType.Axis || 
                            objInfo.ElementType == ContextElementType.AxisLabel )
                        {
                            // For grid items axis need to be converged
                            if( objInfo.InspectedObject is HitTestResult )
                            {
                                object obj = ((HitTestResult)objInfo.InspectedObject).Object;
                                if( obj is Grid )
                                {
                                    list.Add( obj );
                                }
                                else
                                {
                                    list.Add( objInfo.GetContextObjectNoLabel() );
                                }
                            }
                            // Inspected object was defined automatically
                            else
                            {
                                list.Add( objInfo.GetContextObjectNoLabel() );
                            }
                        }
                        // Add object to the collection
                        else
                        {
                            list.Add( objInfo.GetContextObjectNoLabel() );
                        }
                    }
				}

                // Prepare selected object
                if( list.Count > 0 )
                {
                    // The dialog receives the list only for several elements, a single object for
                    // one, and null when nothing was found.
                    if( list.Count > 1 )
                    {
                        selectedObject = list;
                    }
                    else
                    {
                        selectedObject = list[0];
                    }
                }
                else
                {
                    selectedObject = null;
                }

                // Change the current cursor to wait type cursor.
                previousCursor = cmd.ChartUI.ChartControl.Cursor;
                // The wait cursor covers the form construction and SetContext, and is restored
                // before ShowDialog so the dialog is not shown with it.
                cmd.ChartUI.ChartControl.Cursor = Cursors.WaitCursor;

                // Create property dialog form
                using (Dundas.Charting.WinControl.PropertyDialog.PropertyDialogForm propForm = new Dundas.Charting.WinControl.PropertyDialog.PropertyDialogForm())
                {
                    // Set paramerters before the form is constructed
                    propForm.SetParameters(parameters);

                    // Initialize the form with context object
                    propForm.SetContext(chart, selectedObject);

                    // Restore the previous mouse cursor.
                    cmd.ChartUI.ChartControl.Cursor = previousCursor;

                    // Show form
                    propForm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a failure inside the dialog, restores the cursor and is
                // reported through the result instead of being thrown.
                cmd.ChartUI.ChartControl.Cursor = previousCursor;
                return new CommandResult(false, ex.Message);
            }
            return new CommandResult();
        }
    }
}

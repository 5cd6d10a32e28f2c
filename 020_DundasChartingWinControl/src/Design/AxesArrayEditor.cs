using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Dundas.Charting.WinControl;
using Dundas.Charting.WinControl.Formulas;

namespace Dundas.Charting.WinControl.Design
{
	/// <summary>
	/// AxesArrayEditor class.
	/// </summary>
	public class AxesArrayEditor : ArrayEditor
	{
		#region Class members

		/// <summary>
		/// Collection form.
		/// </summary>
		private System.ComponentModel.Design.CollectionEditor.CollectionForm form = null;

		/// <summary>
		/// Help topic.
		/// </summary>
		private string helpTopic = "";
		#endregion

		#region Constructors

		/// <summary>
		/// AxesArrayEditor class constructor.
		/// </summary>
		public AxesArrayEditor() : base(typeof(Axis[]))
		{
		}

		#endregion

		#region Overriden methods

		/// <summary>
		/// Can remove instance.
		/// </summary>
		/// <param name="value">Object value.</param>
		/// <returns>Can remove instance flag.</returns>
		protected override bool CanRemoveInstance(object value)
		{
			// No axis can be removed through this editor.
			return false;
		}
        
		/// <summary>
		/// Edit value.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <returns></returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
			return base.EditValue(context, provider, value);
        }

        /// <summary>
        /// Get help topic.
        /// </summary>
        protected override string HelpTopic
        {
            get
            {
                // A topic set by ShowHelp takes precedence, and an empty one falls back to the
                // base topic.
                if (this.helpTopic.Length > 0)
                    return this.helpTopic;
                else
                    return base.HelpTopic;
            }
        }

        /// <summary>
        /// Show help.
        /// </summary>
        protected override void ShowHelp()
        {
            // Reset last help topic
            this.helpTopic = "";

            // Get property grid object
            PropertyGrid propertyGrid = null;
            // This is the same lookup as in ChartCollectionEditor.ShowHelp. Only the form's direct
            // children are searched, and the topic is cleared after the base help is shown.
            if (form != null)
            {
                foreach (Control control in form.Controls)
                {
                    if (control is PropertyGrid)
                    {
                        propertyGrid = (PropertyGrid)control;
                        break;
                    }
                }
            }

            // Set help topic
            if (propertyGrid != null)
            {
                GridItem gridItem = propertyGrid.SelectedGridItem;
                if (gridItem != null)
                {
                    if (gridItem.GridItemType == GridItemType.Property ||
                        gridItem.GridItemType == GridItemType.ArrayValue)
                    {
                        // The topic format is "<component type full name>.<property name>".
                        this.helpTopic = gridItem.PropertyDescriptor.ComponentType.ToString() + "." + gridItem.PropertyDescriptor.Name;
                    }
                }
            }

            // Show help
            base.ShowHelp();

            // Reset last help topic
            this.helpTopic = "";
        }

		/// <summary>
		/// Create collection form.
		/// </summary>
		protected override CollectionForm CreateCollectionForm()
		{
			// The form is kept in a field so ShowHelp can find its property grid.
			form = base.CreateCollectionForm();

			foreach(Control control in form.Controls)
			{
				if(control is PropertyGrid)
				{
					PropertyGrid grid = (PropertyGrid)control;
					grid.HelpVisible = true;
					grid.CommandsVisibleIfAvailable = true;
				}
				else if(control is Button)
				{
					if(control is Button)
					{
						// This hides the add and remove buttons and any button without text,
						// leaving only the existing axes to edit. Only direct children of the form
						// are checked.
						if(((Button)control).Name == "addButton" ||
							((Button)control).Name == "removeButton" ||
							((Button)control).Text.Length == 0)
						{
							((Button)control).Hide();
						}
					}
				}
			}

			return form;
		}

		#endregion
	}
}

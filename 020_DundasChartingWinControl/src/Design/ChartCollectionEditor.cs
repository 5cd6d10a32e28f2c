using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design.Serialization;

using Dundas.Charting.WinControl;

namespace Dundas.Charting.WinControl.Design
{
    /// <summary>
    /// ChartCollectionEditor class.
    /// </summary>
    public class ChartCollectionEditor : CollectionEditor
    {
        #region Internal class members

        /// <summary>
        /// Help topic.
        /// </summary>
        private string helpTopic = "";

        /// <summary>
        /// Collection form.
        /// </summary>
        private System.ComponentModel.Design.CollectionEditor.CollectionForm form = null;
        #endregion

        #region Constructors

        /// <summary>
        /// Chart collection editor class constructor.
        /// </summary>
        /// <param name="type"></param>
        public ChartCollectionEditor(Type type)
            : base(type)
        {
        }
        
        #endregion

        #region Overridden methods

        /// <summary>
        /// Edit value.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Get current chart object
			if(context != null && context.Instance != null && context.Instance is Chart)
			{
				// The context is recorded in the static Chart field before the base editor shows
				// the collection form. This happens only when the edited object is the Chart
				// itself.
				Chart.controlCurrentContext = context;
			}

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
            // Only the form's direct children are searched, so a grid inside a nested container is
            // not found and the base topic is used. helpTopic is cleared again after base.ShowHelp
            // so that later HelpTopic reads fall back to the base topic.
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
                        // The topic is the component type's full name plus the property name. For
                        // example, the Name property of a legend gives
                        // "Dundas.Charting.WinControl.Legend.Name".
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
        /// Get property grid.
        /// </summary>
        /// <param name="controls">Collection of controls.</param>
        /// <returns>PropertyGrid object.</returns>
        private PropertyGrid GetPropertyGrid(Control.ControlCollection controls)
        {
            // This is a depth-first search through nested containers. It returns the first
            // PropertyGrid found, or null when there is none.
            foreach (Control control in controls)
            {
                if (control is PropertyGrid)
                    return (PropertyGrid)control;
                if (control.Controls.Count > 0)
                {
                    PropertyGrid returnObject = GetPropertyGrid(control.Controls);
                    if (returnObject != null)
                        return returnObject;
                }
            }
            return null;
        }

        /// <summary>
        /// Collect buttons on the colection editior form.
        /// </summary>
        /// <param name="buttons">List of buttons.</param>
        /// <param name="controls">List of form's controls.</param>
        private void CollectButtons(ArrayList buttons, Control.ControlCollection controls)
        {
            // Buttons inside nested containers are included, collected in depth-first order.
            foreach (Control control in controls)
            {
                if (control is Button)
                {
                    buttons.Add(control);
                }
                if (control.Controls.Count > 0)
                {
                    CollectButtons(buttons, control.Controls);
                }
            }
        }

        /// <summary>
        /// Create collection form.
        /// </summary>
        protected override CollectionForm CreateCollectionForm()
        {
            // The form is kept in a field so ShowHelp can later locate its property grid.
            form = base.CreateCollectionForm();

            PropertyGrid propertyGrid = this.GetPropertyGrid(form.Controls);

            if (propertyGrid != null)
            {

                propertyGrid.HelpVisible = true;
                propertyGrid.CommandsVisibleIfAvailable = true;
                // The handlers for these three events do nothing.
                propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(OnPropertyChanged);
                propertyGrid.ControlAdded += new ControlEventHandler(OnControlAddedRemoved);
                propertyGrid.ControlRemoved += new ControlEventHandler(OnControlAddedRemoved);
            }

            ArrayList buttons = new ArrayList();
            CollectButtons(buttons, form.Controls);
            foreach (Control button in buttons)
            {
                // The same handler is attached to both OK and Cancel, so closing the dialog either
                // way clears any pending help topic.
                if (((Button)button).DialogResult == DialogResult.OK || ((Button)button).DialogResult == DialogResult.Cancel)
                {
                    ((Button)button).Click += new EventHandler(OnOkClicked);
                }
            }

            return form;
        }

        /// <summary>
        /// Event handler called when OK buton on a dialog is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOkClicked(object sender, EventArgs e)
        {
            // Reset last help topic
            this.helpTopic = "";
        }

        /// <summary>
        /// OnControlAddedRemoved event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnControlAddedRemoved(object sender, ControlEventArgs e)
        {
        }

        /// <summary>
        /// OnPropertyChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPropertyChanged(object sender, PropertyValueChangedEventArgs e)
        {
        }

        /// <summary>
        /// Returns reference to the Chart object.
        /// </summary>
        /// <param name="instance">Object reference.</param>
        /// <returns>Reference to the Chart object.</returns>
        public static object GetChartReference(object instance)
        {
            if(instance is Chart)
            {
                return instance;
            }
            else
            {
                // instance must not be null when it is not a Chart. Its runtime type must have a
                // non-public instance field named "chart", otherwise InvalidOperationException is
                // thrown. Private fields declared on a base class are not returned by GetField.
                Type type = instance.GetType();
                FieldInfo field = type.GetField("chart", BindingFlags.NonPublic|BindingFlags.Instance);
                if(field != null)
                {
                    return field.GetValue(instance);
                }
                else
                {
                    throw new InvalidOperationException("Context instance is not a Chart object.");
                }
            }
        }
        #endregion
    }

}

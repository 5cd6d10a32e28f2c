namespace Dundas.Charting.WinControl
{


	/// <summary>
	/// Base class for all UI elements that can be added to Chart UI.
	/// </summary>
	public class CommandElement : Dundas.Charting.WinControl.ICommandElement, System.IDisposable
	{
		#region Fields

        /// <summary>
        /// Parent interface.
        /// </summary>
		private ICommandElement	parent = null;

        /// <summary>
        /// Reference to chart.
        /// </summary>
        private ChartPicture chartPicture = null;
         
        /// <summary>
        /// Flag identifies if the command element has been disposed.
        /// </summary>
        protected internal bool disposed = false;
		#endregion

		#region Constructor/Destructor

		/// <summary>
		/// Default constructor.
		/// </summary>
		public CommandElement()
		{
		}
		#endregion 

		#region Interfaces Implementation

		/// <summary>
		/// Parent interface.
		/// </summary>
		ICommandElement ICommandElement.Parent
		{
			get
			{
				return this.parent;
			}
			set
			{
				this.parent=value;
			}
		}

        /// <summary>
        /// Chart interface.
        /// </summary>
        ChartPicture ICommandElement.Chart
        {
            get
            {
                return this.chartPicture;
            }
            set
            {
                // check if value changed
                if( this.chartPicture != value )
                {
                    // reset chart
                    if( value == null )
                    {
                        // notify removal from the old chart
                        if( this.chartPicture != null )
                        {
                            // The old chart is still assigned here, so OnRemove can reach its
                            // ChartUI and send the removal message; clearing the field first would
                            // make Initialized false and skip the message.
                            this.OnRemove();
                        }
                        this.chartPicture = value;
                    }
                    else
                    {
                        // Assign before OnAdded so Initialized and ChartUI resolve against the new
                        // chart when the added message is sent. Moving directly from one chart to
                        // another sends no removal message to the old one.
                        this.chartPicture = value;
                        this.OnAdded();
                    }
                }
            }
        }

        /// <summary>
        /// Gets ChartUI.
        /// </summary>
        internal virtual ChartUI ChartUI
        {
            get
            {
                // Null until the element is attached to a chart, so callers must check before use.
                if (this.chartPicture != null)
                {
                    return this.chartPicture.chartUI;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Determines if chart initialization has been completed.
        /// </summary>
        internal bool Initialized
        {
            get
            {
                // False while no chart is assigned or the chart UI has not finished initializing;
                // add and remove messages are suppressed until then.
                return this.ChartUI != null && this.ChartUI.initialized;
            }
        }
		#endregion 

		#region Methods

        /// <summary>
        /// Gets the parent collection.
        /// </summary>
        internal virtual CommandElementCollection Collection
        {
            get
            {
                // Parent may be any ICommandElement; only a collection parent yields a value.
                if (parent is CommandElementCollection)
                {
                    return (CommandElementCollection)parent;
                }
                return null;
            }
        }

		/// <summary>
		/// Checks if element can be removed.
		/// </summary>
		/// <returns>True if the element can be removed.</returns>
		internal virtual bool CanRemove()
		{
			return true;
		}

		/// <summary>
		/// Called when command element is removed from command elements
		/// collection.
		/// </summary>
		internal virtual void OnRemove()
		{
            if (this.Initialized && this.Collection != null)
            {
                // Send message to all elements.
                this.ChartUI.SendCommandMessage(CommandMessage.CommandElementRemoved, this, this.Collection.editModeActive);
            }
		}

		///<summary>
		///Called when command element is added to command elements collection
		///</summary>
		internal virtual void OnAdded()
		{
            if (this.Initialized && this.Collection != null)
            {
                // Send message to all elements.
                this.ChartUI.SendCommandMessage(CommandMessage.CommandElementAdded, this, this.Collection.editModeActive);
            }
		}

        /// <summary>
        /// Called when command message is sent.
        /// </summary>
        /// <param name="msg">Message type.</param>
        /// <param name="sender">Message sender.</param>
        /// <param name="parameters">Message parameters/data.</param>
        internal virtual void OnCommandMessage(CommandMessage msg, object sender, object parameters)
        {
        }

		///<summary>
		///Requests redraw of chart
		///</summary>
		internal virtual void Invalidate()
		{
			// Repaint control
            if (this.ChartUI != null)
            {
                // Does nothing when the element is not attached to a chart.
                this.ChartUI.Invalidate();
            }
		}

        #region IDisposable Members

        /// <summary>
        /// Dispose Command Element.
        /// </summary>
        public void Dispose()
        {
            // Dispose
            Dispose(true);

            // Suppress Finalization
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose Command Element.
        /// </summary>
        /// <param name="disposing">True if elements should be disposed.</param>
        internal virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Only the explicit Dispose path releases owned objects; with disposing false
                    // nothing is released.
                    this.OnDispose();
                }
            }
            // Set even when called with disposing false, so a later Dispose(true) never runs
            // OnDispose. Repeated calls are harmless because OnDispose only runs on the first one.
            this.disposed = true;
        }

        #endregion

        /// <summary>
        /// Called on dispose, should dispose all objects.
        /// </summary>
        internal virtual void OnDispose()
        {
        }

    #endregion
    }
}

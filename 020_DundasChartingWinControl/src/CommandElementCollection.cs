using System;
using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using Dundas.Charting.WinControl.Formulas;
using Dundas.Charting.WinControl.Serialization;
using Dundas.Charting.WinControl.Utilities;


namespace Dundas.Charting.WinControl
{
	/// <summary>
	/// Base class for collections that hold command elements. 
	/// This class cannot be instantiated.
	/// CommandElementCollection is inheriting is inheriting from the CollectionBase
	/// </summary>
	///
	[
	ListBindable(false)
	]
	public class CommandElementCollection : CollectionBase, IDisposable, ICommandElement
	{
		#region Members

		/// <summary>
		/// <see cref="ICommandElement"/> interface.
		/// </summary>
		private ICommandElement parent = null;

		/// <summary> 
		/// ChartPicture member
		/// </summary>
		private ChartPicture chartPicture;

		/// <summary>
		/// Plot area edit mode is active
		/// </summary>
		internal bool editModeActive = false;
		
		/// <summary>
		/// The object was changed
		/// </summary>
		private bool modified = false;
		
		/// <summary>
		/// True if collection is deserializing
		/// </summary>
		private bool serializing = false;

		/// <summary>
		/// Indicates that object is disposed
		/// </summary>
		protected internal bool disposed = false;
		
		/// <summary>
		/// Indicates that Chart object is fully initialized
		/// </summary>
		protected bool initialized = true;
		#endregion //Members

		#region Constructors
		/// <summary>
		/// The default constructor is Private so cannot be called
		/// </summary>
		private CommandElementCollection ()
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent object.</param>
		internal CommandElementCollection(ICommandElement parent) : base()
		{
			// Only the parent is set here; the chart arrives later through ICommandElement.Chart,
			// which also pushes it down to every element.
			this.parent = parent;
		}
		#endregion // Constructors

		#region ICommandElement interface
		/// <summary> 
		/// Parent of the command element. 
		/// </summary>
		ICommandElement ICommandElement.Parent
		{
			get
			{
				return this.parent;
			}
			set
			{
				this.parent = value;
			}
		}

		/// <summary> 
		/// ChartPicture member
		/// </summary>
		ChartPicture ICommandElement.Chart
		{
			get
			{
				return this.chartPicture;
			}
			set
			{
				// Setting the chart cascades to all current elements, so elements added before a
				// chart was known still receive it.
				this.chartPicture = value;
				// Update all the elements of the collections as well
				foreach( ICommandElement element in this )
				{
					element.Chart = value;
				}
			}
		}

        
        /// <summary> 
        /// Return the ChartUI object
        /// </summary> 
        internal ChartUI ChartUI
        {
            get
            {
                // With no chart picture there is no ChartUI; Invalidate then does nothing and
                // Initialized returns false.
                if (this.chartPicture != null)
                    return this.chartPicture.chartUI;
                return null;
            }
        }

        
		/// <summary>
		/// The parent object was changed
		/// </summary>
		internal bool Modified 
		{
			get {return modified;}
			set {modified = value;}
		}

		/// <summary> 
		/// True if collection is deserializing
		/// </summary>
		internal bool Serializing 
		{
			get {return serializing;}
			set {serializing = value;}
		}

		#endregion // ICommandElement interface

		#region Methods
		
		/// <summary>
		/// Invalidate Chart
		/// </summary>
		protected internal virtual void Invalidate()
		{
            ChartUI chartUI = this.ChartUI;
			if ( chartUI != null )
			{
				chartUI.Invalidate();
			}
		}

		/// <summary> 
		/// Messages from the parent object.
		/// </summary> 
		/// <param name="msg">Message.</param>
		/// <param name="sender">Originator.</param>
		/// <param name="parameters">Parameters.</param>
		internal virtual void OnCommandMessage( CommandMessage msg, object sender, object parameters )
		{
			switch( msg )
			{
					// Chart Control message
				case( CommandMessage.BeginInit ):
                    // BeginInit and EndInit only toggle the local initialized field; the
                    // Initialized property reads ChartUI.initialized instead.
                    this.initialized = false;
					break;

				case( CommandMessage.EndInit ):
					this.initialized = true;
					break;
			}

			// Propagate messages to the sub-collections 
			foreach( CommandElement element in this ) 
			{
				// Elements receive the message after this collection has updated its own flag.
				element.OnCommandMessage( msg, sender, parameters );
			}
            
		}

		
		/// <summary> 
		/// Search the specified object within the collection 
		///  and returns the index of the first occurrence of
		///  that object.
		/// </summary> 
		/// <param name="o">Object to find.</param>
		/// <returns>Index of the object</returns>
		internal int _IndexOf( object o )
		{
			return this.List.IndexOf( o );
		}
		
		/// <summary> 
		/// When edit mode is active, changes made to items in the collection are not possible;
		/// instead the items must be marked as edited and when
		/// edit annotations form closed EndEdit is called to mark actucal
		/// items as edited.
		/// </summary>
		/// <remarks>
		/// Used by Annotaitons Editor.
		/// </remarks>
		internal virtual void EndEdit()
		{
		}
		
		#endregion //Methods

        #region Properties

        /// <summary>
        /// If control is fully initialized
        /// </summary>
        internal bool Initialized
        {
            get
            {
                // False whenever no chart is attached, whatever the protected initialized field
                // holds.
                return (this.ChartUI != null && this.ChartUI.initialized);
            }
        }

        #endregion
      
        #region Overrides

		/// <summary>
		/// Removes all objects from the collection.
		/// </summary>
		protected override void OnClear()
		{
			// Clear collection
			while( Count > 0 )
				RemoveAt( 0 );
			// The loop above empties the list through RemoveAt, so OnRemoveComplete detaches each
			// element from chart and parent before the base clear runs on an already empty list.
			base.OnClear ();
		}

		/// <summary> 
		/// Performs additional custom processes after inserting a new element into the <see cref="CollectionBase"></see> instance. 
		/// </summary>
		/// <param name="index">The zero-based index at which to insert value.</param> 
		/// <param name="value">The new value of the element at index.</param>
		protected override void OnInsertComplete(int index, object value)
		{
			// While serializing, inserted elements are left without parent or chart, Modified
			// stays unchanged and nothing is repainted.
			if( !this.serializing )
			{
				((ICommandElement)value).Parent = this;
				((ICommandElement)value).Chart = ((ICommandElement)this).Chart;

				// Do not mark the object as Modified in edit mode
				if( !editModeActive )
					this.Modified = true;

				Invalidate();
			}
			base.OnInsertComplete (index, value);
		}

		/// <summary>
		/// Performs additional custom processes after removing an element from the <see cref="CollectionBase"></see> instance.
		/// </summary>
		/// <param name="index">The zero-based index at which value can be found.</param>
		/// <param name="value">The value of the element to remove from index.</param>
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete (index, value);

			// In edit mode a removed element keeps its chart and parent links, Modified is not set
			// and nothing is repainted.
			if( !this.serializing && !editModeActive )
			{
				((ICommandElement)value).Chart = null;
				((ICommandElement)value).Parent = null;

				this.Modified = true;
				Invalidate();
			}
		}

		/// <summary> 
		/// Performs additional custom processes when validating a value.
		/// </summary>
		/// <param name="index">The zero-based index at which oldValue can be found.</param> 
		/// <param name="oldValue">The value to replace with newValue. </param>
		/// <param name="newValue">The new value of the element at index.</param>
		protected override void OnSet(int index, object oldValue, object newValue)
		{
			base.OnSet (index, oldValue, newValue);
		}

		/// <summary>
		/// Performs additional custom processes after setting a value in the <see cref="CollectionBase"></see> instance.
		/// </summary>
		/// <param name="index">The zero-based index at which oldValue can be found.</param>
		/// <param name="oldValue">The value to replace with newValue.</param>
		/// <param name="newValue">The new value of the element at index.</param>
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			// Reference comparison: putting the same element back into its slot does nothing;
			// otherwise the old element is detached before the new one is attached.
			if( !this.serializing && oldValue != newValue )
			{
				((ICommandElement)oldValue).Chart = null;
				((ICommandElement)oldValue).Parent = null;

				((ICommandElement)newValue).Parent = this;
				((ICommandElement)newValue).Chart = ((ICommandElement)this).Chart;

				this.Modified = true;
				Invalidate();
			}
			base.OnSetComplete (index, oldValue, newValue);
		}
        #endregion // Overrides

		#region IDisposable interface

		/// <summary> 
		/// Releases the unmanaged and managed resources used by the Chart and child objects.
		/// </summary> 
		public void Dispose()
		{
			// Dispose elements and sub elements
			this.Dispose( true );

			// This object will be cleaned up by the Dispose method.
			// Therefore, you should call GC.SupressFinalize to
			// take this object off the finalization queue 
			// and prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Dispose resources of the child element collection
		/// </summary>
		/// <param name="disposing"><b>true</b> if object is being disposed manually.</param>
		protected virtual void Dispose( bool disposing )
		{
			// Cannot be disposed more than once.
			if( !this.disposed )
			{
				// Called explicitly or by GC collector
				// Can dispose objects like pens and fonts
				// and any other unmanaged resources 
				if( disposing )
				{
                    this.OnDispose();
				}
			}
			// Set on every call, so after a call with disposing false a later Dispose() no longer
			// reaches OnDispose.
			this.disposed = true;
		}

		/// <summary> 
		/// Called when object is being disposed.
		/// </summary>
		protected virtual void OnDispose()
        {
			// Dispose elements and sub elements
			foreach( CommandElement item in this )
			{
				// Elements are disposed but stay in the collection and keep their parent links.
				item.Dispose();
			}
        }
		#endregion // IDisposable interface
    }
}

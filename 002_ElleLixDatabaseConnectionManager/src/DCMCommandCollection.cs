using System;
using System.Collections;
using System.Collections.Generic;
using ElleLix.Diagnostics;


namespace ElleLix.Database.ConnectionManager
{
    /// <summary>
    /// This is a DCM Command type strongly-typed collection.
    /// </summary>
    public class DCMCommandCollection : CollectionBase, IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the DCMCommandCollection class.
        /// </summary>
        internal DCMCommandCollection()
        {
        }

        /// <summary>
        /// Destructor to ensure disposal of this object.
        /// </summary>
        ~DCMCommandCollection()
        {
            // Reached only when Dispose was never called, because Dispose suppresses finalization.
            Logger.LogCtorDtor(string.Format("~DCMCommandCollection() - Dispose method for DCMCommandCollection was not called"));
            Dispose(false);
        }

        /// <summary>
        /// Gets or sets the <see cref="DCMCommand"/> at the specified index.
        /// </summary>
        /// <param name="index">The index of the <see cref="DCMCommand"/> to set or get.</param>
        /// <value>The <see cref="DCMCommand"/> at the specified index.</value>
        public DCMCommand this[int index]
        {
            // An index outside 0 to Count-1 throws ArgumentOutOfRangeException. The setter is
            // internal and is checked by OnValidate.
            get { return ((DCMCommand)this.List[index]); }
            internal set { this.List[index] = value; }
        }

        /// <summary>
        /// Adds an object to the end of the System.Collections.ArrayList.
        /// </summary>
        /// <param name="value">The <see cref="DCMCommand"/> to be added to the end of the System.Collections.ArrayList.</param>
        /// <returns>The <see cref="System.Collections.ArrayList"/> index at which the value has been added.</returns>
      internal int Add(DCMCommand value)
        {
            // Returns the new zero-based index, so the first add returns 0.
            return this.List.Add(value);
        }

        /// <summary>
        /// Searches for the specified <see cref="DCMCommand"/> and returns the zero-based index of the first occurrence within the entire System.Collections.ArrayList.
        /// </summary>
        /// <param name="value">The <see cref="DCMCommand"/> to locate in the System.Collections.ArrayList. The value can be null.</param>
        /// <returns>The zero-based index of the first occurrence of value within the entire <see cref="System.Collections.ArrayList"/>, if found; otherwise, -1.</returns>
        public int IndexOf(DCMCommand value)
        {
            // Matches by Equals and returns -1 when the command is absent.
            return this.List.IndexOf(value);
        }

        /// <summary>
        /// Inserts an element into the System.Collections.ArrayList at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which value should be inserted.</param>
        /// <param name="value">The <see cref="DCMCommand"/> to insert. The value can be null.</param>
        internal void Insert(int index, DCMCommand value)
        {
            // An index equal to Count appends, and a larger index throws
            // ArgumentOutOfRangeException.
            this.List.Insert(index, value);
        }

        /// <summary>
        /// Removes the first occurrence of a specific <see cref="DCMCommand"/> from the System.Collections.ArrayList.
        /// </summary>
        /// <param name="value">The <see cref="DCMCommand"/> to remove from the <see cref="System.Collections.ArrayList"/>. The value can be null.</param>
        internal void Remove(DCMCommand value)
        {
            // CollectionBase throws ArgumentException when the command is not in the list.
            this.List.Remove(value);
        }

        /// <summary>
        /// Determines whether a <see cref="DCMCommand"/> is in the System.Collections.ArrayList.
        /// </summary>
        /// <param name="value">The <see cref="DCMCommand"/> to locate in the <see cref="System.Collections.ArrayList"/>. The value can be null.</param>
        /// <returns><b>True</b> if value is found in the <see cref="System.Collections.ArrayList"/>; otherwise, <b>false</b>.</returns>
        public bool Contains(DCMCommand value)
        {
            return this.List.Contains(value);
        }

        /// <summary>
        /// Performs additional custom processes after inserting a new element into the CollectionBase instance. This is called during inserting operations.
        /// </summary>
        /// <param name="index">The zero-based index at which to insert value.</param>
        /// <param name="value">The new value of the element.</param>
        protected override void OnInsert(int index, object value)
        {
        }

        /// <summary>
        /// Performs additional custom processes when removing an element from the CollectionBase instance. This is called during removing operations.
        /// </summary>
        /// <param name="index">The zero-based index at which to insert value.</param>
        /// <param name="value">The element to remove.</param>
        protected override void OnRemove(int index, object value)
        {
        }

        /// <summary>
        /// Performs additional custom processes when setting a value in the CollectionBase instance. This is called after a value is set in the collection.
        /// </summary>
        /// <param name="index">The zero-based index at which value can be found.</param>
        /// <param name="oldValue">The value to replace the element with.</param>
        /// <param name="newValue">The new value of the element.</param>
        protected override void OnSet(int index, object oldValue, object newValue)
        {
        }

        /// <summary>
        /// Performs additional custom processes before setting a value in the CollectionBase instance. This is called before a new value is set in the collection. 
        /// </summary>
        /// <param name="value">The new value of the element.</param>
        protected override void OnValidate(object value)
        {
            // Only the exact DCMCommand type passes, so derived types are rejected too.
            // CollectionBase runs this check on add, insert, set and remove.
            if (value.GetType() != typeof(DCMCommand))
                throw new ArgumentException("Object being added to DCMCommandCollection is not a supported type.", "value");
        }

        #region IDisposable Members

        /// <summary>
        /// Public Dispose method as required by IDisposable.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from logging a missed dispose once disposal has run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Protected Dispose method.
        /// </summary>
        /// <param name="disposing">Indicates whether or not the method was called internal or externally.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Commands are disposed only on an explicit Dispose. From the finalizer they may
            // already be finalized, so that path only logs.
            if (disposing)
            {
                // An empty list, or a second call after the list was cleared, does nothing.
                if (this.Count > 0)
                {

                    // Disposal runs over a separate copy, so this list is never enumerated while
                    // its commands are being disposed. Changing a list while enumerating it throws
                    // InvalidOperationException.
                    DCMCommandCollection tmpList = new DCMCommandCollection();
                    //Add each element to a seprate array
                    foreach (DCMCommand el in this)
                        tmpList.Add(el);
                    //Dispose each element
                    foreach (DCMCommand el in tmpList)
                        el.Dispose();

                    //now delete internal collections
                    this.Clear();
                    tmpList.Clear();
                    // Disposing the emptied copy suppresses its finalizer, so the copy never logs
                    // a missed dispose. With zero items it does nothing else.
                    tmpList.Dispose();
                    tmpList = null;
                }

            }
        }

        #endregion
    }
}

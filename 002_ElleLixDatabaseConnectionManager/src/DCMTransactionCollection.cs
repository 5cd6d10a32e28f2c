/*
 * Holds a typed list of DCMTransaction objects on top of CollectionBase. Lookups and membership
 * tests are public, while adding, inserting, removing and setting are internal. Disposing the
 * collection disposes every transaction it holds and then empties it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ElleLix.Diagnostics;

namespace ElleLix.Database.ConnectionManager
{
    public class DCMTransactionCollection : CollectionBase, IDisposable
    {
        internal DCMTransactionCollection()
        {
        }

        /// <summary>
        /// Dispose(false) does nothing, so the finalizer only logs the missed Dispose and leaves
        /// the transactions alone.
        /// </summary>
        ~DCMTransactionCollection()
        {
            Logger.LogCtorDtor(string.Format("~DCMTransactionCollection() - Dispose method for DCMTransactionCollection was not called"));
            Dispose(false);
        }

        public DCMTransaction this[int index]
        {
            get { return ((DCMTransaction)this.List[index]); }
            internal set { this.List[index] = value; }
        }

      internal int Add(DCMTransaction value)
        {
            return this.List.Add(value);
        }

        public int IndexOf(DCMTransaction value)
        {
            return this.List.IndexOf(value);
        }

        internal void Insert(int index, DCMTransaction value)
        {
            this.List.Insert(index, value);
        }

        internal void Remove(DCMTransaction value)
        {
            this.List.Remove(value);
        }

        public bool Contains(DCMTransaction value)
        {
            return this.List.Contains(value);
        }

        protected override void OnInsert(int index, object value)
        {
        }

        protected override void OnRemove(int index, object value)
        {
        }

        protected override void OnSet(int index, object oldValue, object newValue)
        {
        }

        protected override void OnValidate(object value)
        {
            // An exact type comparison, so a subclass of DCMTransaction is rejected as well.
            if (value.GetType() != typeof(DCMTransaction))
                throw new ArgumentException("Object being added to DCMTransactionCollection is not a supported type.", "value");
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from logging a missed Dispose after a proper one.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.Count > 0)
                {

                    // Iterating a copy keeps the loop valid even if a transaction's Dispose
                    // removes it from this collection, which would otherwise make the enumerator
                    // throw.
                    DCMTransactionCollection tmpList = new DCMTransactionCollection();
                    foreach (DCMTransaction el in this)
                        tmpList.Add(el);
                    foreach (DCMTransaction el in tmpList)
                        el.Dispose();

                    this.Clear();
                    tmpList.Clear();
                    // The copy is already empty, but disposing it suppresses its own finalizer and
                    // its missed-Dispose log.
                    tmpList.Dispose();
                    tmpList = null;
                }

            }
        }

        #endregion
    }
}

/*
 * Keeps a typed list of DCMConnection objects and disposes all of them when the collection is
 * disposed. Add, Insert, Remove and the indexer setter go through OnValidate, which admits only
 * exact DCMConnection instances.
 */
using System;
using ElleLix;
using ElleLix.Diagnostics;

namespace ElleLix.Database.ConnectionManager
{
   internal class DCMConnectionCollection : System.Collections.CollectionBase, IDisposable
   {
      internal DCMConnectionCollection()
      {
      }

      /// <summary>
      /// Runs only if Dispose() was never called. It logs that and passes false, so no connection
      /// is disposed from the finalizer.
      /// </summary>
      ~DCMConnectionCollection()
      {
         Logger.LogCtorDtor(
            string.Format("~DCMConnectionCollection() - Dispose method for DCMConnectionCollection was not called"));
         Dispose(false);
      }

      public DCMConnection this[int index]
      {
         // For stored items the cast cannot fail, because OnValidate rejected anything else on
         // insert or set.
         get { return ((DCMConnection) List[index]); }
         set { List[index] = value; }
      }

      #region  List management functions

      public int Add(DCMConnection value)
      {
         return List.Add(value);
      }

      public int IndexOf(DCMConnection value)
      {
         return List.IndexOf(value);
      }

      public void Insert(int index, DCMConnection value)
      {
         List.Insert(index, value);
      }

      public void Remove(DCMConnection value)
      {
         List.Remove(value);
      }

      public bool Contains(DCMConnection value)
      {
         return List.Contains(value);
      }

      /// <summary>
      /// These hooks add no behaviour of their own.
      /// </summary>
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
         // Exact type comparison also rejects subclasses of DCMConnection. A null value throws
         // NullReferenceException here, not ArgumentException.
         if (value.GetType() != typeof (DCMConnection))
            throw new ArgumentException(
               "Object being added to DCMConnectionCollection is not a supported type.", "value");
      }

      #endregion

      #region  IDisposable Members

      /// <summary>
      ///  Release resources used by DCMConnectionCollection
      /// </summary>
      public void Dispose()
      {
         // Dispose by calling virtual Dispose method
         Dispose(true);

         // Request that the runtime NOT call an objects finalize method
         GC.SuppressFinalize(this);
      }

      /// <summary>
      ///  Dispose method on DCMConnectionCollection
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
         if (disposing)
         {
            // The connections are copied first, so the dispose loop is unaffected if disposing a
            // connection changes this collection.
            DCMConnectionCollection temporary = new DCMConnectionCollection();

            foreach (DCMConnection connection in this)
            {
               temporary.Add(connection);
            }

            foreach (DCMConnection connection in temporary)
            {
               connection.Dispose();
            }
            Clear();
            temporary.Clear();
            temporary = null;
         }
      }

      #endregion
   }
}

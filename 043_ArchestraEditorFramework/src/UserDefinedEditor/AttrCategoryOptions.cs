using System;
using System.Linq;

using UserDefinedEditor;
using IaaEditorFormLib;

namespace UserDefinedEditor
{
    /// <summary>
    /// Pairs a category value with its display text; ToString returns that text, so a list holding
    /// this object shows it.
    /// </summary>
    public class AttrCategoryOptions
    {
        private bool m_bDisposed = false;

        public int category;
        public String stringValue;

        // Constructors
        public AttrCategoryOptions(MxAttributeCategory cat, String str)
        {
            category = ((Int32)(cat));
            stringValue = str;
        }


        /// <summary>
        /// Leaves category at zero and stringValue null until the fields are set directly.
        /// </summary>
        public AttrCategoryOptions()
        {
        }


        #region IDisposable Members

        //--------------------------------------------------------

        public void Dispose()
        {

            //  Dispose of the object and suppress the finalization process
            //  for the referenced object. The purpose of the latter is
            //  to prevent garbage
            //  collection from finalizing this object when there is nothing
            //  to be done and thus speed up the garbage collector's work.
            Dispose(true);
            GC.SuppressFinalize(this);
        }   //-end of method Dispose()

        //--------------------------------------------------------
        /// <summary>
        /// Command release of the objects' memory that is normally done by the
        /// garbage collector.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_bDisposed)
            {
            }
            // Set on every call, and stringValue is cleared on both the disposing and finalizer
            // paths, so ToString returns null afterwards.
            m_bDisposed = true;

            // Set internal reference to null
            stringValue = null;
        }   //-end of method Dispose()

        //--------------------------------------------------------
        /// <summary>
        /// Called by the runtime when this object is garbage collected
        /// </summary>
        ~AttrCategoryOptions()
        {
            Dispose(false);
        }


        #endregion

        #region Intrinsic Events Supporters


        //--------------------------------------------------------

        public override string ToString()
        {
            return stringValue;
        }

        #endregion
    }
}

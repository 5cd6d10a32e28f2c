/*
 * Fixed-length string array behind a zero-based, bounds-checked indexer. Every successful write
 * raises PropEvent after the value is stored. The size is fixed in the constructor, and a negative
 * size throws ArgumentException.
 */
using System;
using ElleLix.AlarmGrid.UI.Action;

namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    public class StringList
    {
        /// <summary>
        /// Declares the Record Event Handler.
        /// </summary>
        public event PropertyEventHandler PropEvent;

        #region Private Variables
        private string[] m_Strings;
        private int length;
        #endregion

        #region Constructor

        public StringList(int length)
        {
            if (length < 0)
            {
                throw new ArgumentException();
            }

            // Every element starts as null, and the getter returns null for a slot never written;
            // it does not substitute an empty string.
            this.m_Strings = new String[length];
            this.length = length;
        }
        #endregion

        #region Public Properties

        public int Length
        {
            get
            { return length; }
        }
        public string this[int index]
        {
            get
            {
                if (index < 0 || index >= length)
                {
                    throw new IndexOutOfRangeException();
                }

                return this.m_Strings[index];

            }
            set
            {
                if (index < 0 || index >= length)
                {
                    throw new IndexOutOfRangeException();
                }

                // Stored before notifying, so handlers see the new string. An out-of-range index
                // throws before this point, so no event fires.
                this.m_Strings[index] = value;
                if (PropEvent != null)
                {
                    PropEvent();
                }

            }
        }

        #endregion
    }
}

/*
 * Fixed-length integer array behind a bounds-checked indexer, valid from 0 to Length - 1. Every
 * successful write raises PropEvent after the value is stored. The size is fixed in the
 * constructor.
 */
using System;
using ElleLix.AlarmGrid.UI.Action;

namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    public class IntList
    {
        /// <summary>
        /// Declares the Record Event Handler.
        /// </summary>
        public event PropertyEventHandler PropEvent;

        #region Private Variables
        private int[] m_Ints;
        private int length;
        #endregion

        #region Constructor

        /// <summary>
        /// A negative length throws ArgumentException; zero gives an empty list on which every
        /// index throws.
        /// </summary>
        public IntList(int length)
        {
            if (length < 0)
            {
                throw new ArgumentException();
            }

            this.m_Ints = new int[length];
            this.length = length;
        }
        #endregion

        #region Public Properties

        public int Length
        {
            get
            { return length; }
        }
        public int this[int index]
        {
            get
            {
                if (index < 0 || index >= length)
                {
                    throw new IndexOutOfRangeException();
                }

                return this.m_Ints[index];

            }
            set
            {
                if (index < 0 || index >= length)
                {
                    throw new IndexOutOfRangeException();
                }

                // The value is stored before the event, so handlers read the new value. An
                // out-of-range index throws before the store, so no event fires.
                this.m_Ints[index] = value;
                if (PropEvent != null)
                {
                    PropEvent();
                }

            }
        }

        #endregion
    }
}

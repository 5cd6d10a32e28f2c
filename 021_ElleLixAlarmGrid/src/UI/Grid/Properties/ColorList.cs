/*
 * Holds a fixed number of colors behind a bounds-checked indexer and notifies listeners through
 * PropEvent after every successful write. Writing slot 0 fills every slot with that color, while
 * writing any other slot changes only that slot. The size is set once in the constructor and never
 * changes.
 */
using System;
using System.Drawing;
using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.UI.Action;

namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    public class ColorList
    {
        /// <summary>
        /// Declares the Record Event Handler.
        /// </summary>
        public event PropertyEventHandler PropEvent;

        #region Private Variables
        /// <summary>
        /// Backing store whose size always equals length; both are set together in the constructor.
        /// </summary>
        private Color[] m_Colors;
        private int length;
        #endregion

        #region Constructor

        public ColorList(int length)
        {
            // Zero is allowed and gives an empty list, where every indexer access throws
            // IndexOutOfRangeException.
            if (length < 0)
            {
                throw new ArgumentException();
            }

            this.m_Colors = new Color[length];
            this.length = length;
        }
        #endregion

        #region Public Properties

        public int Length
        {
            get
            { return length; }
        }

        public Color this[int index]
        {
            get
            {
                if (index < 0 || index >= length)
                {
                    throw new IndexOutOfRangeException();
                }

                return this.m_Colors[index];
            }
            set
            {
                if (index < 0 || index >= length)
                {
                    throw new IndexOutOfRangeException();
                }
                else
                {
                    // Slot 0 acts as a master value: with length 3, setting [0] = Red makes all
                    // three slots Red; a later [2] = Blue leaves [0] and [1] Red.
                    if (index == 0) // Foreground & Background
                    {
                        // apply to all colors
                        for (int i = 0; i < length; i++)
                        {
                            this.m_Colors[i] = value;
                        }
                    }
                    else
                    {
                        this.m_Colors[index] = value;
                    }
                }

                // Raised once per successful set, including the fill from slot 0; an out-of-range
                // index throws before this point, so no event fires.
                if (PropEvent != null)
                {
                    PropEvent();
                }                
            }
        }

        #endregion

    }
}

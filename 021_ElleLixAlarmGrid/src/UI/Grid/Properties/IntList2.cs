/*
 * Exposes the boundaries between the acknowledged alarm priority bands of an AlarmColor as a
 * one-based list of three values. Reading index i returns alarmColor.Ack.FromPri[i + 1]. Writing
 * moves the start of band i + 1 to the new value and the end of band i to one below it, but only
 * when the value stays strictly between its neighboring boundaries. Out-of-order values are
 * ignored without an error.
 */
using System;
using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.UI.Action;
namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    public class IntList2
    {

        /// <summary>
        /// Declares the Record Event Handler.
        /// </summary>
        public event PropertyEventHandler PropEvent;

        /// <summary>
        /// Shared AlarmColor whose Ack.FromPri and Ack.ToPri arrays the indexer reads and edits
        /// directly.
        /// </summary>
        AlarmColor alarmColor;

        #region Constructor

        public IntList2(AlarmColor ac)
        {
            // The field initializer has already set length to 3, so m_Ints gets three slots
            // holding 250, 500 and 750.
            this.m_Ints = new int[this.length];
            for (int i = 0; i < this.length; i++)
            {
                this.m_Ints[i] = 250 * (1 + i);
            }

            alarmColor = ac;
        }
        #endregion

        #region Public Properties

        public int Length
        {
            get
            { return length; }
        }
        /// <summary>
        /// One-based: valid indexes are 1 to 3, and 0 or 4 throws IndexOutOfRangeException.
        /// </summary>
        public int this[int index]
        {
            get
            {
                if (index < 1 || index > length)
                {
                    throw new IndexOutOfRangeException();
                }

                return alarmColor.Ack.FromPri[index + 1];

            }
            set
            {
                if (index < 1 || index > length)
                {
                    throw new IndexOutOfRangeException();
                }

                // The last boundary has no following boundary above it, so it is capped below 999
                // instead.
                if (index == length) 
                {
                    if ((value > alarmColor.Ack.FromPri[index]) && value < 999)
                    {
                        alarmColor.Ack.FromPri[index + 1] = value;
                        alarmColor.Ack.ToPri[index] = value - 1;
                    }
                }
                else if(index == 1)
                {
                    // Example: with FromPri[3] = 500, a value of 300 sets FromPri[2] = 300 and
                    // ToPri[1] = 299, while 1 or 500 is rejected without any change.
                    if (value > 1 && value < alarmColor.Ack.FromPri[index + 2])
                    {
                        alarmColor.Ack.FromPri[index + 1] = value;
                        alarmColor.Ack.ToPri[index] = value - 1;
                    }

                }
                else if(index > 1 & index < length)
                {
                    // Example for index 2: with FromPri[2] = 300 and FromPri[4] = 800, a value of
                    // 600 sets FromPri[3] = 600 and ToPri[2] = 599.
                    if (value > alarmColor.Ack.FromPri[index] && value < alarmColor.Ack.FromPri[index + 2])
                    {
                        alarmColor.Ack.FromPri[index + 1] = value;
                        alarmColor.Ack.ToPri[index] = value - 1;
                    }
                }

            }
        }

        #region Private Variables

        int[] m_Ints;
        int length = 3;

        #endregion

        #endregion
    }
}

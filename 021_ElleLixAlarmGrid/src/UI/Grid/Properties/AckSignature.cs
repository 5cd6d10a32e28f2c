/*
 * Holds the acknowledge signature settings: whether a signature is required, and the priority
 * range from MinPriority to MaxPriority that it covers. Both bounds accept only values from 1 to
 * 999, and only while Required is true. A rejected value resets the bound to its default of 1 or
 * 999. At runtime each bound is also checked against the other, while design-time mode skips that
 * cross-check.
 */
using System;

namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    /// <summary>
    /// Defines the acknowledge signature.
    /// </summary>
    ///
    [Serializable]
    public class AckSignature : IDisposable, ICloneable
    {
        //Internal member variables
        private bool m_RequireACKSignature = false;
        /// <summary>
        /// The defaults 1 and 999 span the whole accepted range, and the setters fall back to them
        /// on any rejected value.
        /// </summary>
        private int m_FromPriority = 1;
        private int m_ToPriority = 999;
        private bool m_IsDesignTimeMode = false;
        
        //Constructor
        public AckSignature() : this(false)
        {
        }

        /// <summary>
        /// Design-time mode is fixed at construction and carried over by Clone; nothing here
        /// changes it afterwards.
        /// </summary>
        public AckSignature(bool bIsDesigTime )
        {
            m_IsDesignTimeMode = bIsDesigTime;
        }

        /// <summary>
        /// disposes AckSignature object.
        /// </summary>
        public void Dispose()
        {
            // Dispose only restores the defaults; the object stays usable and keeps its
            // design-time mode.
            m_RequireACKSignature = false;
            m_FromPriority = 1;
            m_ToPriority = 999;
        }

        /// <summary>
        /// Decleard in ICloneable interface
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            AckSignature ackSign = new AckSignature(m_IsDesignTimeMode);

            // Required is copied first because the priority setters reject every value while
            // Required is false. In the other order, a clone of Required true, Min 10, Max 50
            // would get 1 and 999.
            ackSign.Required = this.Required;
            ackSign.MinPriority = this.MinPriority;
            ackSign.MaxPriority = this.MaxPriority;

            return ackSign;
        }

        /// <summary>
        /// Required
        /// </summary>
        /// 
        public bool Required
        {
            set
            {
                m_RequireACKSignature = value;
            }
            get
            {
                return m_RequireACKSignature;
            }
        }

        /// <summary>
        /// Sets the Minimum Priority range.
        /// </summary>
        ///
        public int MinPriority
        {
            set
            {
                // Runtime example with Required true and MaxPriority 500: setting 600 passes the
                // range check but fails the cross-check, so MinPriority becomes 1. Setting 0 fails
                // the range check and also gives 1.
                if (ValidatePriority(value) == true)
                {
                    if (m_IsDesignTimeMode == false)
                    {
                        // For runtime
                        if (ValidateWithMaxPriority(value) == true)
                        {
                            m_FromPriority = value;
                        }
                        else
                        {
                            m_FromPriority = 1; //Default Value
                        }
                    }
                    else
                    {
                        // for Design-time
                        m_FromPriority = value;
                    }
                        
                }
                else
                {
                    // Default value
                    m_FromPriority = 1;
                }

            }

            get
            {
                return m_FromPriority;
            }
        }

        /// <summary>
        /// Sets the Maximum Priority range.
        /// </summary>
        ///
        public int MaxPriority
        {
            set
            {
                if (ValidatePriority(value) == true)
                {
                    if (m_IsDesignTimeMode == false)
                    {
                        // Mirrors the MinPriority setter: at runtime with MinPriority 200, setting
                        // 100 gives 999.
                        if (ValidateWithMinPriority(value) == true)
                        {
                            m_ToPriority = value;
                        }
                        else
                        {
                            m_ToPriority = 999; //Default Value
                        }
                    }
                    else
                    {
                        m_ToPriority = value;
                    }
                }
                else 
                {
                    // Default value
                    m_ToPriority = 999; 
                }
            }

            get
            {
                return m_ToPriority;
            }
        }

        /// <summary>
        /// Validates the priority range.
        /// </summary>
        ///
        private bool ValidateWithMaxPriority(int iMinValue)
        {
            bool bVal = false;

            if (Required == true)
            {
                if (iMinValue <= MaxPriority)
                {
                    bVal = true;
                }
                else
                {
                    bVal = false;
                }
            }

            return bVal;
        }

        private bool ValidateWithMinPriority(int iMaxValue)
        {
            bool bVal = false;

            if (Required == true)
            {
                if (iMaxValue >= MinPriority)
                {
                    bVal = true;
                }
                else
                {
                    bVal = false;
                }
            }

            return bVal;
        }

        private bool ValidatePriority(int iValue)
        {
            bool bVal = false;

            // Every validator returns false while Required is false, so setting either bound then
            // always resets it to its default.
            if (Required == true)
            {
                if ( (iValue >= 1) && (iValue <= 999))
                {
                    bVal = true;
                }
                else
                {
                    bVal= false;

                }
            }

            return bVal;
        }


    }
}

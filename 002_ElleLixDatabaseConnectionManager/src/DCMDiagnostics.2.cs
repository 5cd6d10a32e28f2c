using System;

//-----------------------------------------------------------------------------
//  DCMDiagnostics.cs
//
//  class DCMDiagnosticString:                  DCM performance counters of type string
//  class DCMDiagnosticAbsoluteTime:            DCM performance counters of type DateTime 
//	class DCMDiagnosticDuration					DCM performance counters of type DateTime
//		class DCMDiagnosticDurationMax			DCM performance counters that take the max of 2 calculated durations
//		class DCMDiagnosticDurationAvg			DCM performance counters that take the average
//	class DCMDiagnosticCounter					DCM performance counters of type int64
//		class DCMDiagnosticCounterMax			DCM performance counters that take the max of 2 calculated values
//-----------------------------------------------------------------------------

namespace ElleLix.Database.ConnectionManager
{
    /// <summary>
    /// Holds a free text value. It has no timing or calculated behaviour, so writes through
    /// SetCalculatedValue are ignored.
    /// </summary>
    class DCMDiagnosticString: DCMDiagnostic
    {
        private string m_value;

        //---------------------------------------------------------------------
        //defaults everything
        //---------------------------------------------------------------------
        internal DCMDiagnosticString()
        {
            m_value = "";
        }

        //---------------------------------------------------------------------
        //constructor that takes all defined members
        //---------------------------------------------------------------------
        internal DCMDiagnosticString(string value, string name, string description, string units)
            : base(name, description, units)
        {
            m_value = value;
        }

        //---------------------------------------------------------------------
        //constructor that takes all defined members
        //---------------------------------------------------------------------
        internal DCMDiagnosticString(string name, string description, string units)
            : base(name, description, units)
        {
            m_value = "";
        }

        internal override object Value
        {
            get
            {
                return m_value;
            }
            set
            {
                // The cast throws InvalidCastException for a non-string object. Null is kept as
                // null.
                m_value = (string)value;
            }
        }
        /// <summary>
        /// Intentionally empty: a calculated value has no meaning for a text diagnostic.
        /// </summary>
        internal override object SetCalculatedValue
        {
            set
            {
            }
        }

        internal override void Reset()
        {
            // Diagnostics marked as not resettable keep their text through a Reset.
            if (false == CanReset)
                return;

            m_value = "";
        }

    }

    /// <summary>
    /// Records a single point in time. Start stamps it; it is not a duration, so Stop is rejected.
    /// </summary>
    class DCMDiagnosticAbsoluteTime: DCMDiagnostic
    {
        private DateTime m_value;

        //---------------------------------------------------------------------
        //defaults everything
        //---------------------------------------------------------------------
        internal DCMDiagnosticAbsoluteTime()
        {
            // Used as the "never set" value until Start or the Value setter writes a real time.
            m_value = new DateTime(1601, 1, 1, 0, 0, 0);
        }

        //---------------------------------------------------------------------
        //constructor that takes all defined members
        //---------------------------------------------------------------------
        internal DCMDiagnosticAbsoluteTime(DateTime value, string name, string description, string units)
            : base(name, description, units)
        {
            m_value = value; 
        }

        //---------------------------------------------------------------------
        //constructor that takes all defined members
        //---------------------------------------------------------------------
        internal DCMDiagnosticAbsoluteTime(string name, string description, string units)
            : base(name, description, units)
        {
            m_value = new DateTime(1601, 1, 1, 0, 0, 0);
        }

        internal override object Value
        {
            get
            {
                return m_value;
            }
            set
            {
                // Unboxing requires a boxed DateTime; any other type throws InvalidCastException.
                m_value = (DateTime)value;
            }
        }

        internal override object SetCalculatedValue
        {
            set
            {
            }
        }

        internal override void Start()
        {
            // Local time, not UTC, so the stamp follows the machine's clock and time zone.
            m_value = System.DateTime.Now;
        }
        internal override void Stop()
        {
            // Calling Stop on this type is a usage error and always throws.
            throw new System.InvalidOperationException(
                                    "DCMDiagnosticAbsoluteTime::Stop is not a "
                                  + "valid call for this type of DCmDiagnostic");
        }

        /// <summary>
        /// Does nothing, whatever CanReset says, so the last stamp survives a Reset.
        /// </summary>
        internal override void Reset()
        {
        }
    }

    /// <summary>
    /// Measures the wall-clock time between Start and Stop, in milliseconds. Each Stop overwrites
    /// the previous result.
    /// </summary>
    class DCMDiagnosticDuration: DCMDiagnostic
    {
        private double m_value;
        private DateTime m_start;

        //---------------------------------------------------------------------
        //defaults everything
        //---------------------------------------------------------------------
        internal DCMDiagnosticDuration()
        {
            m_value = 0;
            // The start time defaults to construction time, so Stop without a prior Start measures
            // from when the object was built.
            m_start = System.DateTime.Now;
        }

        //---------------------------------------------------------------------
        //constructor that takes all defined members
        //---------------------------------------------------------------------
        internal DCMDiagnosticDuration(double value, string name, string description, string units)
            : base(name, description, units)
        {
            m_value = value;
            m_start = System.DateTime.Now;
        }

        //---------------------------------------------------------------------
        //constructor that takes all defined members
        //---------------------------------------------------------------------
        internal DCMDiagnosticDuration(string name, string description, string units)
            : base(name, description, units)
        {
            m_value = 0;
            m_start = System.DateTime.Now;
        }

        internal override object Value
        {
            get
            {
                return m_value;
            }
            set
            {
                // Unboxing needs a boxed double exactly. A boxed int or long throws
                // InvalidCastException.
                m_value = (double)value;
            }
        }

        internal override object SetCalculatedValue
        {
            set
            {
                m_value = (double)value;
            }
        }
        internal override void Start()
        {
            m_start = System.DateTime.Now;

            
        }
        internal override void Stop()
        {
            DateTime stop = System.DateTime.Now;
            // DateTime.Now is local time, so a clock or daylight-saving change between Start and
            // Stop skews the span and can make it negative.
            TimeSpan span = stop - m_start;

            // Example: Start at 10:00:00.000 and Stop at 10:00:01.250 give 1250.
            m_value = span.TotalMilliseconds;
        }
        
        internal override void Add( DCMDiagnostic diag )
        {
            // Exact type match: DurationMax and DurationAvg instances are rejected too, not only
            // unrelated diagnostics.
            if( false == diag.GetType().Equals( typeof(DCMDiagnosticDuration) ) )
            {
                throw new System.InvalidOperationException(
                                    "DCMDiagnosticDurationMax::Add must be passed a DCMDiagnosticDuration object");
            }            

            // Replaces rather than accumulates; the other diagnostic's value becomes this one's.
            this.m_value =  (double)(diag.Value);
        }

        internal override void Reset()
        {
            // Only the result is cleared; the start time is kept.
            if (false == CanReset)
                return;

            m_value = 0;
        }
    }

    /// <summary>
    /// Keeps the largest duration seen. It declares its own m_value, so Value reports the peak
    /// while the inherited field holds only the latest measurement.
    /// </summary>
    class DCMDiagnosticDurationMax: DCMDiagnosticDuration
    {
        private double m_value;

        //---------------------------------------------------------------------
        //defaults everything
        //---------------------------------------------------------------------
        internal DCMDiagnosticDurationMax()
        {
            m_value = 0;
        }

        //---------------------------------------------------------------------
        //constructor that takes all defined members
        //---------------------------------------------------------------------
        internal DCMDiagnosticDurationMax(double value, string name, string description, string units)
            : base(value, name, description, units)
        {
            // The base receives the same value, so the latest measurement and the peak start out
            // equal.
            m_value = value;
        }

        //---------------------------------------------------------------------
        //constructor that takes all defined members
        //---------------------------------------------------------------------
        internal DCMDiagnosticDurationMax(string name, string description, string units)
            : base(name, description, units)
        {
            m_value = 0;
        }

        internal override object Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = (double)value;
            }
        }

        internal override object SetCalculatedValue
        {
            set
            {
                double current =  (double)value;
                // Only a larger value replaces the peak. Equal or smaller values leave it
                // unchanged.
                if( current> m_value)
                {
                    m_value = current;
                }
            }
        }
        internal override void Start()
        {
            base.Start();
            
        }

        internal override void Stop()
        {
            base.Stop();
            // base.Value is a non-virtual call, so it reads the just-measured duration, not this
            // class's peak.
            double tmp = (double)base.Value;

            // Example: with a peak of 300, a measurement of 120 leaves 300 and one of 450 raises
            // it to 450.
            if (tmp > m_value)
            {
                m_value = tmp;
            }

        }


        internal override void Add( DCMDiagnostic diag )
        {
            // Exact type match: another Max or Avg diagnostic is rejected even though it is a
            // duration.
            if( false == diag.GetType().Equals( typeof(DCMDiagnosticDuration) ) )
            {
                throw new System.InvalidOperationException(
                                    "DCMDiagnosticDurationMax::Add must be passed a DCMDiagnosticDuration object");
            }

            double tmp = (double)diag.Value;
            this.m_value =  (tmp > m_value) ? tmp : m_value;
        }

        internal override void Reset()
        {
            if (false == CanReset)
                return;

            // Clears both the inherited latest measurement and the peak, subject to the same
            // CanReset check in each.
            base.Reset();
            m_value = 0;
        }
    }

    /// <summary>
    /// Keeps the running mean of all durations fed in. m_count is the number of samples already
    /// averaged into m_value.
    /// </summary>
    class DCMDiagnosticDurationAvg: DCMDiagnosticDuration
    {
        private double m_value;
        private long m_count;

        //---------------------------------------------------------------------
        //defaults everything
        //---------------------------------------------------------------------
        internal DCMDiagnosticDurationAvg()
        {
            m_value = 0;
            m_count = 0;
        }

        //---------------------------------------------------------------------
        //constructor that takes all defined members
        //---------------------------------------------------------------------
        internal DCMDiagnosticDurationAvg(double value, string name, string description, string units)
            : base(value, name, description, units)
        {
            m_value = value;
            // A starting value counts as zero samples, so the first real sample replaces it
            // entirely.
            m_count = 0;
        }

        //---------------------------------------------------------------------
        //constructor that takes all defined members
        //---------------------------------------------------------------------
        internal DCMDiagnosticDurationAvg(string name, string description, string units)
            : base(name, description, units)
        {
            m_value = 0;
            m_count = 0;
        }

        internal override object Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = Convert.ToDouble(value);
            }
        }

        internal override object SetCalculatedValue
        {
            set
            {
                // Incremental mean: the old mean times the count, plus the new sample, divided by
                // count + 1. Example: a mean of 10 over 1 sample plus 20 gives (20 + 10*1)/2 = 15.
                double current = ( (double) value + m_value *  m_count ) / (  m_count + 1);
                m_value = current;
                m_count++;
                
            }
        }
        internal override void Start()
        {
            base.Start();            
        }

        internal override void Stop()
        {
            base.Stop();

            // base.Value is a non-virtual call that reads the latest measurement from the base
            // class, which is then folded into the mean.
            double current = ( (double) base.Value + m_value * m_count ) / (  m_count + 1);
            m_value = current;
            m_count++;
        }

        internal override void Add(DCMDiagnostic diag)
        {
            // Exact type match: only a plain DCMDiagnosticDuration can be averaged in.
            if (false == diag.GetType().Equals(typeof(DCMDiagnosticDuration)))
            {
                throw new System.InvalidOperationException(
                                    "DCMDiagnosticDurationAvg::Add must be passed a DCMDiagnosticDuration object");
            }
            m_value = ( (double) diag.Value + m_value * m_count ) / (  m_count + 1);
            m_count++;

        }
        internal override void Reset()
        {
            if (false == CanReset)
                return;

            // Clears the inherited measurement, the mean and the sample count together, so the
            // next sample starts a fresh average.
            base.Reset();
            m_value = 0;
            m_count = 0;
        }
    }

    /// <summary>
    /// A 64-bit counter that changes only through Increment and Decrement. Calculated values are
    /// ignored.
    /// </summary>
    class DCMDiagnosticCounter: DCMDiagnostic
    {
        private long m_value;

        //---------------------------------------------------------------------
        //defaults everything
        //---------------------------------------------------------------------
        internal DCMDiagnosticCounter()
        {
            m_value = 0;
        }

        //---------------------------------------------------------------------
        //constructor that takes all defined members
        //---------------------------------------------------------------------
        internal DCMDiagnosticCounter(long value, string name, string description, string units)
            : base(name, description, units)
        {
            m_value = value;
        }

        //---------------------------------------------------------------------
        //constructor that takes all defined members
        //---------------------------------------------------------------------
        internal DCMDiagnosticCounter(string name, string description, string units)
            : base(name, description, units)
        {
            m_value = 0;
        }

        internal override object Value
        {
            get
            {
                return m_value;
            }
            set
            {
                // Unboxing needs a boxed long exactly. A boxed int throws InvalidCastException.
                m_value = (Int64)value;
            }
        }
        internal override object SetCalculatedValue
        {
            set
            {
            }
        }
        internal override void Increment()
        {
            // Unchecked by default, so at long.MaxValue it wraps to a negative value.
            m_value++;
        }
        internal override void Decrement()
        {
            // Clamped at zero: decrementing an empty counter leaves it at 0.
            if (m_value > 0)
                m_value = m_value - 1;
        }

        internal override void Reset()
        {
            if (false == CanReset)
                return;

            m_value = 0;
        }
    }
    
    /// <summary>
    /// Tracks the highest value the inherited counter has reached. Value reports this peak, not the
    /// current count.
    /// </summary>
    class DCMDiagnosticCounterMax: DCMDiagnosticCounter
    {
        private long m_value;

        //---------------------------------------------------------------------
        //defaults everything
        //---------------------------------------------------------------------
        internal DCMDiagnosticCounterMax()
        {
            m_value = 0;
        }

        //---------------------------------------------------------------------
        //constructor that takes all defined members
        //---------------------------------------------------------------------
        internal DCMDiagnosticCounterMax(long value, string name, string description, string units)
            : base(name, description, units)
        {
            // Only the peak takes the given value. The running count in the base starts at 0.
            m_value = value;
        }

        //---------------------------------------------------------------------
        //constructor that takes all defined members
        //---------------------------------------------------------------------
        internal DCMDiagnosticCounterMax(string name, string description, string units)
            : base(name, description, units)
        {
            m_value = 0;
        }

        internal override object Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = (long)value;
            }
        }
        internal override object SetCalculatedValue
        {
            set
            {
            }
        }
        internal override void Increment()
        {
            base.Increment();
            // base.Value is a non-virtual call, so it reads the running count rather than the
            // peak.
            long current = (long)base.Value;
            // Example: counts of 1, 2, 3, then a decrement to 2, leave the peak at 3.
            if( current > m_value)
            {
                m_value = current;
            }
            return;
        }
        internal override void Decrement()
        {
            // A decrement lowers only the running count; the peak never goes down here.
            base.Decrement();
            return;
        }

        internal override void Reset()
        {
            if (false == CanReset)
                return;

            // Clears only the peak. The base running count is kept, so the next Increment sets the
            // peak to that count plus one.
            m_value = 0;
        }
    }
}

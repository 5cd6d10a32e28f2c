/*
 * Holds six integer display settings for a pen (width, style, decimal, format, type and retrieval
 * mode) behind plain getters and setters that check no ranges.
 */
using System;

namespace ElleLix.HistClient.UI
{
    public class aaPenStyle
    {
        int m_width;
        int m_style;
        int m_decimal;
        int m_format;
        int m_type;
        int m_retrievalMode;

        /// <summary>
        /// Arguments map in order to the six settings; a new pen in aaPenItem passes (1, 0, 0, 0,
        /// 3, 2).
        /// </summary>
        public aaPenStyle(int width, int style, int dec, int format, int type, int rMode)
        {
            m_width = width;
            m_style = style;
            m_decimal = dec;
            m_format = format;
            m_type = type;
            m_retrievalMode = rMode;
        }

        public int Width
        {
            get
            {
                return m_width;
            }
            set
            {
                m_width = value;
            }
        }
        public int Style
        {
            get
            {
                return m_style;
            }
            set
            {
                m_style = value;
            }
        }
        public int Decimal
        {
            get
            {
                return m_decimal;
            }
            set
            {
                m_decimal = value;
            }
        }
        public int Format
        {
            get
            {
                return m_format;
            }
            set
            {
                m_format = value;
            }
        }
        public int Type
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
            }
        }
        public int RetrievalMode
        {
            get
            {
                return m_retrievalMode;
            }
            set
            {
                m_retrievalMode = value;
            }
        }

        /// <summary>
        /// Builds the copy with placeholder values, then overwrites all six, so the copy equals the
        /// source; e.g. (1, 0, 0, 0, 3, 2) clones to (1, 0, 0, 0, 3, 2) despite the placeholder
        /// type 1 and mode 0.
        /// </summary>
        public aaPenStyle Clone()
        {
            aaPenStyle o = new aaPenStyle(1, 0, 0, 0, 1, 0);
            o.Decimal = this.Decimal;
            o.Format = this.Format;
            o.RetrievalMode = this.RetrievalMode;
            o.Style = this.Style;
            o.Type = this.Type;
            o.Width = this.Width;
            return o;
        }
    }
}

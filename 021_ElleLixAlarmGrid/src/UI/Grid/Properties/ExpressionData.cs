/*
 * Holds one expression together with its subscription handle and the state that describes it:
 * subscription and activation flags, tag type, name, provider, node and last value. The
 * constructor sets only the expression and handle and starts unsubscribed. The flags and strings
 * are plain settable fields that other code updates. Dispose releases the expression and clears
 * the reference.
 */
using System;
using ElleLix.Visualization.GraphicLibraryPublic;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Entity.Configuration;

namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    public class ExpressionData : IDisposable
    {
        private IExpression m_expression;
        /// <summary>
        /// A plain internal field with no property wrapper, set here only by the constructor.
        /// </summary>
        internal int SubscriptionHandle;
        private bool m_IsSubscribed;
        private bool m_IsActivated;
        private TagType m_TagType;
        private string m_ExpressionName;
        private string m_providerName;
        private string m_Node;
        private string m_Value;

        public ElleLix.Visualization.GraphicLibraryPublic.IExpression Expression
        {
            get { return m_expression; }
            set { m_expression = value; }
        }

        public bool IsSubscribed
        {
            get { return m_IsSubscribed; }
            set { m_IsSubscribed = value; }
        }

        public bool IsActivated
        {
            get { return m_IsActivated; }
            set { m_IsActivated = value; }
        }


        public TagType TagType
        {
            get { return m_TagType; }
            set { m_TagType = value; }
        }

        public string ExpressionName
        {
            get { return m_ExpressionName; }
            set { m_ExpressionName = value; }
        }

        public string ProviderName
        {
            get { return m_providerName; }
            set { m_providerName = value; }
        }

        public string Node
        {
            get { return m_Node; }
            set { m_Node = value; }
        }

        public string Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public ExpressionData(IExpression expression, int subscriptionhandle)
        {
            m_expression = expression;
            SubscriptionHandle = subscriptionhandle;
            // m_IsActivated is not set here and also starts false as the bool default.
            m_IsSubscribed = false; // Default value
        }

        public void Dispose()
        {
            // The expression must implement IDisposable, or the cast below throws
            // InvalidCastException.
            if (m_expression != null)
            {
                ((IDisposable)m_expression).Dispose();
                // Clearing the reference makes a second Dispose call do nothing.
                m_expression = null;
            }
        }
    }
}

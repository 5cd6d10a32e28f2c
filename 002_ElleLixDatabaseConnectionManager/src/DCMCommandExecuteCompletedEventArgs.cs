using System.ComponentModel;

namespace ElleLix.Database.ConnectionManager
{
    /// <summary>
    /// Carries the finished command to handlers of the asynchronous execute, together with any
    /// error or cancellation.
    /// </summary>
    public class DCMCommandExecuteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private DCMCommand m_DCMCommand;

        public DCMCommandExecuteCompletedEventArgs(System.Exception exception, bool canceled, DCMCommand command)
            : base(exception, canceled, null)
        {
            m_DCMCommand = command;
        }

        public DCMCommand Command
        {
            get
            {
                return m_DCMCommand;
            }
        }
    }
}

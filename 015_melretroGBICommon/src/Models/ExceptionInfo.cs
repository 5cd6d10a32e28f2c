/*
 * Wraps an exception with an optional title and a flags value for how it is to be handled, and
 * builds display text from the innermost exception's message and stack trace.
 */
using System;

namespace melretro.GBI.Common.Models
{
    public class ExceptionInfo
    {
        #region Properties

        public Exception Error { get; private set; }

        public ErrorHandlingAction ExceptionAction { get; private set; }

        public string ErrorMessage
        {
            get
            {
                if (Error != null)
                {
                    // GetBaseException follows inner exceptions down to the root cause, so a
                    // wrapped error still shows the original message and trace.
                    Exception inner = Error.GetBaseException();
                    return string.Format("{0}{1}{2}",
                        inner.Message,
                        Environment.NewLine,
                        inner.StackTrace);
                }

                return "";
            }
        }

        public string Title { get; private set; }

        #endregion

        #region Constructor
        /// <summary>
        /// Sets no title and uses DoNothing, unlike the full constructor, whose default is
        /// LogSource | LogTarget.
        /// </summary>
        public ExceptionInfo(Exception error)
            : this(error, null, ErrorHandlingAction.DoNothing)
        {
        }

        public ExceptionInfo(Exception error, string title, ErrorHandlingAction action = ErrorHandlingAction.LogSource | ErrorHandlingAction.LogTarget)
        {
            ExceptionAction = action;
            Title = title;
            Error = error;
        }
        #endregion
    }
}

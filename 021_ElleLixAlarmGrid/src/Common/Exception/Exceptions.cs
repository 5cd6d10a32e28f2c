namespace ElleLix.AlarmGrid.Common.Exception
{
    /// <summary>Raised when a value the user typed is not acceptable.</summary>
    public class InputException : System.Exception
    {
        public InputException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when a context-menu setting is not acceptable.</summary>
    public class ContextMenuException : System.Exception
    {
        public ContextMenuException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when an operation the user asked for cannot be done.</summary>
    public class UserException : System.Exception
    {
        public UserException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when an alarm operation failed in the alarm provider.</summary>
    public class LogicException : System.Exception
    {
        public LogicException()
        {
        }

        public LogicException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when an alarm colour setting is not acceptable.</summary>
    public class AlarmColorException : System.Exception
    {
        public AlarmColorException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when a query cannot be converted to a filter.</summary>
    public class QueryFilterConverterException : System.Exception
    {
        public QueryFilterConverterException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when a filter expression names no column.</summary>
    public class ParseNoColumnException : System.Exception
    {
        public ParseNoColumnException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when a filter expression has no operator.</summary>
    public class ParseNoOperException : System.Exception
    {
        public ParseNoOperException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when a filter expression has neither operator nor column.</summary>
    public class ParseNoOperColumnException : System.Exception
    {
        public ParseNoOperColumnException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when a filter comparison is incomplete.</summary>
    public class ParseShortLeafNodeException : System.Exception
    {
        public ParseShortLeafNodeException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when an AND/OR node of a filter is malformed.</summary>
    public class ParseInvalidAndOrNodeException : System.Exception
    {
        public ParseInvalidAndOrNodeException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when a filter expression cannot be parsed.</summary>
    public class UnParsableFilterException : System.Exception
    {
        public UnParsableFilterException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when AND and OR are mixed without brackets in a filter.</summary>
    public class AndOrNotMatchException : System.Exception
    {
        public AndOrNotMatchException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when a filter node is moved under its own child.</summary>
    public class MoveNodeToChildException : System.Exception
    {
        public MoveNodeToChildException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when a column name is not one of the grid columns.</summary>
    public class InvalidColumnException : System.Exception
    {
        public InvalidColumnException(string message)
            : base(message)
        {
        }
    }
}

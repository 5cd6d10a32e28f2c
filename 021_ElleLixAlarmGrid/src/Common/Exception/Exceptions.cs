namespace ElleLix.AlarmGrid.Common.Exception
{
    /// <summary>Raised when a value the user typed is not acceptable.</summary>
    public class InputException : System.Exception
    {
        public InputException()
        {
        }

        public InputException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when a context-menu setting is not acceptable.</summary>
    public class ContextMenuException : System.Exception
    {
        public ContextMenuException()
        {
        }

        public ContextMenuException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when an operation the user asked for cannot be done.</summary>
    public class UserException : System.Exception
    {
        public UserException()
        {
        }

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
        public AlarmColorException()
        {
        }

        public AlarmColorException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when a query cannot be converted to a filter.</summary>
    public class QueryFilterConverterException : System.Exception
    {
        public QueryFilterConverterException()
        {
        }

        public QueryFilterConverterException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when a filter expression names no column.</summary>
    public class ParseNoColumnException : System.Exception
    {
        public ParseNoColumnException()
        {
        }

        public ParseNoColumnException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when a filter expression has no operator.</summary>
    public class ParseNoOperException : System.Exception
    {
        public ParseNoOperException()
        {
        }

        public ParseNoOperException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when a filter expression has neither operator nor column.</summary>
    public class ParseNoOperColumnException : System.Exception
    {
        public ParseNoOperColumnException()
        {
        }

        public ParseNoOperColumnException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when a filter comparison is incomplete.</summary>
    public class ParseShortLeafNodeException : System.Exception
    {
        public ParseShortLeafNodeException()
        {
        }

        public ParseShortLeafNodeException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when an AND/OR node of a filter is malformed.</summary>
    public class ParseInvalidAndOrNodeException : System.Exception
    {
        public ParseInvalidAndOrNodeException()
        {
        }

        public ParseInvalidAndOrNodeException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when a filter expression cannot be parsed.</summary>
    public class UnParsableFilterException : System.Exception
    {
        public UnParsableFilterException()
        {
        }

        public UnParsableFilterException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when AND and OR are mixed without brackets in a filter.</summary>
    public class AndOrNotMatchException : System.Exception
    {
        public AndOrNotMatchException()
        {
        }

        public AndOrNotMatchException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when a filter node is moved under its own child.</summary>
    public class MoveNodeToChildException : System.Exception
    {
        public MoveNodeToChildException(object node, object toNode)
            : base("Cannot move " + node + " under its own child " + toNode + ".")
        {
        }

        public MoveNodeToChildException()
        {
        }

        public MoveNodeToChildException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Raised when a column name is not one of the grid columns.</summary>
    public class InvalidColumnException : System.Exception
    {
        public InvalidColumnException()
        {
        }

        public InvalidColumnException(string message)
            : base(message)
        {
        }
    }
}

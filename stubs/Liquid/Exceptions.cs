// Replaces the exception types of the LiquidTechnologies.Runtime.Net35 XML data-binding runtime
// (LtException and its kin), as the generated VOEvent and RTML classes throw and expect them.
using System;

namespace LiquidTechnologies.Runtime.Net35
{
    /// <summary>Any failure of the runtime: an element with no class, missing mandatory content.</summary>
    public class LtException : Exception
    {
        public LtException(string message) : base(message) { }
    }

    /// <summary>An object used in a state that does not allow it, such as reading an unset optional property.</summary>
    public class LtInvalidStateException : LtException
    {
        public LtInvalidStateException(string message) : base(message) { }
    }

    /// <summary>A value refused by its conversion, restriction or enumeration.</summary>
    public class LtInvalidValueException : LtException
    {
        public LtInvalidValueException(string message) : base(message) { }
    }
}

using System;

namespace Solnoro.Cms.Core.Exceptions
{
    /// <summary>
    /// Thrown when no URL alias can be made from a text.
    /// </summary>
    public class AliasException : Exception
    {
        public AliasException(string message)
            : base(message)
        {
        }
    }
}

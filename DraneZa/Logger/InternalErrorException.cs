/*
 * Exception type carrying only a message, catchable as an ArgumentException.
 */
namespace DraneZa.Logger
{
    using System;

    public class InternalErrorException : ArgumentException
    {
        public InternalErrorException(string message) : base(message) { }
    }
}

/*
 * Declares two internal sealed exception types: one with an optional message, and one that wraps a
 * message around an inner exception.
 */
using System;

namespace App
{
    internal sealed class ViewerException : Exception
    {
        internal ViewerException()
        {
        }

        internal ViewerException(string message) : base(message)
        {
        }
    }

    internal sealed class ViewerWrapperException : Exception
    {
        internal ViewerWrapperException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}

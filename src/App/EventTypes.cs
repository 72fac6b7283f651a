using System;

namespace App
{
    /// <summary>
    /// Base of the request event arguments, such as CancelRequest.
    /// </summary>
    public class RequestBase : EventArgs
    {
    }

    /// <summary>
    /// Event arguments of SourceStatusHandler.
    /// </summary>
    public sealed class SourceStatusArgs : EventArgs
    {
    }

    /// <summary>
    /// Window message ids, as NativeCommandLine.WindowMessageHandler receives them.
    /// </summary>
    internal enum WindowMessage
    {
    }
}

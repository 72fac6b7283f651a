/*
 * Declares a disposable video source contract that exposes a path and takes frame bytes with a
 * separate length, plus two handler delegates and an option enum.
 */
using System;
namespace App
{
    internal interface IVideoSource : IDisposable
    {
        string VideoPath
        {
            get;
        }
        void WriteFrame(byte[] buffer, uint length);
    }
    public delegate void SourceChangedHandler(object sender, CancelRequest args);
    public delegate void SourceStatusHandler(object sender, SourceStatusArgs args);
    internal enum OptionKind
    {
        First,
        Second,
        Third,
        Fourth
    }
}

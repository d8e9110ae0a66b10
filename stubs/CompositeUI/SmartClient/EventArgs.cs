// A small stand-in for the smart-client library (Microsoft.Practices.SmartClient.Library) of the
// composite-UI framework, which cannot be had; written from the program's calls.

using System;

namespace Microsoft.Practices.SmartClient.Library
{
    /// <summary>Event arguments carrying one value.</summary>
    /// <typeparam name="T">The value's type.</typeparam>
    public class EventArgs<T> : EventArgs
    {
        /// <summary>Carries <paramref name="data"/>.</summary>
        public EventArgs(T data)
        {
            Data = data;
        }

        /// <summary>The value.</summary>
        public T Data { get; private set; }
    }
}

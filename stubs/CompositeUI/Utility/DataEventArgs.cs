// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System;

namespace Microsoft.Practices.CompositeUI.Utility
{
    /// <summary>Event arguments carrying one value.</summary>
    /// <typeparam name="TData">The value's type.</typeparam>
    public class DataEventArgs<TData> : EventArgs
    {
        /// <summary>Carries <paramref name="data"/>.</summary>
        public DataEventArgs(TData data)
        {
            Data = data;
        }

        /// <summary>The value.</summary>
        public TData Data { get; private set; }
    }
}

// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System;
using System.Collections.Generic;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>The smart parts (views) of a work item; disposed when it terminates.</summary>
    public class SmartPartCollection
    {
        private readonly WorkItem owner;
        private readonly List<object> smartParts = new List<object>();

        internal SmartPartCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Builds a <typeparamref name="TSmartPart"/> by injection in the work item (its [CreateNew]
        /// presenter included), wires it and holds it.
        /// </summary>
        public TSmartPart AddNew<TSmartPart>()
        {
            TSmartPart smartPart = (TSmartPart)owner.BuildNew(typeof(TSmartPart));
            smartParts.Add(smartPart);
            return smartPart;
        }

        internal void DisposeAll()
        {
            foreach (object smartPart in smartParts)
            {
                IDisposable disposable = smartPart as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            smartParts.Clear();
        }
    }
}

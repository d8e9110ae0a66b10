// A small stand-in for the smart-client library (Microsoft.Practices.SmartClient.Library) of the
// composite-UI framework, which cannot be had; written from the program's calls.

using System;
using Microsoft.Practices.CompositeUI;

namespace Microsoft.Practices.SmartClient.Library
{
    /// <summary>
    /// Base of presenters. When a work item builds one (a view's [CreateNew] property), its
    /// <see cref="WorkItem"/> is injected before the view's setter sets <see cref="View"/>;
    /// a presenter made with <c>new</c> works without a work item.
    /// </summary>
    /// <typeparam name="TView">The view's type.</typeparam>
    public abstract class Presenter<TView> : IDisposable
    {
        private TView view;

        /// <summary>The work item that built this presenter, or null.</summary>
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        /// <summary>The view; setting it calls <see cref="OnViewSet"/>.</summary>
        public TView View
        {
            get
            {
                return view;
            }
            set
            {
                view = value;
                OnViewSet();
            }
        }

        /// <summary>Called by the view when it is ready; the base does nothing.</summary>
        public virtual void OnViewReady()
        {
        }

        /// <summary>Removes the presenter's event subscriptions and command handlers from its work item.</summary>
        public void Dispose()
        {
            if (WorkItem != null)
            {
                WorkItem.Unwire(this);
            }
        }

        /// <summary>Called after <see cref="View"/> was set; the base does nothing.</summary>
        protected virtual void OnViewSet()
        {
        }
    }
}

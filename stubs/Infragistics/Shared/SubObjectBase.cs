// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System;

namespace Infragistics.Shared
{
    /// <summary>
    /// Handles <see cref="SubObjectBase.SubObjectPropChanged"/>.
    /// </summary>
    public delegate void SubObjectPropChangeEventHandler(PropChangeInfo propChange);

    /// <summary>
    /// Describes a property change of a sub-object: which object changed, which property, and the
    /// change of a child object that caused it, if any.
    /// </summary>
    public class PropChangeInfo
    {
        readonly object source;
        readonly object propId;
        readonly PropChangeInfo trigger;

        /// <summary>
        /// Creates a change notice.
        /// </summary>
        /// <param name="source">The object whose property changed.</param>
        /// <param name="propId">The property's id (usually an enum value).</param>
        /// <param name="trigger">The change of a child object that caused this one, or null.</param>
        public PropChangeInfo(object source, object propId, PropChangeInfo trigger)
        {
            this.source = source;
            this.propId = propId;
            this.trigger = trigger;
        }

        /// <summary>
        /// The object whose property changed.
        /// </summary>
        public object Source
        {
            get { return this.source; }
        }

        /// <summary>
        /// The id of the changed property.
        /// </summary>
        public object PropId
        {
            get { return this.propId; }
        }

        /// <summary>
        /// The change of a child object that caused this one, or null.
        /// </summary>
        public PropChangeInfo Trigger
        {
            get { return this.trigger; }
        }

        /// <summary>
        /// Walks from this change down its chain of triggers and returns the first change whose
        /// property id equals <paramref name="propId"/>, or null when there is none.
        /// </summary>
        public PropChangeInfo FindPropId(object propId)
        {
            for (PropChangeInfo info = this; info != null; info = info.trigger)
            {
                if (Object.Equals(info.propId, propId))
                {
                    return info;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Base of the suite's sub-objects (columns, rows, value-list items...): a tag, a disposed
    /// flag and a property-change notification.
    /// </summary>
    public abstract class SubObjectBase : IDisposable
    {
        object tag;
        bool disposed;

        /// <summary>
        /// Raised when a property of this object (or of one of its children) changes.
        /// </summary>
        public event SubObjectPropChangeEventHandler SubObjectPropChanged;

        /// <summary>
        /// Any object the program wants to keep with this one.
        /// </summary>
        public object Tag
        {
            get { return this.tag; }
            set { this.tag = value; }
        }

        /// <summary>
        /// True once <see cref="Dispose"/> has been called.
        /// </summary>
        public bool Disposed
        {
            get { return this.disposed; }
        }

        /// <summary>
        /// Marks the object disposed and calls <see cref="OnDispose"/>.
        /// </summary>
        public void Dispose()
        {
            if (!this.disposed)
            {
                this.disposed = true;
                this.OnDispose();
            }
        }

        /// <summary>
        /// Called once when the object is disposed. Does nothing here.
        /// </summary>
        protected virtual void OnDispose()
        {
        }

        /// <summary>
        /// Raises <see cref="SubObjectPropChanged"/> for the property <paramref name="propId"/>.
        /// </summary>
        protected void NotifyPropChange(object propId)
        {
            this.NotifyPropChange(propId, null);
        }

        /// <summary>
        /// Raises <see cref="SubObjectPropChanged"/> for the property <paramref name="propId"/>,
        /// caused by the child change <paramref name="trigger"/> (may be null).
        /// </summary>
        protected virtual void NotifyPropChange(object propId, PropChangeInfo trigger)
        {
            SubObjectPropChangeEventHandler handler = this.SubObjectPropChanged;
            if (handler != null)
            {
                handler(new PropChangeInfo(this, propId, trigger));
            }
        }
    }

    /// <summary>
    /// A sub-object with a string key, by which its collection finds it.
    /// </summary>
    public abstract class KeyedSubObjectBase : SubObjectBase
    {
        string key;

        /// <summary>
        /// Creates an object without a key.
        /// </summary>
        protected KeyedSubObjectBase()
        {
        }

        /// <summary>
        /// Creates an object with the given key.
        /// </summary>
        protected KeyedSubObjectBase(string key)
        {
            this.key = key;
        }

        /// <summary>
        /// The key; null or empty when there is none.
        /// </summary>
        public virtual string Key
        {
            get { return this.key; }
            set { this.key = value; }
        }
    }
}

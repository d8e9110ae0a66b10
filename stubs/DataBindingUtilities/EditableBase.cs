// A small stand-in for the DataBindingUtilities library, which cannot be had;
// written from the program's calls.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Pelberia.Utilities;

namespace DataBindingUtilities
{
    /// <summary>
    /// Base for business objects edited through data binding. <see cref="BeginEdit"/> takes a
    /// snapshot of the object's public read/write properties (those not marked
    /// <see cref="NoRollbackSupportAttribute"/>), <see cref="CancelEdit"/> puts the changed ones
    /// back through their setters, and <see cref="GetOldValue"/> reads the snapshot.
    /// </summary>
    [Serializable]
    public abstract class EditableBase : PropertyChangedNotifier, IEditableObjectEnhanced
    {
        /// <summary>
        /// Names raised with property-change events. Subclasses hide this class with their own
        /// nested class derived from it and add their names as constants.
        /// </summary>
        public abstract class PropertyChangedNames
        {
            /// <summary>
            /// Raised when a binding edit ends, by <see cref="EndEdit"/> (while
            /// <see cref="IsEndingBindingEdit"/> is true) or by <see cref="CancelEdit"/>.
            /// </summary>
            public const string IsInBindingEdit = "IEditableObjectEnhanced.IsInBindingEdit";
        }

        private static readonly Dictionary<Type, RollbackProperty[]> rollbackPropertiesByType =
            new Dictionary<Type, RollbackProperty[]>();

        /// <summary>Property values taken at BeginEdit, by property name; null outside an edit.</summary>
        [NonSerialized]
        private Dictionary<string, object> oldValues;

        [NonSerialized]
        private bool isInBindingEdit;

        [NonSerialized]
        private bool isEndingBindingEdit;

        private bool isNewObject;

        /// <summary>
        /// True from <see cref="BeginEdit"/> until <see cref="EndEdit"/> or
        /// <see cref="CancelEdit"/>.
        /// </summary>
        [Browsable(false)]
        public bool IsInBindingEdit
        {
            get { return isInBindingEdit; }
        }

        /// <summary>
        /// True only while <see cref="EndEdit"/> raises its change event; the snapshot can still
        /// be read with <see cref="GetOldValue"/> then.
        /// </summary>
        [Browsable(false)]
        public bool IsEndingBindingEdit
        {
            get { return isEndingBindingEdit; }
        }

        /// <summary>
        /// Marks an object that was just created as a blank row and not committed yet. Set by
        /// the owner of the object; <see cref="EndEdit"/> clears it.
        /// </summary>
        [Browsable(false)]
        public bool IsNewObject
        {
            get { return isNewObject; }
            set { isNewObject = value; }
        }

        /// <summary>
        /// The arguments of the PropertyChanged event being raised right now, or null when none
        /// is being raised.
        /// </summary>
        [Browsable(false)]
        public PropertyChangedEventArgs CurrentlyFiringPropertyChangedArgs
        {
            get { return ((INotifyExtraPropertyChangedDetails)this).CurrentlyFiringPropertyChangedArgs; }
        }

        /// <summary>
        /// Starts an edit: calls <see cref="OnBeforeBeginEdit"/> and takes the snapshot. Does
        /// nothing when an edit is already open.
        /// </summary>
        public void BeginEdit()
        {
            if (isInBindingEdit)
                return;
            OnBeforeBeginEdit();
            oldValues = TakeSnapshot();
            isInBindingEdit = true;
        }

        /// <summary>
        /// Commits the edit: calls <see cref="OnBeforeEndEdit"/>, clears
        /// <see cref="IsNewObject"/>, leaves the edit and raises PropertyChanged with
        /// <see cref="PropertyChangedNames.IsInBindingEdit"/> while
        /// <see cref="IsEndingBindingEdit"/> is true; then drops the snapshot. Does nothing when no
        /// edit is open.
        /// </summary>
        public void EndEdit()
        {
            if (!isInBindingEdit)
                return;
            OnBeforeEndEdit();
            isNewObject = false;
            isInBindingEdit = false;
            isEndingBindingEdit = true;
            try
            {
                OnPropertyChanged(PropertyChangedNames.IsInBindingEdit, (object)true);
            }
            finally
            {
                isEndingBindingEdit = false;
                oldValues = null;
            }
        }

        /// <summary>
        /// Rolls the edit back: calls <see cref="OnBeforeCancelEdit"/> and, unless it set
        /// Cancel, sets every snapshotted property that has changed back to its old value (while
        /// still in the edit). The edit is closed either way, and PropertyChanged is raised with
        /// <see cref="PropertyChangedNames.IsInBindingEdit"/>. Does nothing when no edit is open.
        /// </summary>
        public void CancelEdit()
        {
            if (!isInBindingEdit)
                return;
            try
            {
                CancelEventArgs args = new CancelEventArgs();
                OnBeforeCancelEdit(args);
                if (!args.Cancel)
                    RestoreSnapshot();
            }
            finally
            {
                isInBindingEdit = false;
                oldValues = null;
            }
            OnPropertyChanged(PropertyChangedNames.IsInBindingEdit, (object)true);
        }

        /// <summary>
        /// Returns the value the property had at <see cref="BeginEdit"/>. Outside an edit, or for
        /// a property that is not snapshotted, returns its current value.
        /// </summary>
        /// <param name="propertyName">The name of a public property of this object.</param>
        /// <returns>The old value.</returns>
        /// <exception cref="ArgumentException">There is no readable public property of that name.</exception>
        public object GetOldValue(string propertyName)
        {
            if (propertyName == null)
                throw new ArgumentNullException("propertyName");
            object value;
            if (oldValues != null && oldValues.TryGetValue(propertyName, out value))
                return value;
            PropertyInfo property = FindProperty(GetType(), propertyName);
            if (property == null)
                throw new ArgumentException("No readable public property named '" + propertyName + "' on " + GetType().Name, "propertyName");
            return property.GetValue(this, null);
        }

        /// <summary>
        /// Called by <see cref="BeginEdit"/> before the snapshot is taken.
        /// </summary>
        protected virtual void OnBeforeBeginEdit()
        {
        }

        /// <summary>
        /// Called by <see cref="EndEdit"/> before the edit is closed.
        /// </summary>
        protected virtual void OnBeforeEndEdit()
        {
        }

        /// <summary>
        /// Called by <see cref="CancelEdit"/> before the values are restored; setting
        /// <see cref="CancelEventArgs.Cancel"/> skips the restore.
        /// </summary>
        /// <param name="args">Set Cancel to keep the current values.</param>
        protected virtual void OnBeforeCancelEdit(CancelEventArgs args)
        {
        }

        private Dictionary<string, object> TakeSnapshot()
        {
            Dictionary<string, object> snapshot = new Dictionary<string, object>();
            foreach (RollbackProperty rollback in GetRollbackProperties(GetType()))
            {
                try
                {
                    snapshot[rollback.Property.Name] = rollback.Property.GetValue(this, null);
                }
                catch (TargetInvocationException)
                {
                    // A getter that cannot be read in the current state is left out.
                }
            }
            return snapshot;
        }

        private void RestoreSnapshot()
        {
            if (oldValues == null)
                return;
            RollbackProperty[] properties = GetRollbackProperties(GetType());
            // Some setters change other properties too, so a few passes are made until nothing
            // differs from the snapshot any more.
            for (int pass = 0; pass < 3; pass++)
            {
                bool restoredAny = false;
                foreach (RollbackProperty rollback in properties)
                {
                    object oldValue;
                    if (!oldValues.TryGetValue(rollback.Property.Name, out oldValue))
                        continue;
                    object currentValue;
                    try
                    {
                        currentValue = rollback.Property.GetValue(this, null);
                    }
                    catch (TargetInvocationException)
                    {
                        continue;
                    }
                    if (Equals(currentValue, oldValue))
                        continue;
                    try
                    {
                        rollback.Setter.Invoke(this, new object[] { oldValue });
                    }
                    catch (TargetInvocationException e)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                    restoredAny = true;
                }
                if (!restoredAny)
                    break;
            }
        }

        /// <summary>
        /// Public, non-indexed instance properties with a public getter and a setter of any
        /// access (an override that declares only a getter uses the setter of the property it
        /// overrides), not marked <see cref="NoRollbackSupportAttribute"/> and not declared by
        /// EditableBase or its base; for a name declared more than once the most derived wins.
        /// </summary>
        private static RollbackProperty[] GetRollbackProperties(Type type)
        {
            lock (rollbackPropertiesByType)
            {
                RollbackProperty[] result;
                if (rollbackPropertiesByType.TryGetValue(type, out result))
                    return result;
                List<RollbackProperty> properties = new List<RollbackProperty>();
                HashSet<string> names = new HashSet<string>();
                for (Type t = type; t != null && t != typeof(EditableBase); t = t.BaseType)
                {
                    foreach (PropertyInfo property in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    {
                        MethodInfo getter = property.GetGetMethod();
                        if (property.GetIndexParameters().Length != 0 || getter == null)
                            continue;
                        if (!names.Add(property.Name))
                            continue;
                        if (Attribute.IsDefined(property, typeof(NoRollbackSupportAttribute), true))
                            continue;
                        MethodInfo setter = property.GetSetMethod(true);
                        if (setter == null)
                        {
                            Type declaring = getter.GetBaseDefinition().DeclaringType;
                            if (declaring != property.DeclaringType)
                            {
                                PropertyInfo original = declaring.GetProperty(property.Name,
                                    BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                                if (original != null)
                                    setter = original.GetSetMethod(true);
                            }
                        }
                        if (setter != null)
                            properties.Add(new RollbackProperty(property, setter));
                    }
                }
                result = properties.ToArray();
                rollbackPropertiesByType[type] = result;
                return result;
            }
        }

        /// <summary>A snapshotted property: its most derived declaration and the setter to restore it with.</summary>
        private sealed class RollbackProperty
        {
            public readonly PropertyInfo Property;
            public readonly MethodInfo Setter;

            public RollbackProperty(PropertyInfo property, MethodInfo setter)
            {
                Property = property;
                Setter = setter;
            }
        }

        private static PropertyInfo FindProperty(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (PropertyInfo property in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (property.Name == name && property.GetIndexParameters().Length == 0 && property.GetGetMethod() != null)
                        return property;
                }
            }
            return null;
        }
    }
}

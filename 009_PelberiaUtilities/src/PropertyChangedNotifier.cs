#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

#endregion

namespace Pelberia.Utilities {
	/// <summary>
	/// Implements <see cref="INotifyPropertyChanged" />
	/// </summary>
	[Serializable]
	public class PropertyChangedNotifier : INotifyPropertyChanged, INotifyExtraPropertyChangedDetails {
		/// <summary>
		/// Fires when any property changes. 
		/// </summary>
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// A stack rather than a single field, because a handler may set another property and so
		/// start a nested notification; the innermost args then sit on top.
		/// </summary>
		private Stack<PropertyChangedEventArgs> currentlyFiringPropertyChangedArgsStack;

		/// <summary>
		/// Construct.
		/// </summary>
		public PropertyChangedNotifier() {
			currentlyFiringPropertyChangedArgsStack = new Stack<PropertyChangedEventArgs>();
		}


		/// <summary>
		/// When this is called, it means that right now there is a <see cref="System.ComponentModel.INotifyPropertyChanged.PropertyChanged"/> event with an argument of this type in the middle of firing.
		/// </summary>
		PropertyChangedEventArgs INotifyExtraPropertyChangedDetails.CurrentlyFiringPropertyChangedArgs {
			get {
				if(currentlyFiringPropertyChangedArgsStack.Count > 0) {
				    return currentlyFiringPropertyChangedArgsStack.Peek();
				}
				// Null whenever no notification is in progress, including when there were no
				// subscribers and nothing was pushed.
				return null;
			}
		}

		/// <summary>
		/// Fires the PropertyChanged Event.
		/// </summary>
		/// <param name="propertyName">The name of the property.</param>
		protected virtual void OnPropertyChanged(string propertyName) {
			OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}


		/// <summary>
		/// Fires the PropertyChanged Event, including the old value of the property in the event argument.
		/// If you don't want to calculate the "oldValue" from the underlying property you can call AssignAndFire
		/// which will do that for you.
		/// </summary>
		/// <param name="propertyName">The name of the property.</param>
		/// <param name="oldValue">The old value of the property.</param>
		protected virtual void OnPropertyChanged(string propertyName, object oldValue) {
			OnPropertyChanged(new PropertyChangedOldValueEventArgs(propertyName, oldValue));
		}

	    /// <summary>
	    /// Fires the PropertyChanged Event.
	    /// </summary>
	    /// <param name="args">The property changed args.</param>
	    protected virtual void OnPropertyChanged(PropertyChangedEventArgs args) {
	        // Copying the delegate to a local means a handler removed between the null check and
	        // the call cannot leave a null to invoke.
	        PropertyChangedEventHandler h = PropertyChanged;
	        if(h != null) {
                //We push the args onto the stack while we are firing the PropertyChanged event
                //handlers to allow objects to know why exactly the property has changed.
                //This was particularly useful for a DataGridView where a value could either
                //be changed by the user or it could be changed by the caller. It is not possible
                //in that situation to know ahead of time if the user edit will be allowed, so
                //we need to allow the grid event handlers to check to see WHYE the property
                //is changing.
                currentlyFiringPropertyChangedArgsStack.Push(args);
	            try
	            {
	                h(this, args);
	            }
	            finally
	            {
	                // Popping in finally keeps the stack balanced when a handler throws; otherwise
	                // later reads would report args whose event is no longer firing.
	                currentlyFiringPropertyChangedArgsStack.Pop();
	            }
	        }
	    }

	    /// <summary>
		/// Changes the specified "underlyingProperty" to the newValue and calls OnPropertyChanged.  This compares with an == comparison. Use AssignAndFireRef.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="underlyingProperty"></param>
		/// <param name="newValue"></param>
		/// <param name="propertyName"></param>
		/// <returns>True if the value was assigned, otherwise false</returns>
		protected virtual bool AssignAndFireVal<T>(ref T underlyingProperty, T newValue, string propertyName) {
			bool returnResult = false;
			//To avoid boxing, use the default comparer.....for some reason, just the first parameter in Equals call was resulting in a boxing operation.
			if(!EqualityComparer<T>.Default.Equals(underlyingProperty, newValue))
			{
                //Save off the underlying property, reassign the new value, and then fire the event.
                T oldValue = underlyingProperty;
				// The field is assigned before firing so handlers that read the property see the
				// new value; the old one travels only in the args.
				underlyingProperty = newValue;
				OnPropertyChanged(propertyName, oldValue);
				returnResult = true;
			}
			// False means the values compared equal and no event was raised.
			return returnResult;
		}


		/// <summary>
		/// Changes the specified "underlyingProperty" to the newValue and calls OnPropertyChanged.  This compares with the Equals method.  Use AssignAndFireVal for (faster) comparisons using the == comparer.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="underlyingProperty"></param>
		/// <param name="newValue"></param>
		/// <param name="propertyName">The name of the property; left out, the name of the calling property.</param>
		/// <returns></returns>
		protected virtual bool AssignAndFireRef<T>(ref T underlyingProperty, T newValue, [CallerMemberName] string propertyName = null) {
			bool returnResult = false;
			// Equals cannot be called on a null value, so null is handled separately below. Both
			// null counts as unchanged and returns false with no event.
			if(underlyingProperty != null) {
				if(!underlyingProperty.Equals(newValue)) {
                    //Save off the underlying property, reassign the new value, and then fire the event.
                    T oldValue = underlyingProperty;
                    underlyingProperty = newValue;
					OnPropertyChanged(propertyName, oldValue);
					returnResult = true;
				}
			} else {
			    // A change from null to a value always fires, with null as the old value.
			    if(newValue != null) {
			        T oldValue = underlyingProperty;
			        underlyingProperty = newValue;
			        OnPropertyChanged(propertyName, oldValue);
			        returnResult = true;
			    }
			}
			return returnResult;
		}
	}
}

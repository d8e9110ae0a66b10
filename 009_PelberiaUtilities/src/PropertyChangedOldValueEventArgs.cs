#region

using System.ComponentModel;

#endregion

namespace Pelberia.Utilities {
	/// <summary>
	/// <see cref="PropertyChangedEventArgs"/> that also carry the value the property had before.
	/// </summary>
	public class PropertyChangedOldValueEventArgs : PropertyChangedEventArgs {
		private readonly object oldValue;

		/// <summary>
		/// Construct.
		/// </summary>
		/// <param name="propertyName">The name of the property.</param>
		/// <param name="oldValue">The value before the change.</param>
		public PropertyChangedOldValueEventArgs(string propertyName, object oldValue) : base(propertyName) {
			this.oldValue = oldValue;
		}

		/// <summary>
		/// The value before the change.
		/// </summary>
		public object OldValue {
			get { return oldValue; }
		}
	}
}

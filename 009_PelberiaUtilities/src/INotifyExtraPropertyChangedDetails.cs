#region

using System.ComponentModel;

#endregion

namespace Pelberia.Utilities {
	/// <summary>
	/// Lets a listener learn why a property is changing while the change is being reported.
	/// </summary>
	public interface INotifyExtraPropertyChangedDetails {
		/// <summary>
		/// The args of the <see cref="INotifyPropertyChanged.PropertyChanged"/> event that is firing now, or null.
		/// </summary>
		PropertyChangedEventArgs CurrentlyFiringPropertyChangedArgs { get; }
	}
}

#region

using System;
using System.Reflection;

#endregion

namespace Pelberia.Utilities {
	/// <summary>
	/// Reflection helpers, for reading members a class does not expose publicly.
	/// </summary>
	public static class ReflectionUtilities {
		/// <summary>
		/// Reads the instance property <paramref name="propertyName"/> of <paramref name="target"/>,
		/// whether public or not, looking first in the object's own type and then in its base
		/// types (so private properties of a base class are found too). Throws
		/// <see cref="MissingMemberException"/> when no such property exists.
		/// </summary>
		/// <param name="target">The object to read from.</param>
		/// <param name="propertyName">The exact (case-sensitive) name of the property.</param>
		/// <returns>The property's current value.</returns>
		public static object GetProperty(object target, string propertyName) {
			if(target == null) {
				throw new ArgumentNullException("target");
			}
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for(Type type = target.GetType(); type != null; type = type.BaseType) {
				PropertyInfo property = type.GetProperty(propertyName, flags);
				if(property != null) {
					return property.GetValue(target, null);
				}
			}
			throw new MissingMemberException(target.GetType().FullName, propertyName);
		}
	}
}

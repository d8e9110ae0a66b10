using Infragistics.Win;
using System.Windows.Forms;

namespace InfragisticsExtensions
{
	/// <summary>
	/// Both overloads pass null along instead of throwing, so flag selection stays with DrawUtility
	/// even when no control or main element is available.
	/// </summary>
	public static class DrawUtilityCopy
	{

		/// <summary>
		/// Returns the <see cref="GdiDrawStringFlags"/> value based on the control of the <see cref="IValueListOwner"/> passed in.
		/// </summary>
		/// <param name="owner">The <see cref="IValueListOwner"/> (if any) used to test for the <see cref="System.Windows.Forms.Control.UseMnemonic"/> property setting.</param>
		internal static GdiDrawStringFlags GetGdiDrawStringFlags(IValueListOwner owner)
		{
			// A null owner maps to a null control rather than throwing.
			return GetGdiDrawStringFlags(owner == null ? null : owner.Control);
		}

		/// <summary>
		/// Returns the <see cref="GdiDrawStringFlags"/> value based on the <see cref="Control"/> passed in.
		/// </summary>
		/// <param name="ctrl">The <see cref="Control"/> (if any) used to test for the <see cref="System.Windows.Forms.Control.UseMnemonic"/> property setting.</param>
		internal static GdiDrawStringFlags GetGdiDrawStringFlags(Control ctrl)
		{
			// A control that is not an IUltraControlElement, or a null control, yields a null
			// element here.
			return DrawUtility.GetGdiDrawStringFlags(ctrl as IUltraControlElement == null ? null : (ctrl as IUltraControlElement).MainUIElement);
		}
	}
}

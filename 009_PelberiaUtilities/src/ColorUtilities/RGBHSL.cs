#region

using System;
using System.Drawing;

#endregion

namespace Pelberia.Utilities.ColorUtilities {
	/// <summary>
	/// Conversions between RGB colours and hue/saturation/lightness (HSL).
	/// </summary>
	public static class RGBHSL {
		/// <summary>
		/// Returns <paramref name="color"/> with its HSL lightness multiplied by
		/// <paramref name="brightness"/> (kept within 0 to 1), hue, saturation and alpha unchanged:
		/// 0.95 makes a colour slightly darker, 1.1 slightly lighter. White at 0.95 gives (242, 242, 242).
		/// <see cref="Color.Empty"/> (no colour set) is returned as it is.
		/// </summary>
		/// <param name="color">The colour to change.</param>
		/// <param name="brightness">The factor for the lightness.</param>
		public static Color ModifyBrightness(Color color, double brightness) {
			if(color.IsEmpty) {
				return color;
			}
			double hue = color.GetHue() / 360.0;
			double saturation = color.GetSaturation();
			double lightness = Math.Max(0.0, Math.Min(1.0, color.GetBrightness() * brightness));
			return HslToRgb(color.A, hue, saturation, lightness);
		}

		/// <summary>
		/// Builds a colour from alpha and HSL values, each of hue, saturation and lightness from 0 to 1.
		/// </summary>
		private static Color HslToRgb(int alpha, double hue, double saturation, double lightness) {
			double red, green, blue;
			if(saturation == 0) {
				red = green = blue = lightness;
			} else {
				double q = lightness < 0.5 ? lightness * (1 + saturation) : lightness + saturation - lightness * saturation;
				double p = 2 * lightness - q;
				red = HueToChannel(p, q, hue + 1.0 / 3);
				green = HueToChannel(p, q, hue);
				blue = HueToChannel(p, q, hue - 1.0 / 3);
			}
			return Color.FromArgb(alpha, ToByte(red), ToByte(green), ToByte(blue));
		}

		/// <summary>
		/// One RGB channel (0 to 1) of an HSL colour, from the helper values p and q.
		/// </summary>
		private static double HueToChannel(double p, double q, double t) {
			if(t < 0) {
				t += 1;
			}
			if(t > 1) {
				t -= 1;
			}
			if(t < 1.0 / 6) {
				return p + (q - p) * 6 * t;
			}
			if(t < 1.0 / 2) {
				return q;
			}
			if(t < 2.0 / 3) {
				return p + (q - p) * (2.0 / 3 - t) * 6;
			}
			return p;
		}

		/// <summary>
		/// A channel from 0 to 1 as a byte value from 0 to 255.
		/// </summary>
		private static int ToByte(double channel) {
			return (int)Math.Round(Math.Max(0.0, Math.Min(1.0, channel)) * 255);
		}
	}
}

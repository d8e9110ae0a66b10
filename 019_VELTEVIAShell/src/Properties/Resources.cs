using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace VELTEVIA.Shell.Properties
{
	/// <summary>
	/// Strongly typed access to the images in Resources.resx, embedded as
	/// "VELTEVIA.Shell.Properties.Resources.resources".
	/// </summary>
	internal class Resources
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("VELTEVIA.Shell.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		/// <summary>
		/// The picture the splash screen shows while the program starts.
		/// </summary>
		internal static Bitmap SplashScreenBlueNoBorder
		{
			get { return (Bitmap)ResourceManager.GetObject("SplashScreenBlueNoBorder", resourceCulture); }
		}
	}
}

using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace VELTEVIA.FileManagementModule.Properties
{
	/// <summary>
	/// Strongly typed access to the images in Resources.resx, embedded as
	/// "VELTEVIA.FileManagementModule.Properties.Resources.resources".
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
					resourceMan = new ResourceManager("VELTEVIA.FileManagementModule.Properties.Resources", typeof(Resources).Assembly);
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
		/// The picture of the File, New, From a VELTEVIA for Excel spreadsheet item.
		/// </summary>
		internal static Bitmap ExcelIcon
		{
			get { return (Bitmap)ResourceManager.GetObject("ExcelIcon", resourceCulture); }
		}

		/// <summary>
		/// The picture of the File, New items.
		/// </summary>
		internal static Bitmap new_document_24
		{
			get { return (Bitmap)ResourceManager.GetObject("new_document_24", resourceCulture); }
		}

		/// <summary>
		/// The picture of the File, Open item.
		/// </summary>
		internal static Bitmap open_document_24
		{
			get { return (Bitmap)ResourceManager.GetObject("open_document_24", resourceCulture); }
		}

		/// <summary>
		/// The picture of the File, Save as item.
		/// </summary>
		internal static Bitmap save_24
		{
			get { return (Bitmap)ResourceManager.GetObject("save_24", resourceCulture); }
		}

		/// <summary>
		/// The picture of the File, Save item.
		/// </summary>
		internal static Bitmap save_green_24
		{
			get { return (Bitmap)ResourceManager.GetObject("save_green_24", resourceCulture); }
		}
	}
}

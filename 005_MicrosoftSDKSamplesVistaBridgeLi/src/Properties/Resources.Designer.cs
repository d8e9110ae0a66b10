using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Microsoft.SDK.Samples.VistaBridge.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Resources.resx, which is embedded as
    /// "Microsoft.SDK.Samples.VistaBridge.Properties.Resources.resources".
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// The resource manager that reads the embedded resources. It is created on first use.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Microsoft.SDK.Samples.VistaBridge.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The culture used for look-ups. Null means the current UI culture.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// The 32 x 32 error icon. Each call returns a new Bitmap.
        /// </summary>
        internal static Bitmap ErrorCircle32
        {
            get { return (Bitmap)ResourceManager.GetObject("ErrorCircle32", resourceCulture); }
        }

        /// <summary>
        /// The 32 x 32 help (question) icon. Each call returns a new Bitmap.
        /// </summary>
        internal static Bitmap HelpCircle32
        {
            get { return (Bitmap)ResourceManager.GetObject("HelpCircle32", resourceCulture); }
        }

        /// <summary>
        /// The 32 x 32 shield icon. Each call returns a new Bitmap.
        /// </summary>
        internal static Bitmap HelpShield32
        {
            get { return (Bitmap)ResourceManager.GetObject("HelpShield32", resourceCulture); }
        }

        /// <summary>
        /// The 32 x 32 information icon. Each call returns a new Bitmap.
        /// </summary>
        internal static Bitmap InfoCircle32
        {
            get { return (Bitmap)ResourceManager.GetObject("InfoCircle32", resourceCulture); }
        }

        /// <summary>
        /// The 32 x 32 warning icon. Each call returns a new Bitmap.
        /// </summary>
        internal static Bitmap Warning32
        {
            get { return (Bitmap)ResourceManager.GetObject("Warning32", resourceCulture); }
        }
    }
}

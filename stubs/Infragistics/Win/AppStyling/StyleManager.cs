// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System;
using System.IO;

namespace Infragistics.Win.AppStyling
{
    /// <summary>
    /// The application-wide style set. The stand-in reads the file it is given, so a missing or
    /// unreadable file fails as it would with the suite, but it does not apply any style.
    /// </summary>
    public static class StyleManager
    {
        /// <summary>
        /// Reads the style-set file at <paramref name="fileName"/>. Throws
        /// <see cref="ArgumentNullException"/> for null, <see cref="FileNotFoundException"/> when
        /// the file does not exist, and the other <see cref="IOException"/>s of reading a file.
        /// </summary>
        public static void Load(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }
            File.ReadAllBytes(fileName);
        }
    }

    /// <summary>
    /// A named part of the application style (for example "ComboDropDownButton").
    /// </summary>
    public class UIRole
    {
        readonly string name;

        /// <summary>
        /// Creates a role.
        /// </summary>
        public UIRole(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The role's name.
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }
    }

    /// <summary>
    /// The state an element is drawn in, for picking the role's settings.
    /// </summary>
    [Flags]
    public enum RoleState
    {
        /// <summary>No particular state.</summary>
        Normal = 0,
        /// <summary>Under the pointer.</summary>
        HotTracked = 1,
        /// <summary>Pressed.</summary>
        Pressed = 2,
        /// <summary>Disabled.</summary>
        Disabled = 4
    }

    /// <summary>
    /// Holds the role an element looked up by name, so that it is looked up once. A value type;
    /// the default value is empty.
    /// </summary>
    public struct UIRoleCache
    {
        readonly UIRole role;

        /// <summary>
        /// Looks up the role named <paramref name="roleName"/> for <paramref name="element"/>.
        /// </summary>
        public UIRoleCache(UIElement element, string roleName)
        {
            this.role = new UIRole(roleName);
        }

        /// <summary>
        /// True while no role has been looked up.
        /// </summary>
        public bool IsEmpty
        {
            get { return this.role == null; }
        }

        /// <summary>
        /// The role looked up, or null.
        /// </summary>
        public UIRole Role
        {
            get { return this.role; }
        }
    }
}

// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinDataSource
{
    /// <summary>
    /// A data source component. The program only declares one; it holds no data here.
    /// </summary>
    public class UltraDataSource : Component
    {
        /// <summary>
        /// Creates the component.
        /// </summary>
        public UltraDataSource()
        {
        }

        /// <summary>
        /// Creates the component and adds it to <paramref name="container"/>.
        /// </summary>
        public UltraDataSource(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }
    }
}

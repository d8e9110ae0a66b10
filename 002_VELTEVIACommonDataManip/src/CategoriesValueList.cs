using System;
using Infragistics.Win;

using VELTEVIA.Data;

namespace VELTEVIA.CommonDataManip
{
    /// <summary>
    /// Value list of the package's categories for a category column, kept current by a
    /// CategoriesValueListUpdater.
    /// </summary>
    public class CategoriesValueList : ValueList
    {
        readonly CategoriesValueListUpdater updater;

        /// <summary>
        /// Lists the categories with the Split entry.
        /// </summary>
        public CategoriesValueList(DataPackage package)
            : this(package, true)
        {
        }

        public CategoriesValueList(DataPackage package, bool showSplit)
        {
            updater = new CategoriesValueListUpdater(ValueListItems, package, showSplit);
        }
    }
}

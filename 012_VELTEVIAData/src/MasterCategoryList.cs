/*
 * Keeps a budget's master categories, with each name held unique, and seeds every instance with
 * the shared static Income and Internal categories. The static constructor gives those two
 * categories their reserved subcategories: two inflow subcategories under Income and the split
 * subcategory under Internal. Name lookups build a temporary category and scan with CompareTo. The
 * FindOrCreate methods chain these lookups and add a new outflow master category or subcategory
 * when nothing matches. Clone copies only user categories, because the new list's constructor has
 * already added the shared ones.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Equin.ApplicationFramework;
using DataBindingUtilities;
using Pelberia.Utilities;
using VELTEVIA.Data.Resources;

namespace VELTEVIA.Data {
    [Serializable]
    public class MasterCategoryList : SearchableSortableBindingList<MasterCategory>, ICloneable {

        /// <summary>
        /// Returns true if the name is reserved for a master category used internally.
        /// </summary>
        public static bool IsReservedMasterCategoryName(string masterCategoryName) {
            // The match is an exact string comparison, and a null name matches no case, so the
            // method returns false for null.
            switch (masterCategoryName) {
                case "__Internal__":
                case "Add New Category...":
                    return true;
            }
            return false;
        }
        /// <summary>
        /// These statics are single shared instances: every MasterCategoryList adds the same two
        /// master category objects, not copies.
        /// </summary>
        public static MasterCategory IncomeMasterCategory { get { return s_incomeMasterCategory; } }
        public static InflowSubCategory PrimaryIncomeSubCategory { get { return s_primaryIncomeSubCategory; } }
        public static InflowSubCategory SupplementalIncomeSubCategory { get { return s_supplementalIncomeSubCategory; } }

        public static MasterCategory InternalMasterCategory { get { return s_internalMasterCategory; } }
        public static SubCategory SplitSubCategory { get { return s_splitSubCategory; } }
         static readonly MasterCategory s_incomeMasterCategory = new MasterCategory(VELTEVIA.Data.Resources.SR.IncomeMasterCategoryName,CategoryType.Inflow);
         /// <summary>
         /// Field initializers run in textual order, so s_incomeMasterCategory already exists when
         /// these subcategories name it as their parent.
         /// </summary>
         static readonly InflowSubCategory s_primaryIncomeSubCategory = new InflowSubCategory(VELTEVIA.Data.Resources.SR.PrimaryCategoryName, s_incomeMasterCategory,InflowMonthOffset.NextMonth, "__PrimaryIncome__");
         static readonly InflowSubCategory s_supplementalIncomeSubCategory = new InflowSubCategory(VELTEVIA.Data.Resources.SR.SupplementalCategoryName, s_incomeMasterCategory,InflowMonthOffset.CurrentMonth, "__SupplementalIncome__");

         /// <summary>
         /// This literal name is one of the names IsReservedMasterCategoryName reports. The income
         /// name comes from resources and is not one of them.
         /// </summary>
         static readonly MasterCategory s_internalMasterCategory = new MasterCategory("__Internal__", CategoryType.Outflow);
        static readonly SubCategory s_splitSubCategory = new SubCategory("Split (Multiple Categories)...", s_internalMasterCategory);

        private DataPackage parentPackage;

        /// <summary>
        /// This runs once, after the static field initializers, so the reserved subcategories are
        /// attached a single time and no instance adds them again.
        /// </summary>
        static MasterCategoryList() {
            //Add the reserved sub categories to the Income and Internal master categories
            s_incomeMasterCategory.SubCategories.Add(s_primaryIncomeSubCategory);
            s_incomeMasterCategory.SubCategories.Add(s_supplementalIncomeSubCategory);

            s_internalMasterCategory.SubCategories.Add(s_splitSubCategory);
        }

        

        #region Properties

        /// <summary>
        /// The setter only throws when a non-null value is already stored, so a list built with a
        /// null package can still receive one later.
        /// </summary>
        public DataPackage ParentPackage {
            get { return parentPackage; }
            set {
                if (parentPackage != null) { throw new InvalidOperationException("ParentPackage can only be assigned once."); }
                parentPackage = value;
            }
        }

        /// <summary>
        /// Returns null rather than throwing when no master category has that name.
        /// </summary>
        public MasterCategory this[string categoryName] {
            get { return FindMasterCategory(categoryName); }
        }

        #endregion

        public MasterCategoryList() : this(null) {}

        /// <summary>
        /// The handler is attached before the reserved categories are added, so the duplicate check
        /// covers them as well. Every new list starts with Income at index 0 and Internal at index
        /// 1.
        /// </summary>
        public MasterCategoryList(DataPackage parentPackage) {
            this.parentPackage = parentPackage;
            ListChanged += Self_ListChanged;

            //Add category items with reserved names
            Add(s_incomeMasterCategory);
            Add(s_internalMasterCategory);
        }

        /// <summary>
        /// The new item is already in the list when this runs and counts itself, so a count of 1 is
        /// normal. For example, adding a second "Bills" counts 2 and throws. Names are compared
        /// with ==, which is ordinal and case-sensitive.
        /// </summary>
        private void Self_ListChanged(object sender, ListChangedEventArgs e) {
            if (e.ListChangedType == ListChangedType.ItemAdded) {
                //Make sure there aren't currently two items with the same counted name
                MasterCategory newCategory = Items[e.NewIndex];

                //Check for duplicates                              
                int duplicates = 0;
                foreach (MasterCategory cat in this) {
                    if (cat.Name == newCategory.Name) {
                        duplicates++;
                    }
                }
                if (duplicates > 1) {
                    throw new ArgumentException("Duplicate master category name detected.");
                }
            }
        }




        #region Methods

        /// <summary>
        /// Returns a master category if it exists
        /// </summary>
        /// <param name="categoryName"></param>
        /// <returns></returns>
        public MasterCategory FindMasterCategory(string categoryName) {
            int index = IndexOf(categoryName);
            if (index != -1) { return this[index]; }
            return null;
        }

        /// <summary>
        /// New master categories are always created as Outflow. Add runs the duplicate-name check.
        /// </summary>
        public MasterCategory FindOrCreateMasterCategory(string masterCategoryName) {
            MasterCategory category = FindMasterCategory(masterCategoryName);
            if (category == null) {
                category = new MasterCategory(masterCategoryName, CategoryType.Outflow,true);
                Add(category);
            }
            return category;
        }

        public SubCategory FindSubCategory(string masterCategoryName, string subCategoryName) {
            MasterCategory master = FindMasterCategory(masterCategoryName);
            if (master == null) { return null; }
            return master.SubCategories.Find(subCategoryName);
        }


        /// <summary>
        /// Unlike FindOrCreateSubCategory, this does not validate the split, so malformed input
        /// just leads to a failed lookup.
        /// </summary>
        public SubCategory FindSubCategory(string fullCategoryName) {
            string masterCategoryName, subCategoryName;
            MasterCategory.GetNameComponents(fullCategoryName, out masterCategoryName, out subCategoryName);
            return FindSubCategory(masterCategoryName, subCategoryName);
        }



        /// <summary>
        /// Use this function to get or create a new subcategory corresponding to the full category string 'Standard: Apricot'
        /// </summary>
        /// <param name="fullCategoryName"></param>
        /// <returns></returns>
        public SubCategory FindOrCreateSubCategory(string fullCategoryName) {
            string masterCategoryName, subCategoryName;
            MasterCategory.GetNameComponents(fullCategoryName, out masterCategoryName, out subCategoryName);
            // Validation happens before anything is created, so a malformed name never leaves a
            // new master category behind.
            if (string.IsNullOrEmpty(masterCategoryName) || string.IsNullOrEmpty(subCategoryName)) {
                throw new ArgumentException(string.Format("Category name is malformed: {0}", fullCategoryName));
            }

            // An existing subcategory is returned as is. Otherwise the master category is found or
            // created, and the new subcategory is added to it.
            SubCategory subFind = FindSubCategory(masterCategoryName, subCategoryName);
            if (subFind == null) {
                MasterCategory mc = FindOrCreateMasterCategory(masterCategoryName);
                subFind = new SubCategory(subCategoryName, mc);
                mc.SubCategories.Add(subFind);
            }
            return subFind;
        }


        /// <summary>
        /// Matching uses MasterCategory.CompareTo, not reference identity, and the first match
        /// wins.
        /// </summary>
        public int IndexOf(MasterCategory category) {
            for (int i = 0; i < Items.Count; i++) {
                MasterCategory current = Items[i];
                if (current.CompareTo(category) == 0) {
                    return i;
                }
            }
            return -1;
        }

        public int IndexOf(string categoryName) {
            // Names that MakeNameValid reduces to null or empty return -1 without scanning. The
            // temporary category only carries the name into IndexOf(MasterCategory).
            if (string.IsNullOrEmpty(CategoryNameUtilities.MakeNameValid(categoryName))) { return -1; }
            MasterCategory s = new MasterCategory(categoryName, CategoryType.Inflow);
            return IndexOf(s);
        }

        /// <summary>
        /// clones a MasterCategoryList except it skips reserved categories and categories of undefined type
        /// </summary>
        /// <returns></returns>
        public object Clone() {
            // The constructor already adds the shared Income and Internal categories to the clone.
            // Adding them again would fail the duplicate check, which is why the loop skips them.
            // Income is matched by name because its resource name is not in the reserved set. The
            // parent package reference is shared, not cloned.
            MasterCategoryList cloned = new MasterCategoryList(parentPackage);
            foreach (MasterCategory category in this) {

                if (IsReservedMasterCategoryName(category.Name) || category.Name == s_incomeMasterCategory.Name) { continue; } //skip categories like __their name__
                if (category.Type == CategoryType.Undefined) { continue; }
                cloned.Add((MasterCategory)category.Clone());    
            }
            return cloned;
        }
        #endregion
    }
}

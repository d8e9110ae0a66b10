/*
 * Holds the monthly subcategory budgets for one master category and month. Refresh reconciles the
 * list against a SubCategoryList, removing entries for subcategories that are gone and creating
 * initialized entries for new ones. Existing entries are kept, so their budgeted amounts and notes
 * survive.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Equin.ApplicationFramework;
using DataBindingUtilities;
using Pelberia.Utilities;

namespace VELTEVIA.Data {
    [Serializable]
    public class MonthlySubCategoryBudgetList : SearchableSortableBindingList<MonthlySubCategoryBudget> {
        private MonthlyMasterCategoryBudget parentMasterCategoryBudget = null;
        private DateTime month;


        public MonthlySubCategoryBudgetList(MonthlyMasterCategoryBudget parentMasterCategoryBudget, DateTime month) {
            this.parentMasterCategoryBudget = parentMasterCategoryBudget;
            this.month = month;
        }

        protected override void  OnListChanged(ListChangedEventArgs e) {
  	        base.OnListChanged(e);
        }
        public void Refresh(SubCategoryList subCategories) {
            List<MonthlySubCategoryBudget> deletedItems = new List<MonthlySubCategoryBudget>();
            //Remove any SubCategories that are no longer relevant
            foreach (MonthlySubCategoryBudget msc in this) {
                // Removals are gathered first and applied after the scan, so the list is not
                // changed while it is enumerated.
                if (subCategories.IndexOf(msc.SubCategory)==-1) {
                    deletedItems.Add(msc);
                }
            }
            foreach (MonthlySubCategoryBudget msc in deletedItems) {
                Remove(msc);
            }
            foreach (SubCategory subCategory in subCategories) {
                    if (Find(subCategory) == null) {
                        // Initialize runs before Add, so listeners only ever see fully initialized
                        // entries.
                        MonthlySubCategoryBudget msc = new MonthlySubCategoryBudget(parentMasterCategoryBudget);
                        msc.Initialize(subCategory, month);
                        Add(msc);
                    }
            }
        }

        /// <summary>
        /// Linear search using the == operator. It returns null when no entry matches.
        /// </summary>
        public MonthlySubCategoryBudget Find(SubCategory referenceCategory) {
            foreach (MonthlySubCategoryBudget data in this) {
                if (data.SubCategory == referenceCategory) { return data; }
            }
            return null;
        }
    }
}

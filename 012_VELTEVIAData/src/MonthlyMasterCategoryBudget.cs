/*
 * Keeps one month's totals for a master category: prior balance, budgeted, spent, balance and
 * negative balance, summed over one MonthlySubCategoryBudget per subcategory. The constructor
 * subscribes to the master category's subcategory list, so that added, deleted or reset
 * subcategories are mirrored in the monthly list. It then fills the list, computes every total
 * once, and only afterwards listens to the monthly list. From then on, a child property change
 * recomputes just the matching total, and adds or deletes recompute them all.
 * MonthlyMasterCategoryBudgetList holds one such object per outflow master category for a month,
 * and its Refresh reconciles that set against a MasterCategoryList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using Equin.ApplicationFramework;
using DataBindingUtilities;
using Pelberia.Utilities;

namespace VELTEVIA.Data {
    [Serializable]
    public class MonthlyMasterCategoryBudget : PropertyChangedNotifier {
        /// <summary>
        /// These strings are raised through PropertyChanged and match the property names, so
        /// bindings and the switch statements can rely on them.
        /// </summary>
        public static class PropertyChangedNames {
            public const string MasterCategory="MasterCategory";
            public const string TotalPriorBalance = "TotalPriorBalance";
            public const string TotalBudgeted = "TotalBudgeted";
            public const string TotalSpent = "TotalSpent";
            public const string TotalBalance = "TotalBalance";
            public const string TotalNegativeBalance = "TotalNegativeBalance";
            public const string SubCategories = "SubCategories";
        }
        private MonthlyBudget parentMonthlyBudget=null;
        private MonthlySubCategoryBudgetList m_subCategories = null;
        private decimal m_spent = 0;
        private decimal m_budgeted = 0;
        private decimal m_totalPriorBalance = 0;
        private decimal m_totalBalance = 0;
        private decimal m_totalNegativeBalance = 0;
        private DateTime month;
        private MasterCategory m_masterCategory=null;

        [Browsable(false)]
        public MonthlyBudget ParentMonthlyBudget {get{return parentMonthlyBudget;}}

        public MasterCategory MasterCategory {
            get { return m_masterCategory; }
        }

        /// <summary>
        /// The totals are set only by the Recalc methods. Each value is rounded with
        /// CurrencyUtilities.RoundBasedOnCulture before it is stored and announced.
        /// </summary>
        public decimal TotalPriorBalance { 
            get { return m_totalPriorBalance; }
            protected set { this.AssignAndFireVal(ref m_totalPriorBalance, CurrencyUtilities.RoundBasedOnCulture(value),PropertyChangedNames.TotalPriorBalance); }
        }
        public decimal TotalBudgeted {
            get { return m_budgeted; }
            protected set { this.AssignAndFireVal(ref m_budgeted, CurrencyUtilities.RoundBasedOnCulture(value), PropertyChangedNames.TotalBudgeted); }
        }
        public decimal TotalSpent {
            get { return m_spent; }
            protected set { this.AssignAndFireVal(ref m_spent, CurrencyUtilities.RoundBasedOnCulture(value), PropertyChangedNames.TotalSpent); }
        }
        public decimal TotalBalance {
            get { return m_totalBalance; }
            protected set { this.AssignAndFireVal(ref m_totalBalance, CurrencyUtilities.RoundBasedOnCulture(value), PropertyChangedNames.TotalBalance); }
        }
        public decimal TotalNegativeBalance {
            get { return m_totalNegativeBalance; }
            protected set { this.AssignAndFireVal(ref m_totalNegativeBalance, CurrencyUtilities.RoundBasedOnCulture(value), PropertyChangedNames.TotalNegativeBalance); }
        }
        public MonthlySubCategoryBudgetList SubCategories {
            get { return m_subCategories; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MonthlyMasterCategoryBudget(MonthlyBudget parentMonthlyBudget, MasterCategory category,DateTime month) {
            this.parentMonthlyBudget = parentMonthlyBudget;
            this.month = month;
            m_masterCategory = category;

            // The category must not be null, because it is dereferenced here.
            m_masterCategory.PropertyChanged += new PropertyChangedEventHandler(ReferenceCategory_PropertyChanged);
            m_masterCategory.SubCategories.ListChanged += new ListChangedEventHandler(ReferenceSubCategories_ListChanged);
            m_subCategories = new MonthlySubCategoryBudgetList(this,month); 

            // The initial fill runs before SubCategories.ListChanged is subscribed, so adding each
            // child does not trigger a full recalculation. RecalcTotals runs once afterwards
            // instead.
            RefreshSubCategories();
            RecalcTotals();
            SubCategories.ListChanged += new ListChangedEventHandler(SubCategories_ListChanged);
        }

        /// <summary>
        /// On ItemAdded, FindOrCreate avoids creating a second entry if the subcategory already has
        /// monthly data. On ItemDeleted, the removed subcategory is no longer at any index, so the
        /// whole monthly list is scanned for entries whose subcategory is gone. Removals are
        /// gathered first so the list is not changed while it is enumerated. ItemChanged, ItemMoved
        /// and other change types are ignored.
        /// </summary>
        private void ReferenceSubCategories_ListChanged(object sender,ListChangedEventArgs e) {
            switch (e.ListChangedType) {
                case ListChangedType.ItemAdded: {
                    //A SubCategory was added to the MasterCategory, so we need to add that data
                    SubCategory subcategory = m_masterCategory.SubCategories[e.NewIndex];
                    FindOrCreateSubCategoryData(subcategory);
                    break;
                }
                case ListChangedType.ItemDeleted: {
                    //Something was removed from the reference subcategory list, so remove the monthly data that no longer has a match
                    List<MonthlySubCategoryBudget> remove = new List<MonthlySubCategoryBudget>();
                    foreach (MonthlySubCategoryBudget smc in SubCategories) {
                        if (!m_masterCategory.SubCategories.Contains(smc.SubCategory)) {
                            remove.Add(smc);
                        }
                    }
                    foreach (MonthlySubCategoryBudget smc in remove) {
                        SubCategories.Remove(smc);
                    }
                    break;
                }
                case ListChangedType.Reset: {
                    RefreshSubCategories();
                    break;
                }
            }
        }

        private void ReferenceCategory_PropertyChanged(object sender, PropertyChangedEventArgs e) {
        }

        private void RefreshSubCategories() {
            if (MasterCategory == null) {
                SubCategories.Clear();
            }
            else {
                SubCategories.Refresh(MasterCategory.SubCategories);
            }
        }
        /// <summary>
        /// A null PropertyDescriptor matches no case. Changing a child's Budgeted also changes its
        /// Balance, so two events arrive: Budgeted updates TotalBudgeted, and Balance updates
        /// TotalBalance and TotalNegativeBalance.
        /// </summary>
        private void SubCategories_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e) {
            switch (e.ListChangedType) {
                case ListChangedType.ItemChanged: {
                    switch (e.PropertyDescriptor == null ? null : e.PropertyDescriptor.Name) {
                            case MonthlySubCategoryBudget.PropertyChangedNames.PriorBalance: {
                                    RecalcTotalPriorBalance();
                                    break;
                                }
                            case MonthlySubCategoryBudget.PropertyChangedNames.Balance: {
                                    RecalcBalances();
                                    break;
                                }
                            case MonthlySubCategoryBudget.PropertyChangedNames.Budgeted: {
                                    RecalcTotalBudgeted();
                                    break;
                                }
                            case MonthlySubCategoryBudget.PropertyChangedNames.Spent: {
                                    RecalcTotalSpent();
                                    break;
                                }
                        }
                        break;
                    }
                case ListChangedType.ItemAdded:
                case ListChangedType.ItemDeleted:
                    RecalcTotals();
                    break;
            }
        }
        
        /// <summary>
        /// Each Recalc method rescans every child, so the totals never depend on earlier
        /// increments.
        /// </summary>
        private void RecalcTotals() {
            RecalcTotalPriorBalance();
            RecalcBalances();
            RecalcTotalBudgeted();
            RecalcTotalSpent();
        }

        /// <summary>
        /// Zero balances count as non-negative. For example, balances of 50, -20 and -5 give a
        /// TotalBalance of 25 and a TotalNegativeBalance of -25.
        /// </summary>
        private void RecalcBalances() {
            decimal totalBalance = 0;
            decimal totalNegative=0;
            foreach (MonthlySubCategoryBudget smc in SubCategories) {
                totalBalance += smc.Balance;
                //Set TotalNegativeBalance to TotalNegativeBalance + Balance if Balance<0
                if (smc.Balance >= 0) { continue; }
                totalNegative += smc.Balance;
            }
            TotalNegativeBalance = totalNegative;
            TotalBalance = totalBalance;
        }
        private void RecalcTotalBudgeted() {
            decimal totalBudgeted = 0;
            foreach (MonthlySubCategoryBudget smc in SubCategories) {
                totalBudgeted += smc.Budgeted;
            }
            TotalBudgeted = totalBudgeted;
         }
        private void RecalcTotalPriorBalance() {
            decimal totalPriorBalance = 0;
            foreach (MonthlySubCategoryBudget smc in SubCategories) {
                totalPriorBalance += smc.PriorBalance;
            }
            TotalPriorBalance = totalPriorBalance;
        }

        private void RecalcTotalSpent() {
            decimal totalSpent = 0;
            foreach (MonthlySubCategoryBudget smc in SubCategories) {
                totalSpent += smc.Spent;
            }
            TotalSpent = totalSpent;
        }

        private void SubCategory_PropertyChanged(object sender,PropertyChangedEventArgs e) {
            switch(e.PropertyName) {
                case MonthlySubCategoryBudget.PropertyChangedNames.PriorBalance: {
                    RecalcTotalPriorBalance();
                    break;
                    }
                case MonthlySubCategoryBudget.PropertyChangedNames.Balance: {
                    RecalcBalances();
                    break;
                }
                case MonthlySubCategoryBudget.PropertyChangedNames.Budgeted: {
                    RecalcTotalBudgeted();
                    break;
                }
                case MonthlySubCategoryBudget.PropertyChangedNames.Spent: {
                    RecalcTotalSpent();
                    break;
                }

            }
        }
        public MonthlySubCategoryBudget FindSubCategoryData(SubCategory referenceCategory) {
            return SubCategories.Find(referenceCategory);
        }

        /// <summary>
        /// CreateSubCategoryData initializes the child before adding it. The Add then raises
        /// ItemAdded, which recomputes every total with the new child included.
        /// </summary>
        public MonthlySubCategoryBudget FindOrCreateSubCategoryData(SubCategory referenceCategory) {
            MonthlySubCategoryBudget data = SubCategories.Find(referenceCategory);
            if (data == null) {
                data = CreateSubCategoryData(referenceCategory);
            }
            return data;
        }

        private MonthlySubCategoryBudget CreateSubCategoryData(SubCategory subCategory) {
            MonthlySubCategoryBudget msc = new MonthlySubCategoryBudget(this);
            msc.Initialize(subCategory, month);
            SubCategories.Add(msc);
            return msc;
        }
        }
    [Serializable]
    public class MonthlyMasterCategoryBudgetList : SearchableSortableBindingList<MonthlyMasterCategoryBudget> {
        private MonthlyBudget parentMonthlyBudget=null;
        private DateTime month;

        /// <summary>
        /// Linear search using the == operator. It returns the first match, or null if none
        /// matches.
        /// </summary>
        public MonthlyMasterCategoryBudget Find(MasterCategory referenceCategoryGroup) {
            for (int i = 0; i < Count; i++) {
                if (this[i].MasterCategory == referenceCategoryGroup) {
                    return this[i];
                }
            }
            return null;
        }

        public MonthlyMasterCategoryBudgetList(MonthlyBudget parentMonthlyBudget, DateTime month) {
            this.parentMonthlyBudget = parentMonthlyBudget;
            this.month = month;
        }

        /// <summary>
        /// Existing entries whose master category is still present and still Outflow are kept, so
        /// their monthly data survives the refresh. Removals are gathered first so the list is not
        /// changed while it is enumerated.
        /// </summary>
        public void Refresh(MasterCategoryList categories) {
            List<MonthlyMasterCategoryBudget> deletedItems = new List<MonthlyMasterCategoryBudget>();
            //Remove any MasterCategories that are no longer relevant
            foreach (MonthlyMasterCategoryBudget mmcb in this) {
                // Drops entries whose category CompareTo finds in no list item, as well as entries
                // whose type is no longer Outflow.
                if (categories.IndexOf(mmcb.MasterCategory) == -1 || mmcb.MasterCategory.Type != CategoryType.Outflow) {
                    deletedItems.Add(mmcb);
                }
            }
            foreach (MonthlyMasterCategoryBudget mmcb in deletedItems) {
                Remove(mmcb);
            }
            foreach (MasterCategory category in categories) {
                // The Internal category is Outflow but never gets a monthly budget. Income is
                // Inflow and is skipped by the type check on the next line.
                if (category == MasterCategoryList.InternalMasterCategory) { continue; }
                if (category.Type != CategoryType.Outflow) { continue; }//Skip INCOME
                if (Find(category) == null) {
                    MonthlyMasterCategoryBudget mmcb = new MonthlyMasterCategoryBudget(parentMonthlyBudget,category, month);
                    Add(mmcb);
                }
            }//end foreach
        }
    }
}

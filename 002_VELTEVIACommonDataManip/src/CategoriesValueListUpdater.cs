/*
 * Keeps a dropdown value list in step with the package's master categories. The constructor stores
 * its inputs, subscribes to the master list's change event and fills the list once. After that,
 * every change rebuilds the items from scratch. Each rebuild clears the items and adds them in a
 * fixed order: an "add new" command entry, an optional split entry, income subcategories in
 * master-list order, then all expense subcategories merged and sorted.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win;

using VELTEVIA.Data;
using System.ComponentModel;

namespace VELTEVIA.CommonDataManip
{
    /// <summary>
    /// Udpates the given ValueListItemsCollection with the most recent categories available.
    /// </summary>
    public class CategoriesValueListUpdater
    {
        /// <summary>
        /// Owned by the caller's control and may be disposed while this updater still receives
        /// change events, so RefreshList checks it first.
        /// </summary>
        readonly ValueListItemsCollection valueListItems;
        readonly MasterCategoryList masterCategories;
        readonly bool showSplitCategory;

        public CategoriesValueListUpdater(ValueListItemsCollection valueListItems, DataPackage dataPackage, bool showSplitCategory)
        {
            this.valueListItems = valueListItems;
            masterCategories = dataPackage.MasterCategories;
            this.showSplitCategory = showSplitCategory;

            // From here on, any change to the master list triggers a full rebuild through the
            // handler below.
            masterCategories.ListChanged += Refresh_When_ListChanged;

            // The initial fill, so the items are populated before any change event arrives.
            RefreshList();
        }

        void Refresh_When_ListChanged(object sender, EventArgs e)
        {
            RefreshList();
        }

        void RefreshList()
        {
            // The subscription stays in place after the collection is disposed, so later change
            // events must skip the rebuild.
            if (!valueListItems.Disposed)
            {
                // Clearing first stops entries from doubling up on each rebuild; the order of the
                // four calls below is the order the user sees.
                valueListItems.Clear();
                AddNewCategory();
                ShowSplitCategory();
                AddIncomeCategories();
                AddExpenseCategories();
            }

        }

        void AddExpenseCategories()
        {
            List<SubCategory> sortedSubCategories = new List<SubCategory>();
            foreach (MasterCategory category in masterCategories)
            {
                // A reference comparison that keeps the internal master category's subcategories
                // out of the expense entries; the income pass has no such check.
                if (category != MasterCategoryList.InternalMasterCategory)
                {
                    if (category.Type == CategoryType.Expense)
                    {
                        foreach (SubCategory subCategory in category.SubCategories)
                        {
                            sortedSubCategories.Add(subCategory);
                        }
                    }
                }
            }
            // Expense subcategories from all masters are merged and ordered by SubCategory's own
            // comparison, and then shown by FullName rather than by ToString as income entries
            // are.
            sortedSubCategories.Sort();
            foreach (SubCategory subCategory in sortedSubCategories)
            {
                ValueListItem item = new ValueListItem();
                item.DataValue = subCategory;
                item.DisplayText = subCategory.FullName;
                this.valueListItems.Add(item);
            }

            
        }

        void AddIncomeCategories()
        {
            foreach (MasterCategory category in masterCategories)
            {
                if (category.Type == CategoryType.Income)
                {
                    foreach (SubCategory subCategory in category.SubCategories)
                    {
                        ValueListItem item = new ValueListItem();
                        item.DataValue = subCategory;
                        item.DisplayText = subCategory.ToString();
                        this.valueListItems.Add(item);
                    }

                }
            }
        }

        void ShowSplitCategory()
        {
            if (showSplitCategory)
            {
                ValueListItem item = new ValueListItem();
                // The shared SplitSubCategory instance is the value, so a selected split entry can
                // be recognised by reference.
                item.DataValue = MasterCategoryList.SplitSubCategory;
                item.DisplayText = "Split (Multiple Categories)...";
                item.Appearance.FontData.Bold = DefaultableBoolean.True;
                this.valueListItems.Add(item);
            }
        }

        void AddNewCategory()
        {
            ValueListItem item = new ValueListItem();
            // The value is a plain string rather than a SubCategory, which lets consumers tell
            // this command entry apart from real categories.
            item.DataValue = "Add New Category";
            item.DisplayText = "Add New Category...";
            item.Appearance.FontData.Bold = DefaultableBoolean.True;
            this.valueListItems.Add(item);

        }




    }
}

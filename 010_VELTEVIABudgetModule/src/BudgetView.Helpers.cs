/*
 * Helper types nested in BudgetView. MonthDropDownListManager keeps a month combo editor in step
 * with a binding source of MonthlyBudget objects: list and position changes on the source rebuild
 * or reselect the combo, and a combo value change calls BudgetView.SelectGivenMonth with the
 * selected index. SubCategoriesValueList is an Infragistics value list of spending sub-categories
 * that is rebuilt whenever its master category list reports a change. The remaining members are a
 * selection strategy that passes mouse-down to its base, string constants for band keys, and a
 * two-value resize phase enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Pelberia.Utilities;
using VELTEVIA.BudgetModule.Resources;
using VELTEVIA.Data;

namespace VELTEVIA.BudgetModule
{
    public partial class BudgetView : UserControl, ISelectionStrategyFilter, IBudgetView
    {
        internal class MyCustomSelectionStrategy : SelectionStrategyExtended
        {
            internal MyCustomSelectionStrategy(ISelectionManager manager):base(manager)
            {
            }

            public override bool OnMouseDown(ISelectableItem item1, ref MouseMessageInfo msginfo)
            {
                bool retVal = base.OnMouseDown(item1, ref msginfo);
                return retVal;
            }
        }
        private static class BandNames
        {
            public const string MonthlyBudget = "MonthlyBudget";
            public const string MasterCategoryBudgets = "MasterCategoryBudgets";
            public const string SubCategories = "SubCategories";

        }

        private enum ResizePhase
        {
            ResizingLowerColumns,
            ResizingUpperColumns
        }

        protected class MonthDropDownListManager
        {
            Infragistics.Win.UltraWinEditors.UltraComboEditor comboEditor;
            BindingSource monthlyBudgetBindingSource;
            /// <summary>
            /// Swapping sources unhooks all three handlers from the old source before hooking the
            /// new one, so a replaced source no longer drives the combo. Assigning the same
            /// instance does nothing, and assigning null empties the combo through RefreshDropDown.
            /// </summary>
            public BindingSource MonthlyBudgetBindingSource
            {
                get { return monthlyBudgetBindingSource; }
                set
                {
                    if (monthlyBudgetBindingSource != value)
                    {
                        if (monthlyBudgetBindingSource != null)
                        {
                            monthlyBudgetBindingSource.DataSourceChanged-=new EventHandler(monthlyBudgetBindingSource_DataSourceChanged);
                            monthlyBudgetBindingSource.PositionChanged-= new EventHandler(MonthlyBudgetBindingSource_PositionChanged);
                            monthlyBudgetBindingSource.ListChanged -= new ListChangedEventHandler(monthlyBudgetBindingSource_ListChanged);
                        }
                        monthlyBudgetBindingSource = value;
                        if (monthlyBudgetBindingSource != null)
                        {
                            monthlyBudgetBindingSource.DataSourceChanged += new EventHandler(monthlyBudgetBindingSource_DataSourceChanged);
                            monthlyBudgetBindingSource.PositionChanged += new EventHandler(MonthlyBudgetBindingSource_PositionChanged);
                            monthlyBudgetBindingSource.ListChanged += new ListChangedEventHandler(monthlyBudgetBindingSource_ListChanged);
                        }
                        RefreshDropDown();
                    }
                }
            }

            void monthlyBudgetBindingSource_DataSourceChanged(object sender, EventArgs e)
            {
                RefreshDropDown();
            }

            BudgetView budgetView;
            /// <param name="monthlyBudgetBindingSource">A binding source to the Monthly Budget objects</param>
            public MonthDropDownListManager(BudgetView budgetView, BindingSource monthlyBudgetBindingSource, Infragistics.Win.UltraWinEditors.UltraComboEditor comboEditor)
            {
                this.comboEditor = comboEditor;
                this.budgetView = budgetView;
                this.comboEditor.ValueChanged += new EventHandler(comboEditor_ValueChanged);
                this.MonthlyBudgetBindingSource = monthlyBudgetBindingSource;
            }

            /// <summary>
            /// Position and SelectedIndex can be matched directly because RefreshDropDown adds one
            /// item per source entry, in source order. Setting the index can raise ValueChanged and
            /// so reselect the month in the view.
            /// </summary>
            void MonthlyBudgetBindingSource_PositionChanged(object sender, EventArgs e)
            {
                if (MonthlyBudgetBindingSource != null)
                    this.comboEditor.SelectedIndex = MonthlyBudgetBindingSource.Position;
            }

            void comboEditor_ValueChanged(object sender, EventArgs e)
            {
                budgetView.SelectGivenMonth(comboEditor.SelectedIndex);
            }

            void monthlyBudgetBindingSource_ListChanged(object sender, ListChangedEventArgs e)
            {
                // Only resets, additions and deletions rebuild the combo. Other change types, such
                // as an edited item, leave it as it is.
                switch (e.ListChangedType)
                {
                    case (ListChangedType.Reset):
                    case (ListChangedType.ItemAdded):
                    case (ListChangedType.ItemDeleted):
                        RefreshDropDown();
                        break;
 
                }
            }
            void monthlyBudgetList_ListChanged(object sender, ListChangedEventArgs e)
            {
                RefreshDropDown();
            }

            /// <summary>
            /// Clears and rebuilds every item each time, and with no source the combo is left
            /// empty. SuspendLayout and ResumeLayout bracket the rebuild.
            /// </summary>
            public void RefreshDropDown()
            {
                comboEditor.SuspendLayout();
                comboEditor.Items.Clear();
                if (MonthlyBudgetBindingSource != null)
                {
                    // Today is reduced to the first of its month, so it is compared with each
                    // budget's Month in whole months.
                    DateTime nowMonth = DateTimeUtilities.GetFirstOfMonth(DateTime.Today);
                    foreach (MonthlyBudget item in MonthlyBudgetBindingSource)
                    {
                        Infragistics.Win.ValueListItem valueListItem = new Infragistics.Win.ValueListItem();
                        DateTime firstOfMonth = item.Month;
                        // The text is the current culture's month name, a space, an apostrophe and
                        // the two-digit year.
                        string displayText = DateTimeFormatInfo.CurrentInfo.GetMonthName(item.Month.Month)
                                             + " '" + item.Month.ToString("yy");
                        // An offset of -1, 0 or 1 wraps the text in the last, current or next
                        // month resource string. The current month is also shown bold on a light
                        // grey background. Any other offset keeps the plain text.
                        switch (DateTimeUtilities.NumMonthsBetween(nowMonth, firstOfMonth))
                        {
                            case -1:
                                displayText = SR.MonthDropDownLastMonth(displayText);
                                break;
                            case 0:
                                displayText = SR.MonthDropDownCurrentMonth(displayText);
                                valueListItem.Appearance.FontData.Bold = DefaultableBoolean.True;
                                valueListItem.Appearance.BackColor = Color.LightGray;
                                break;
                            case 1:
                                displayText = SR.MonthDropDownNextMonth(displayText);
                                break;
                        }
                        // Each item carries the budget's Month as its value.
                        valueListItem.DataValue = firstOfMonth;
                        valueListItem.DisplayText = displayText;
                        comboEditor.Items.Add(valueListItem);
                    }
                    // Reselects the source's current position, because Clear dropped the old
                    // selection.
                    comboEditor.SelectedIndex = MonthlyBudgetBindingSource.Position;
                }
                comboEditor.ResumeLayout();
            }
        }

        [Serializable]
        protected class SubCategoriesValueList : ValueList
        {
            readonly MasterCategoryList masterCategories;
            /// <summary>
            /// Constructor for serializable
            /// </summary>
            public SubCategoriesValueList(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {

            }
            /// <summary>
            /// Builds the items at once, then rebuilds them on every change to the category list.
            /// The serialization constructor above neither sets masterCategories nor subscribes, so
            /// only this constructor ties the list to categories.
            /// </summary>
            public SubCategoriesValueList(MasterCategoryList categories)
            {
                masterCategories = categories;
                RefreshList();
                categories.ListChanged += new ListChangedEventHandler(categories_ListChanged);
            }

            void categories_ListChanged(object sender, ListChangedEventArgs e)
            {
                RefreshList();
            }

            /// <summary>
            /// Collects sub-categories from Spending master categories only and sorts them with
            /// SubCategory's own comparison. It then adds one item per sub-category, with the
            /// object as its value and its Name as its text. Clearing first means every refresh
            /// replaces the whole list.
            /// </summary>
            private void RefreshList()
            {
                ValueListItems.Clear();
                List<SubCategory> subCategories = new List<SubCategory>();
                foreach (MasterCategory category in masterCategories)
                {
                    if (category.Type == CategoryType.Spending)
                    {
                        foreach (SubCategory subCategory in category.SubCategories)
                        {
                            subCategories.Add(subCategory);
                        }
                    }
                }
                subCategories.Sort();
                foreach (SubCategory subCategory in subCategories)
                {
                    var subCategoryListItem = new Infragistics.Win.ValueListItem();
                    subCategoryListItem.DataValue = subCategory;
                    subCategoryListItem.DisplayText = subCategory.Name;
                    this.ValueListItems.Add(subCategoryListItem);
                }

            }
        }
    }
}

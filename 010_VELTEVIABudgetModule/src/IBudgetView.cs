/*
 * Contract for a budget view: tooltip display and delay, how many months the current budget stays
 * visible, loading a data package and selecting a month.
 */
using System;
using VELTEVIA.Data;

namespace VELTEVIA.BudgetModule
{
	public interface IBudgetView
	{
 
        #region Properties

        bool ShowTooltips { get; set; }
        int TooltipPopupDelay { get; set; }
        int MonthsCurrentBudgetVisible { get; set; }

        #endregion

        #region Public Methods
 

        void LoadPackage(DataPackage data);
        void SelectGivenMonth(DateTime monthToSelect);

        #endregion
}
}

using VELTEVIA.Common;

namespace VELTEVIA.BudgetModule.WorkItems.Budget
{
    /// <summary>
    /// The budget's grid: a VELTEVIAGrid holding a band per month, master category and category.
    /// </summary>
    public class BudgetGrid : VELTEVIAGrid
    {
    }
}

/*
 * Minimum days after today before next month's budget cells show values.
 */
namespace VELTEVIA.BudgetModule
{
     static class ModuleConstants
     {
        public const int DaysBeforeNextMonthsBudgetAppears = 5;

     }
}

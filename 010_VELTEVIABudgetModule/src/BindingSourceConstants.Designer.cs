namespace VELTEVIA.BudgetModule
{
    public static class BindingSourceConstants
    {
 
        public const int NumExtraMonths = 1;
 

    }
}

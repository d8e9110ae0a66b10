namespace VELTEVIA.DataAccess.NativeModule
{
    using VELTEVIA.Data;

    /// <summary>
    /// Where the QIF importer looks up categories and matching transactions and adds what it read.
    /// </summary>
    public interface IQIFImporterOutput
    {
        SubCategory FindSubCategory(string categoryName);

        SubCategory FindOrCreateSubCategory(string categoryName);

        Transaction FindMatchingTransaction(Transaction sourceTransaction, bool matchWithUniqueIDImported, bool matchWithNonUniqueIDImported);

        void Match(Transaction userTransaction, Transaction bankTransaction);

        void Add(Transaction transaction);
    }
}

/*
 * Forwards each IQIFImporterOutput call unchanged to the package's master category list or
 * transaction list. This gives the QIF parsing loop its category lookups and its match-or-add
 * step.
 */
namespace VELTEVIA.DataAccess.NativeModule
{
    using VELTEVIA.Data;

    public class QIFImporterOutput : IQIFImporterOutput
    {
        private readonly DataPackage package;

        /// <summary>
        /// The package is fixed at construction, so one instance writes into one package.
        /// </summary>
        public QIFImporterOutput(DataPackage package)
        {
            this.package = package;
        }

        public SubCategory FindSubCategory(string categoryName)
        {
            return this.package.MasterCategories.FindSubCategory(categoryName);
        }

        public SubCategory FindOrCreateSubCategory(string categoryName)
        {
            return package.MasterCategories.FindOrCreateSubCategory(categoryName);
        }

        /// <summary>
        /// Both flags pass through as given; the importer passes false for both.
        /// </summary>
        public Transaction FindMatchingTransaction(Transaction sourceTransaction, bool matchWithUniqueIDImported, bool matchWithNonUniqueIDImported)
        {
            return this.package.Transactions.FindMatchingTransaction(sourceTransaction, matchWithUniqueIDImported, matchWithNonUniqueIDImported);
        }

        public void Match(Transaction userTransaction, Transaction bankTransaction)
        {
            this.package.Transactions.Match(userTransaction, bankTransaction);
        }

        public void Add(Transaction transaction)
        {
            this.package.Transactions.Add(transaction);
        }
    }
}

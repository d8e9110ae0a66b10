/*
 * Loads and saves a budget stored as XML in a .veltevia file, turning the serialized VELTEVIAData1
 * graph into a DataPackage and back. Load deserializes the file, rejects versions above the
 * highest supported one, resets the transfer-key table and passes the data to LoadData. LoadData
 * fills accounts, categories, monthly budgets, transactions, scheduled transactions and payees in
 * that order, between BeginInit and EndInit. Many steps branch on the file's version to upgrade
 * older data, such as mapping old category names, inferring Cleared status or rebuilding payee
 * settings. Transfers are paired through a static key table and a static list of unpaired
 * transfers, which are shared by all instances and reset during each load, while Save serializes
 * to a temp file before it copies over the target.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VELTEVIA.DataAccess.NativeModule;
using System.Xml.Serialization;
using VELTEVIA.Data;
using System.Xml;
using System.IO;
using Pelberia.Utilities;
using VELTEVIA.Common;
using Microsoft.SDK.Samples.VistaBridge.Library;
using System.Windows.Forms;


namespace VELTEVIA.DataAccess.NativeModule
{
	/// <summary>
	/// Reads and writes the native ".veltevia" XML budget file through XmlSerializer, and upgrades
	/// data from older file versions while it loads.
	/// </summary>
	internal class NativeAccessor1_0 : IDataAccessor, IHasSupportedFiletypes
	{

		#region Public
		#region IHasSupportedFiletypes Members
		/// <summary>
		/// Reports a single file type, the *.veltevia pattern, with its description taken from the
		/// resource strings.
		/// </summary>
		public FiletypeDescriptor[] GetSupportedFiletypes()
		{
			return new FiletypeDescriptor[] 
			{
				new FiletypeDescriptor("*.veltevia",Resources.SR.FiletypeNative1_0) 
			};
		}

		#endregion

		#region IDataAccessor Members

        /// <summary>
        /// Saving is always offered, and it writes files with the same extension that CanLoad
        /// accepts.
        /// </summary>
        public bool SupportsSave
        {
            get { return true; }
        }

        public string SaveFileExtension
        {
            get { return ".veltevia"; }
        }

        /// <summary>
        /// Compares only the final extension, ignoring case: "Budget.VELTEVIA" passes, but
        /// "Budget.veltevia.last.bak" fails because its extension is ".bak". The file's contents
        /// are not examined.
        /// </summary>
        public bool CanLoad(string filename)
        {
            return System.IO.Path.GetExtension(filename).ToLower() == ".veltevia";
        }

		/// <summary>
		/// Deserialization and the version check share one try block, so a version that is too new
		/// is caught along with any parse error. The catch then rereads the file as plain XML so a
		/// too-new version gets its specific message even when the object graph could not be read.
		/// </summary>
		public DataPackage Load(string filename, BaseSettingsService settingsService)
		{
            VELTEVIAData1 loadedData;
			XmlSerializer ser = new XmlSerializer(typeof(VELTEVIAData1));
			
			using (Stream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
			{
                try
                {
					loadedData = (VELTEVIAData1)ser.Deserialize(stream);

                    // Version compares component by component, so "1.5" counts as lower than
                    // "1.41" because minor 5 is less than 41.
                    Version loadedVersion = new System.Version(loadedData.Version);
                    if (loadedVersion > VELTEVIA.DataAccess.NativeModule.Constants.HighestSupportedFileVersion)
                    {
                        throw new InvalidOperationException(Resources.SR.FileIsFromLaterVersionOfVELTEVIA(filename, loadedData.Version));
                    }
                }
                catch (Exception)
                {
                    //Now it's time to find some detailed clues about why this file failed to open.
                    XmlDocument doc = new XmlDocument();
                    // Reads the file again into an XmlDocument, independent of the serializer, so
                    // the root Version attribute can be checked even when deserialization failed.
                    doc.Load(filename);
                    XmlNode versionNode = doc.SelectSingleNode("/VELTEVIAData1/@Version");
                    Version loadedVersion = new Version(versionNode.Value);

                    if (loadedVersion > VELTEVIA.DataAccess.NativeModule.Constants.HighestSupportedFileVersion)
                    {
                        throw new InvalidOperationException(Resources.SR.FileIsFromLaterVersionOfVELTEVIA(filename, versionNode.Value));
                    }

                    // When the version is supported, the original exception is rethrown with its
                    // stack trace kept.
                    throw;
                }
			}

            // The key table is static, so it is replaced before each load; otherwise keys left by
            // an earlier file could pair with transactions from this one.
            transferKeyMatcher = new Dictionary<string, BaseTransaction>();

			return LoadData(loadedData, settingsService);
		}


        /// <summary>
        /// Works in four steps: serialize to a temp file, copy the current file to a side backup,
        /// copy the temp file over the target, then delete the temp file and the backup. A failure
        /// while serializing leaves the existing budget untouched. If the final copy throws, the
        /// backup and temp file stay on disk.
        /// </summary>
        public void Save(DataPackage package, string filename)
        {
			//Create a VELTEVIAData package:
			VELTEVIAData1 loadeddata = new VELTEVIAData1(package);

            //Create a temporary name:
            string tempFilename = System.IO.Path.GetTempFileName();

			//Serialize the object to some random temp file:
			XmlSerializer ser = new XmlSerializer(typeof(VELTEVIAData1));
            //We use a SafeXmlWriter to get around the UTF-16 bug affecting Xml serializer
            using (SafeXMLWriter writer = new SafeXMLWriter(tempFilename, System.Text.Encoding.UTF8))
            {
                writer.Formatting = Formatting.Indented;
                ser.Serialize(writer, loadeddata);
                // Pushes all buffered XML into the temp file before it is copied over the budget.
                writer.Flush();
            }

            //To be extra safe, we copy the current file one more time to a special backup before we 
            //delete and replace it. Once the new file has been copied, we'll delete this extra backup as well.
            string backupFilename = Path.ChangeExtension(filename, ".veltevia.last.bak");
            // ChangeExtension replaces only the last extension, so "Budget.veltevia" gets the
            // backup name "Budget.veltevia.last.bak" in the same folder. On a first save there is
            // no file yet, so no backup is made.
            if(FileUtilities.SafeFileExists(filename))
                File.Copy(filename, backupFilename, true);

            //Create the dir if it doesn't exist:
            FileUtilities.GuaranteeDirectoryExists(System.IO.Path.GetDirectoryName(filename));

            //Save the new file:
			System.IO.File.Copy(tempFilename, filename, true);

            //Delete the temp file:
            System.IO.File.Delete(tempFilename);

            //Delete the super-backup:
            if (FileUtilities.SafeFileExists(backupFilename))
                File.Delete(backupFilename);
        }

		#endregion

		#endregion

		#region Private
		#region Loading (makes up majority of class)
        /// <summary>
        /// Holds transfers that have no partner. It is static, cleared at the start of
        /// LoadTransactions and again after its warning is shown. It is filled while transactions
        /// load and from keys that are still unpaired afterwards.
        /// </summary>
        static List<MatchableTransaction> brokenTransfers = new List<MatchableTransaction>();
        /// <summary>
        /// Bounds of the version range whose files may hold empty sub-transactions. Version(1, 41)
        /// has minor 41, so 1.41 and 1.42 fall inside, while 1.5 (minor 5) does not.
        /// </summary>
        static System.Version Version141 = new System.Version(1, 41);
        static System.Version Version142 = new System.Version(1, 42);
		/// <summary>
		/// The order of the loads matters. Accounts and categories must exist before transactions
		/// resolve them by name, and monthly budgets look up subcategories. For older files, payee
		/// settings are rebuilt from transactions that are already loaded. The imported-transaction
		/// flag is reset here and is set by FillOutMatchableTransaction.
		/// </summary>
		DataPackage LoadData(VELTEVIAData1 loadedData, BaseSettingsService settingsService)
		{
            this.anyTransactionsImported = false;
			// The cast throws if the root item is not a budget.
			VELTEVIAData1Budget loadedBudget = (VELTEVIAData1Budget)loadedData.Item;
            DataPackage package = new DataPackage(settingsService);

			package.BeginInit();
			LoadAccounts(loadedBudget, package, loadedData.VersionAsVersion);
			LoadCategories(loadedBudget, package);
			LoadBudget(loadedBudget, package);
			LoadTransactions(loadedBudget, package, loadedData.VersionAsVersion);
			LoadScheduledTransactions(loadedBudget, package, loadedData.VersionAsVersion);
            LoadPayees(loadedBudget, package, loadedData.VersionAsVersion);
			package.EndInit();

            // Shown once, after loading, only for files older than the version that adds Cleared
            // and only if at least one imported non-scheduled transaction was found, since all
            // such transactions were marked Cleared during the load.
            if (loadedData.VersionAsVersion < Constants.VersionThatAddsCleared
                && this.anyTransactionsImported)
            {
                TaskDialog.Show("All imported transactions in this budget have been automatically marked as \"Cleared\".", "This file was saved before VELTEVIA Pro supported reconciliation.  All of the transactions that were imported have been marked as \"Cleared\" for you automatically.  To learn more about reconciliation, see the help link on the left entitled \"How do I reconcile my account?\"",
                    "VELTEVIA Pro", TaskDialogStandardButtons.Ok, TaskDialogStandardIcon.Information);
            }


			return package;
		}

        /// <summary>
        /// Files older than the payee-rule version store no rules, so settings are rebuilt from
        /// each payee's latest transaction. Newer files apply their stored rules to payees that
        /// still exist.
        /// </summary>
        static void LoadPayees(VELTEVIAData1Budget loadedBudget, DataPackage package, System.Version version)
        {

            if (version < Constants.VersionThatAddsPayeeRules)
            {
                //We're going to create PayeeSettings to mimic the actions that we've saved to the most recent transactions that each
                //regular Payee has.  This will preserve the fact that imported payees could potentially be remapped, while also remembering the
                //next memo, category, inflow and outflow settings.
                Dictionary<string, Transaction> payees = new Dictionary<string, Transaction>(StringComparer.InvariantCultureIgnoreCase);
                //Build up a list of the most recent transactions for each payee:
                foreach (Transaction transaction in package.Transactions)
                {
                    // Payee names are grouped ignoring case, and with >= a later entry in the list
                    // wins a date tie. For example, "Grocer" and "grocer" on the same day keep
                    // whichever is read last.
                    if (!string.IsNullOrEmpty(transaction.Payee))
                    {
                        Transaction other;
                        if (payees.TryGetValue(transaction.Payee, out other))
                        {
                            if (transaction.Date >= other.Date)
                                payees[transaction.Payee] = transaction;
                        }
                        else
                        {
                            payees[transaction.Payee] = transaction;
                        }
                    }
                }

                package.PayeeManager.RefreshList();
                //Use the master list to mimic the old autofilling behavior with the new FillOutUtilities
                foreach (Transaction transaction in payees.Values)
                {
                    // Runs after RefreshList so the lookup uses this package's payee list. Each
                    // payee's fill data is copied from the transaction chosen above.
                    Payee payee = package.PayeeManager.GetPayeeFromString(transaction.Payee);
                    payee.FillData.GetSettingsFromTransaction(transaction);
                }
            }
            else
            {
                // A file without a PayeeRules element leaves every payee at its defaults.
                if (loadedBudget.PayeeRules != null)
                {
                    package.PayeeManager.RefreshList();
                    foreach (PayeeRuleType template in loadedBudget.PayeeRules)
                    {
                        Payee payee = package.PayeeManager.GetPayeeFromString(template.Payee);
                        //There is no guarantee that the payee will exist.  It may have been deleted in a previous session.
                        if (payee != null)
                            FillOutPayee(payee, package, template, version);
                    }
                }
            }

        }

        /// <summary>
        /// Copies one saved rule onto a payee: the enabled flag, the autofill values when present,
        /// and one rename condition per import rule. The rename conditions are added after any the
        /// payee already has.
        /// </summary>
        static void FillOutPayee(Payee payee, DataPackage package, PayeeRuleType loadedRule, System.Version version)
        {
            payee.Enabled = loadedRule.Enabled;
            if (loadedRule.Autofill != null) //This can sometimes be null
            {
                // Memo and amounts are copied as stored. The category is resolved only when it is
                // not the split marker, so a rule saved with a split category leaves the payee's
                // category as it was.
                payee.FillData.Memo = loadedRule.Autofill.Memo;
                payee.FillData.Inflow = loadedRule.Autofill.Inflow;
                payee.FillData.Outflow = loadedRule.Autofill.Outflow;
                //Special case for the split sub-categories:
                if (loadedRule.Autofill.Category != MasterCategoryList.SplitSubCategory.SerializationName)
                    payee.FillData.Category = GetCategory(package, loadedRule.Autofill.Category, version);
            }
            if (loadedRule.ImportRules != null)
            {
                foreach (ConditionType rule in loadedRule.ImportRules)
                {
                    // Each condition keeps the operator and operand from the file, with the
                    // operator converted by the loaded type's OperatorTranslated.
                    StringCondition rename = new StringCondition(rule.OperatorTranslated, rule.Operand);
                    payee.RenameConditions.Add(rename);
                }
            }
        }




        /// <summary>
        /// Change notifications are switched off while the lists fill and turned back on with
        /// ResetBindings, so listeners get one refresh per list instead of one per item added.
        /// </summary>
        static void LoadCategories(VELTEVIAData1Budget loadedBudget, DataPackage package)
		{
			package.MasterCategories.RaiseListChangedEvents = false;
			foreach (MasterCategoryType loadedCategory in loadedBudget.Categories)
			{
                // Master categories of the Debt type, and the one named "__Internal__", are not
                // loaded. Every other master category becomes a Standard category with its
                // subcategories in file order.
                if (loadedCategory.CategoryType != CategoryType1.Debt 
                    && loadedCategory.Name != "__Internal__")
                {
                    VELTEVIA.Data.CategoryType categoryType = CategoryType.Standard;
                    if (loadedCategory.CategoryType == CategoryType1.Debt)
                        categoryType = CategoryType.CreditCard;
                    VELTEVIA.Data.MasterCategory masterCategory = new MasterCategory(loadedCategory.Name, categoryType, loadedCategory.Deletable);
                    masterCategory.SubCategories.RaiseListChangedEvents = false;
                    // Notes go through CleanUpNoteText, which turns empty notes into null.
                    masterCategory.Note = CleanUpNoteText(loadedCategory.Note);
                    if (loadedCategory.SubCategory != null)
                    {
                        foreach (SubCategoryType loadedSubCategory in loadedCategory.SubCategory)
                        {
                            VELTEVIA.Data.SubCategory subCategory = new SubCategory(loadedSubCategory.Name, masterCategory);
                            subCategory.Note = CleanUpNoteText(loadedSubCategory.Note);
                            masterCategory.SubCategories.Add(subCategory);
                        }
                    }
                    masterCategory.SubCategories.RaiseListChangedEvents = true;
                    masterCategory.SubCategories.ResetBindings();

                    package.MasterCategories.Add(masterCategory);
                }
			}

            package.MasterCategories.RaiseListChangedEvents = true;
            package.MasterCategories.ResetBindings();
		}

		/// <summary>
		/// Each transaction is filled and added in file order, and its transfer key is registered
		/// as it is filled. ResumeProcessingTransfers is called only after all transactions are in
		/// the list and the unpaired keys have been collected.
		/// </summary>
		void LoadTransactions(VELTEVIAData1Budget loadedBudget, DataPackage package, System.Version version)
		{
            brokenTransfers.Clear();

			package.Transactions.RaiseListChangedEvents = false;
			foreach (TransactionType loadedTransaction in loadedBudget.Transactions)
			{
                // Each transaction starts in the Unassigned account and is moved to its named
                // account while it is filled.
                VELTEVIA.Data.Transaction transaction = new VELTEVIA.Data.Transaction(package, package.Accounts.Unassigned);
				FillOutTransaction(transaction, package, loadedTransaction, version);
				package.Transactions.Add(transaction);
			}

            // A key still in the table after every transaction is read never met its partner. Each
            // such key whose transaction is a MatchableTransaction adds that transaction to the
            // list reported below.
            foreach (KeyValuePair<string, BaseTransaction> kvp in transferKeyMatcher)
            {
                if (kvp.Value is MatchableTransaction)
                    brokenTransfers.Add((MatchableTransaction)kvp.Value);
            }

            package.Transactions.ResumeProcessingTransfers();
            package.Transactions.RaiseListChangedEvents = true;

            package.Transactions.ResetBindings();

            if (brokenTransfers.Count > 0)
            {
                string message = "The following transaction(s) had incomplete transfer information and were fixed. ";
                message += "Corresponding transactions have been created in the account they transferred to. Please check each side of these transfers to make sure this didn't create duplicate transactions:\n\n";
                foreach (MatchableTransaction transaction in brokenTransfers)
                {
                    // The placeholders follow the argument order: 0 date, 1 account, 2 payee, 3
                    // inflow, 4 outflow. The text therefore shows the account first and the
                    // outflow before the inflow.
                    message += string.Format("Account={1}, Date={0}, Payee={2}, Outflow={4}, Inflow={3}\n", transaction.Date.ToShortDateString(), transaction.Account, transaction.Payee, transaction.Inflow, transaction.Outflow);
                }
                TaskDialog.ShowMB(message, "VELTEVIA Pro", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Cleared after the warning so the static list carries no entries into the next
                // load.
                brokenTransfers.Clear();

            }


		}

        /// <summary>
        /// True when both amounts are zero and both payee and memo are null or empty. Category,
        /// account and the other fields are not checked.
        /// </summary>
        static bool IsLoadedTransactionEmpty(MatchableTransactionType loadedTransaction)
        {
            return loadedTransaction.Inflow == 0 && loadedTransaction.Outflow == 0
                && string.IsNullOrEmpty(loadedTransaction.Payee)
                && string.IsNullOrEmpty(loadedTransaction.Memo);
        }

        /// <summary>
        /// Fills the main transaction first, then its matched pair. A file entry with matched
        /// transactions must list exactly two, or the load stops with InvalidDataException. The
        /// matched pair is filled with the main transaction as its parent, so it skips transfer-key
        /// handling.
        /// </summary>
        void FillOutTransaction(VELTEVIA.Data.Transaction transaction, DataPackage package, TransactionType loadedTransaction, System.Version version)
        {
            FillOutMatchableTransaction(null, transaction, package, loadedTransaction, version);

            //If it has Matched Transactions, then load those too:
            if (loadedTransaction.MatchedTransactions != null
                && loadedTransaction.MatchedTransactions.Length > 0)
            {
                if (loadedTransaction.MatchedTransactions.Length != 2)
                    throw new InvalidDataException("Expected MatchedTransactions to have exactly 2 entries");

                //Until VELTEVIA shipped, we had a bug where the XmlSerializer would successfully deserialize empty strings
                //into an array of empty MatchableTransactions.  We need to make sure not to load those transactions:
                if (version == new Version(1,43) &&
                    IsLoadedTransactionEmpty(loadedTransaction.MatchedTransactions[0])
                    && IsLoadedTransactionEmpty(loadedTransaction.MatchedTransactions[1]))
                {
                    // Only files at exactly version 1.43 skip the pair, and only when both matched
                    // entries are empty. The main transaction stays filled and is still added by
                    // the caller.
                    return;
                }

                VELTEVIA.Data.Transaction matchedTransaction1 = new VELTEVIA.Data.Transaction(package, package.Accounts.Unassigned);
                FillOutMatchableTransaction(transaction, matchedTransaction1, package, loadedTransaction.MatchedTransactions[0], version);

                VELTEVIA.Data.Transaction matchedTransaction2 = new VELTEVIA.Data.Transaction(package, package.Accounts.Unassigned);
                FillOutMatchableTransaction(transaction, matchedTransaction2, package, loadedTransaction.MatchedTransactions[1], version);

                // The two matched transactions are attached only after both are fully filled.
                transaction.SetMatchedTransactions(matchedTransaction1, matchedTransaction2);


            }
        }


        /// <summary>
        /// Returns the shared interned instance of a string and passes null through. Identical
        /// AcctID and FID values repeated across many transactions then share one string object.
        /// </summary>
        private static string Intern(string s)
	    {
            if (s != null)
                return string.Intern(s);
	        return s;
	    }

	    /// <summary>
	    /// Fills one transaction, main or matched, from its serialized form. parentTransaction is
	    /// null for main and scheduled transactions; when it is set, transfer detection and
	    /// transfer keys are skipped. Field order matters: Category is set first so the split check
	    /// at the end sees it, and Inflow is set before splits load because each sub-amount's side
	    /// depends on it.
	    /// </summary>
	    void FillOutMatchableTransaction(Transaction parentTransaction, VELTEVIA.Data.MatchableTransaction transaction, DataPackage package, MatchableTransactionType loadedTransaction, System.Version version)
	    {
	        transaction.Category = GetCategory(package, loadedTransaction.Category, version);
	        transaction.ID = loadedTransaction.ID;
            transaction.AcctID = Intern(loadedTransaction.AcctID);
            transaction.FID = Intern(loadedTransaction.FID);
            transaction.Accepted = loadedTransaction.Accepted;
            // The account name is trimmed before the lookup, and an unknown name falls back to
            // Unassigned instead of failing.
            transaction.Account = package.Accounts.FindAccountByName(StringUtilities.SafeTrim(loadedTransaction.Account));
            if (transaction.Account == null)
            {
                //Lots of bugs in old beta version of VELTEVIA Pro around names not matching.
                transaction.Account = package.Accounts.Unassigned;
            }

            string targetAccountName = StringUtilities.SafeTrim(loadedTransaction.TargetAccount);
            // The target is looked up first by the trimmed TargetAccount field. Next, for a
            // transfer payee, it is looked up by the account name taken from the payee text, and
            // if that fails a new account is created under that name. When the first lookup
            // succeeds, the loaded payee text is not copied.
            transaction.TargetAccount = package.Accounts.FindAccountByName(targetAccountName, false);
            if (transaction.TargetAccount == null)
            {
                if (TransferUtilities.IsTransferPayee(loadedTransaction.Payee))
                {
                    //There's another bug lurking hereish.  There was a time back when every file didn't save the 
                    //TargetAccount for scheduled transactions.  In that case, we'll use the payee name and hope we were saving
                    //the name of the target account there.  Bugs in older versions of VELTEVIA Pro made this field really flakey.
                    targetAccountName = TransferUtilities.GetTargetAccountName(loadedTransaction.Payee);
                    transaction.TargetAccount = package.Accounts.FindAccountByName(targetAccountName, false);
                    if (transaction.TargetAccount == null)
                    {
                        // The new account is added to the package, so later transactions that name
                        // the same target find it instead of creating another.
                        Account newAccount = new Account(package.Transactions, targetAccountName, transaction.Date, true);
                        package.Accounts.Add(newAccount);
                        transaction.TargetAccount = newAccount;
                    }
                }
                else
                {
                    transaction.Payee = loadedTransaction.Payee;
                }
            }

            // Only main and scheduled transactions take part in transfer pairing. Matched
            // transactions get their partner copied later from the main transaction.
            if (parentTransaction == null)
            {
                DetectTargetAccountWithoutTransferKey(loadedTransaction, transaction, package);

                if (loadedTransaction.TransferKey != null)
                    ManageTransferKey(package.Transactions, loadedTransaction.TransferKey, transaction, version);
            }

			transaction.Source = loadedTransaction.TransactionSource;
            // Scheduled transactions never set the flag, so the Cleared notice reflects only
            // imported transactions.
            if(transaction is ScheduledTransaction == false 
                && transaction.Source == TransactionSource.Imported)
            {
                this.anyTransactionsImported = true;
            }

            // Older files kept the bank's payee text in Payee. For imported transactions it is
            // copied to ImportedPayee, and entered transactions get none.
            if (version >= Constants.VersionThatAddsImportedPayee)
            {
                transaction.ImportedPayee = loadedTransaction.ImportedPayee;
            }
            else if (transaction.Source == TransactionSource.Imported)
            {
                //In version 1.3 and before, transactions 
                //had no ImportedPayee field.  The Payee field was flexible like the new ImportedPayee field.
                //We just copy it over:
                transaction.ImportedPayee = loadedTransaction.Payee;
            }

			transaction.Flag = loadedTransaction.FlagTranslated;

			transaction.Date = loadedTransaction.Date;
			transaction.Inflow = loadedTransaction.Inflow;

			transaction.Outflow = loadedTransaction.Outflow;

			transaction.Memo = loadedTransaction.Memo;

            // Newer files store Cleared status and it is read as stored. Older files give
            // Uncleared to scheduled and entered transactions and Cleared to imported ones, which
            // LoadData announces once.
            if (version >= Constants.VersionThatAddsCleared)
            {
                transaction.Cleared = loadedTransaction.ClearedTranslated;
            }
            else if (transaction is ScheduledTransaction)
            {
                transaction.Cleared = ClearedStatus.Uncleared; //Scheduled transactions don't have the ClearedField
            }
            else if (transaction.Source == TransactionSource.Imported)
            {
                //Since previous version had no concept of Cleared, we're going to assume
                //that anything imported was already cleared:
                transaction.Cleared = ClearedStatus.Cleared;
            }
            else
            {
                transaction.Cleared = ClearedStatus.Uncleared;
            }

			// DateEnteredFromSchedule is copied only when the file marks it as present; otherwise
			// it keeps its default.
			if (loadedTransaction.DateEnteredFromScheduleSpecified)
				transaction.DateEnteredFromSchedule = loadedTransaction.DateEnteredFromSchedule;

			// Split details load only when the resolved category is the split subcategory.
			if (transaction.Category == MasterCategoryList.SplitSubCategory)
			{

				bool ismatched = (parentTransaction != null); //Matched Transactions don't have sub-transactions
				LoadSplitTransactions(package, loadedTransaction, transaction, ismatched, version);
			}
	    }

        /// <summary>
        /// Resolves a stored category name to a subcategory. From version 1.4, the two income
        /// subcategories have reserved names and every other name is looked up in the package.
        /// Earlier files split the name into parent and child: under "Income", "Primary" maps to
        /// primary income and any other child, such as "Bonus", maps to supplemental income. Names
        /// under other parents are looked up whole.
        /// </summary>
        static SubCategory GetCategory(DataPackage package, string category, System.Version version)
        {
            string parentCategoryName;
            string subCategoryName;

            if (version >= new System.Version(1, 4))
            {
                switch (category)
                {
                    case "__PrimaryIncome__":
                        return MasterCategoryList.PrimaryIncomeSubCategory;
                    case "__SupplementalIncome__":
                        return MasterCategoryList.SupplementalIncomeSubCategory;
                    default:
                        return package.MasterCategories.FindSubCategory(category);
                }
            }
            else
            {
                MasterCategory.GetNameComponents(category, out parentCategoryName, out subCategoryName);

                if (parentCategoryName == "Income")
                {
                    switch (subCategoryName)
                    {
                        case "Primary":
                            return MasterCategoryList.PrimaryIncomeSubCategory;
                        case "Supplemental":
                            return MasterCategoryList.SupplementalIncomeSubCategory;
                        default:
                            return MasterCategoryList.SupplementalIncomeSubCategory;
                    }
                }
                else
                {
                    return package.MasterCategories.FindSubCategory(category);
                }
            }
        }
		
        /// <summary>
        /// Normally, the "other side of a transfer" is detected with TransferKeys -- however, due to a bug in some earlier versions
        /// (1.2.2 and below), some transfers might have the account, payee, and category fields filled out, but not be linked to
        /// the other side of the transfer and not have a TransferKey.  We'll try to find these & fix them as we find them.
        /// </summary>
        /// <param name="loadedTransaction"></param>
        /// <param name="transaction"></param>
        /// <param name="package"></param>
        static void DetectTargetAccountWithoutTransferKey(MatchableTransactionType loadedTransaction, VELTEVIA.Data.MatchableTransaction transaction, DataPackage package)
        {
            // Scheduled entries are excluded, so only main transactions that have a resolved
            // target but no key are queued for the warning.
            if (!(loadedTransaction is ScheduledTransactionType)
                && transaction.TargetAccount != null
                && loadedTransaction.TransferKey == null)
            {
                brokenTransfers.Add(transaction);
            }
        }

        /// <summary>
        /// Builds the sub-transaction list in file order, storing each amount on the parent's side.
        /// A parent with Inflow 50 turns a sub-amount of 20 into Inflow 20, while a parent with
        /// zero inflow makes it Outflow 20. isMatched suppresses transfer keys for sub-transactions
        /// of matched transactions.
        /// </summary>
        static void LoadSplitTransactions(DataPackage package, MatchableTransactionType loadedTransaction, BaseTransaction transaction, bool isMatched, System.Version version)
        {
            if (loadedTransaction.SubTransactions != null)
            {
                transaction.SubTransactions = new SubTransactionList(transaction, package);
                foreach (SubTransactionType origSubTransaction in loadedTransaction.SubTransactions)
                {
                    //In VELTEVIA 1.41 through 1.42, occasionally some empty sub-transactions would creep in.  We shouldn't try to load those.

                    if (version >= Version141 && version <= Version142 && origSubTransaction.Amount == 0 
                        && String.IsNullOrEmpty(origSubTransaction.Memo) && origSubTransaction.Category == null && origSubTransaction.TargetAccount == null)
                        continue;


                    // An entry is skipped only when its version is in that range, its amount is
                    // zero, its memo is empty and both category and target are null. Every other
                    // entry becomes a sub-transaction.
                    SubTransaction subTransaction = new SubTransaction(transaction);
                    if (transaction.Inflow != 0)
                        subTransaction.Inflow = origSubTransaction.Amount;
                    else
                        subTransaction.Outflow = origSubTransaction.Amount;

                    subTransaction.Memo = origSubTransaction.Memo;
                    string targetAccountName = StringUtilities.SafeTrim(origSubTransaction.TargetAccount);
                    // Sub-transaction targets are resolved only by trimmed name. An unknown name
                    // leaves the target null, and no account is created.
                    subTransaction.TargetAccount = package.Accounts.FindAccountByName(targetAccountName, false);
                    SubCategory subCategory = GetCategory(package, origSubTransaction.Category, version);


                    subTransaction.Category = subCategory;

                    //Only look it up if it's not a matched transaction.
                    if (!isMatched && origSubTransaction.TransferKey != null)
                    {
                        ManageTransferKey(package.Transactions, origSubTransaction.TransferKey, subTransaction, version);
                    }

                    transaction.SubTransactions.Add(subTransaction);
                }
            }
            else
            {
                // A transaction with the split category but no sub-transaction list has its
                // category cleared, so it is not left as an empty split.
                if (transaction.Category == MasterCategoryList.SplitSubCategory)
                    transaction.Category = null;
            }
        }

        /// <summary>
        /// Filters entries before pairing. Entries without a target account are ignored, and
        /// scheduled transactions or sub-transactions of scheduled ones are never registered, so
        /// scheduled transfers stay unpaired.
        /// </summary>
        static void ManageTransferKey(TransactionList transactions, string transferKey, BaseTransaction transaction, System.Version version)
        {
            //This only applies in account transations.
            if (transaction.TargetAccount != null)
            {
                //We only are interested in transaction that are scheduled directly or sub-transactions of scheduled transactions.
                bool isScheduled = false;
                if (transaction is ScheduledTransaction)
                {
                    isScheduled = true;
                }
                else
                {
                    SubTransaction subTransaction = transaction as SubTransaction;
                    if (subTransaction != null)
                    {
                        isScheduled = subTransaction.ParentTransaction is ScheduledTransaction;
                    }
                }

                //Because there was a bug in older versions of VELTEVIA where they couldn't handle
                //the occasional scheduled transaction with unlinked sub transactions, we are resorting
                //to refusing to recognize and transfers involving 2 scheduled transactions.
                if (!isScheduled)
                {
                    ManageTransferKey(transferKey, transactions, transaction, version);
                }
            }
        }

        /// <summary>
        /// Pairs entries through the static table. The first entry with a key is stored. The second
        /// entry with the same key links both sides to each other, copies the link to any matched
        /// transactions and removes the key. A third entry with that key would be stored anew and
        /// wait for another partner.
        /// </summary>
        static void ManageTransferKey(string transferKey, TransactionList transactions, BaseTransaction transaction, System.Version version)
        {
            if (transferKeyMatcher.ContainsKey(transferKey))
            {
                BaseTransaction pairingTransaction = transferKeyMatcher[transferKey];
                transaction.OtherSideOfTransfer = pairingTransaction;
                pairingTransaction.OtherSideOfTransfer = transaction;

                // Called for both sides because either side may have matched transactions.
                PropogateOtherSideOfTransferToMatchedTransactions(transaction);
                PropogateOtherSideOfTransferToMatchedTransactions(pairingTransaction);
                transferKeyMatcher.Remove(transferKey);
            }
            else
            {
                transferKeyMatcher[transferKey] = transaction;
            }
        }


        /// <summary>
        /// Copies the transfer partner onto the first matched transaction that has a target
        /// account, checking index 0 before index 1. At most one of the pair receives it.
        /// </summary>
        static void PropogateOtherSideOfTransferToMatchedTransactions(BaseTransaction transaction)
        {
            Transaction normalTransaction = transaction as Transaction;
            if(normalTransaction != null && normalTransaction.HasMatchedTransactions)
            {
                if (normalTransaction.MatchedTransactions[0].TargetAccount != null)
                {
                    normalTransaction.MatchedTransactions[0].OtherSideOfTransfer = normalTransaction.OtherSideOfTransfer;
                }
                else if (normalTransaction.MatchedTransactions[1].TargetAccount != null)
                {
                    normalTransaction.MatchedTransactions[1].OtherSideOfTransfer = normalTransaction.OtherSideOfTransfer;
                }
            }
        }

	    /// <summary>
	    /// Scheduled transactions use the regular fill path, then take their schedule fields.
	    /// ResetTwiceAMonthStartDate runs last so it sees both the start day and the frequency.
	    /// </summary>
	    void FillOutScheduledTransaction(ScheduledTransaction scheduledTransaction, DataPackage package, ScheduledTransactionType loadedTransaction, System.Version version)
		{
            FillOutTransaction(scheduledTransaction, package, loadedTransaction, version);
			scheduledTransaction.TwiceAMonthStartDay = loadedTransaction.TwiceAMonthStartDay;
            scheduledTransaction.Frequency = loadedTransaction.FrequencyAsRealEnum;

            scheduledTransaction.ResetTwiceAMonthStartDate();
		}

        /// <summary>
        /// Runs after LoadTransactions, so that step's transfer table is still present, but
        /// scheduled entries never register in it.
        /// </summary>
        void LoadScheduledTransactions(VELTEVIAData1Budget loadedBudget, DataPackage package, System.Version version)
        {
            if (loadedBudget.ScheduledTransactions != null)
            {
                foreach (ScheduledTransactionType loadedTransaction in loadedBudget.ScheduledTransactions)
                {
                    VELTEVIA.Data.ScheduledTransaction scheduledTransaction = new ScheduledTransaction(package, package.Accounts.Unassigned);
                    FillOutScheduledTransaction(scheduledTransaction, package, loadedTransaction, version);
                    package.ScheduledTransactions.Add(scheduledTransaction);
                }
            }
            
        }

		/// <summary>
		/// Creates accounts from the file, sets the active account, then applies import mappings.
		/// The version checks here parse strings, where "1.41" means minor 41.
		/// </summary>
		static void LoadAccounts(VELTEVIAData1Budget loadedBudget, DataPackage package, System.Version version)
		{
			if (loadedBudget.Accounts != null)
			{
                //If this file comes from version 1.41, it's one that potentially has a duplicate unassigned account, so we need to clear out the accounts
                //and ditch fixing that problem:
                if (version >= new System.Version("1.41"))
                {
                    package.Accounts.Clear();
                }
                // From 1.41 on, the file must list an account named exactly "Unassigned", and a
                // missing one stops the load. A name already in the package is skipped, so a
                // duplicate name keeps its first entry.
                bool foundUnassignedAccount = false;
                foreach (AccountType loadedAccount in loadedBudget.Accounts)
				{
                    if (loadedAccount.Name == "Unassigned")
                        foundUnassignedAccount = true;

					if (package.Accounts.FindAccountByName(loadedAccount.Name, false) == null)
					{
						Account account = new Account(package.Transactions, StringUtilities.SafeTrim(loadedAccount.Name), loadedAccount.StartDate, loadedAccount.Hidden);
						package.Accounts.Add(account);
					}
				}

                if (version >= new System.Version("1.41") && !foundUnassignedAccount)
                    throw new InvalidDataException("Expected to find the Unassigned Account in the list of accounts.");

				package.Accounts.ActiveAccount = package.Accounts.FindAccountByName(StringUtilities.SafeTrim(loadedBudget.ActiveAccount));
			}
			if (loadedBudget.AccountMappings != null)
			{
                // For this version the stored mappings are discarded: a notice is shown and the
                // method returns before any mapping is applied, so the user picks accounts again
                // on the next import.
                if (Constants.IsVersionThatStoresEntireAccountID(version))
                {
                    TaskDialog.Show("Import account mappings for this budget have been reset",
                        "The next time you import a file downloaded from your bank, you will need to reselect which VELTEVIA account it should import into. (The previous beta version of VELTEVIA Pro used to save this file had a bug regarding the way it remembered account mappings.)", 
                        "VELTEVIA Pro", TaskDialogStandardButtons.Ok);
                    
                    return;
                }

				// Each mapping must name an existing account, and one unknown name aborts the
				// whole load. The ID is rebuilt from Fid, the shortened account ID and the stored
				// hash with its salt.
				foreach (AccountMappingType loadedMapping in loadedBudget.AccountMappings)
				{
					Account account = package.Accounts.FindAccountByName(loadedMapping.VELTEVIAAccountName);
					if (account == null)
						throw new InvalidDataException("Target of account mapping not found: " + loadedMapping.VELTEVIAAccountName);
					package.Accounts.MappingManager.MapAccount(VELTEVIA.Data.NativeAccountID.CreateFromSecureValues(loadedMapping.Fid, loadedMapping.ShortenedAccountId, loadedMapping.AccountIdHash.HashValue, loadedMapping.AccountIdHash.Salt), account);
				}

			}
		}

		/// <summary>
		/// Gets or creates each month's budget and fills it per subcategory, looked up by name.
		/// PriorBalance is read only for the first month listed in the file, and only where the
		/// entry marks it as present.
		/// </summary>
		static void LoadBudget(VELTEVIAData1Budget loadedBudget, DataPackage package)
		{
			foreach (VELTEVIAData1BudgetMonthlyBudget loadedMonthlyBudgetContainer in loadedBudget.MonthlyBudgets)
			{
				VELTEVIA.Data.MonthlyBudget monthlyBudget = package.MonthlyBudgets.GetOrCreate(loadedMonthlyBudgetContainer.Month);
				foreach (MonthlySubCategoryBudgetDataType loadedSubcategoryBudget in loadedMonthlyBudgetContainer.MonthlySubCategoryBudgets)
				{
					VELTEVIA.Data.SubCategory subCategory = package.MasterCategories.FindSubCategory(loadedSubcategoryBudget.Category);

					VELTEVIA.Data.MonthlyMasterCategoryBudget monthlyMasterCategoryBudget = monthlyBudget.MasterCategoryBudgets.Find(subCategory.ParentCategory);
					VELTEVIA.Data.MonthlySubCategoryBudget monthlySubCategoryBudget = monthlyMasterCategoryBudget.SubCategories.Find(subCategory);

					monthlySubCategoryBudget.Budgeted = loadedSubcategoryBudget.Budgeted;
                    monthlySubCategoryBudget.Note = CleanUpNoteText(loadedSubcategoryBudget.Note);
                    if (loadedMonthlyBudgetContainer == loadedBudget.MonthlyBudgets[0])
                    {
                        if (loadedSubcategoryBudget.PriorBalanceSpecified)
                            monthlySubCategoryBudget.PriorBalance = loadedSubcategoryBudget.PriorBalance;
                    }
				}
			}
		}

        /// <summary>
        /// Returns null for both null and empty notes. Bare line feeds become the platform newline,
        /// so "a\nb" becomes "a\r\nb" on Windows.
        /// </summary>
        static string CleanUpNoteText(string noteText)
        {
            if (string.IsNullOrEmpty(noteText))
                return null;
            return noteText.Replace("\n", Environment.NewLine);
        }


		#endregion
        /// <summary>
        /// Set while transactions are filled, when an imported non-scheduled transaction is found,
        /// and reset at the start of LoadData.
        /// </summary>
        bool anyTransactionsImported;
        /// <summary>
        /// Maps each transfer key seen once to the transaction waiting for its partner. It is
        /// static and is created anew in Load before LoadData runs.
        /// </summary>
        static Dictionary<string, BaseTransaction> transferKeyMatcher;
		#endregion


    
    }
}

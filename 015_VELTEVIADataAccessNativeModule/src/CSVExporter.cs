/*
 * Exports a DataPackage to two UTF-16 CSV files beside a chosen path: every account's transactions
 * with per-account running balances, and the monthly budget per subcategory. Save stores the
 * package in a field that SaveTransactions and SaveBudget read, so those two run only inside Save.
 * After both files are written, a task dialog reports the two file names and can open the
 * containing folder. Loading is not supported: CanLoad rejects every file and Load throws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using VELTEVIA.CommonDataManip;

using VELTEVIA.Data;
using VELTEVIA.Common;
using Pelberia.Utilities;
using Microsoft.SDK.Samples.VistaBridge.Library;

namespace VELTEVIA.DataAccess.NativeModule
{
	class CSVExporter : IDataAccessor, IHasSupportedFiletypes
	{
		/// <summary>
		/// Set at the start of Save and null before then; both private writers depend on it.
		/// </summary>
		DataPackage package;
		public bool SupportsSave
		{
			get { return true; }
		}

		public string SaveFileExtension
		{
			get { return ".csv"; }
		}

		public FiletypeDescriptor[] GetSupportedFiletypes()
		{
			return new FiletypeDescriptor[1] { 
				new FiletypeDescriptor("*.csv", "CSV - Generic data export format")
			};
		}
		public bool CanLoad(string filename)
		{
            // The class only exports, so it claims no file; Load therefore throws if called
            // anyway.
            return false;
		}
		public DataPackage Load(string filename, BaseSettingsService settingsService)
		{
			throw new InvalidOperationException();
		}

		public void Save(DataPackage package, string filenamePrefix)
		{
			this.package = package;
			// The extension of filenamePrefix is dropped, so a prefix of "Data.ext" in some folder
			// produces "Data-Transactions.csv" and "Data-Budget.csv" in that same folder.
			string directory = Path.GetDirectoryName(filenamePrefix);
			string filenameWithoutExtension = Path.GetFileNameWithoutExtension(filenamePrefix);
			
			string myVelteviaShortFilename = filenameWithoutExtension + "-Transactions.csv";
			string myVelteviaFilename = Path.Combine(directory, myVelteviaShortFilename);

			string tillsLittleHelperShortFilename = filenameWithoutExtension + "-Budget.csv";
			string tillsLittleHelperFilename = Path.Combine(directory, tillsLittleHelperShortFilename);

			// Both target files are checked together; if the check fails, neither file is written
			// and no dialog appears.
			if (CommonMessages.IsOkayToWriteToFiles(new String[]{ myVelteviaFilename, tillsLittleHelperFilename }))
			{
				// FileMode.Create overwrites any existing file, and Encoding.Unicode writes
				// UTF-16.
				using (Stream outputStream = File.Open(myVelteviaFilename, FileMode.Create, FileAccess.Write))
				using (StreamWriter writer = new StreamWriter(outputStream, Encoding.Unicode))
				{
					SaveTransactions(writer);
				}

				using (Stream outputStream = File.Open(tillsLittleHelperFilename, FileMode.Create, FileAccess.Write))
				using (StreamWriter writer = new StreamWriter(outputStream, Encoding.Unicode))
				{
					SaveBudget(writer);
				}

				string message = "Your data was exported in two csv files:\n";
				message += "    " + myVelteviaShortFilename + "\n";
				message += "    " + tillsLittleHelperShortFilename + "\n";

				TaskDialog dialog = new TaskDialog();

				TaskDialogButton date = new TaskDialogButton("Open", "Open folder");
				date.Default = false;
				dialog.TaskDialogControls.Add(date);

				TaskDialogButton ok = new TaskDialogButton("Ok", "Ok");
				ok.Default = true;
				dialog.TaskDialogControls.Add(ok);
				
				dialog.Instruction = "CSV export complete";
				dialog.Content = message;
				dialog.Caption = "VELTEVIA Pro";

				TaskDialogResult result = dialog.Show();
				// The cases match the names given to the two buttons above; only "Open" acts,
				// passing the directory to Process.Start.
				switch (result.CustomButtonClicked)
				{
					case "Ok":
						break;
					case "Open":
						System.Diagnostics.Process.Start(directory);
						break;
				}
				
			}
		}

		private void SaveBudget(StreamWriter writer)
		{
			DataTable budget = new DataTable();
			budget.Columns.Add("Month", typeof(string));
			budget.Columns.Add("Category", typeof(string));
			budget.Columns.Add("Budgeted", typeof(string));
			budget.Columns.Add("Outflows", typeof(string));
			budget.Columns.Add("Remaining", typeof(string));

			// Each month yields an AVAILABLE row with zero Budgeted and Outflows and the month's
			// Available as Remaining. One row follows for every subcategory across all master
			// categories, then an all-empty row separates the months.
			foreach (MonthlyBudget monthlyBudget in this.package.MonthlyBudgets)
			{
				string monthName = monthlyBudget.Month.ToString("MMMM yyyy");
				DataRow currentBudgetMonth = budget.NewRow();
				currentBudgetMonth["Month"] = monthName;
				currentBudgetMonth["Category"] = "AVAILABLE";
				Decimal zero = 0.0m;
				// The "c" currency format uses the current culture, so the symbols and separators
				// in the CSV depend on the machine's locale.
				currentBudgetMonth["Budgeted"] = zero.ToString("c");
				currentBudgetMonth["Outflows"] = zero.ToString("c");
				currentBudgetMonth["Remaining"] = monthlyBudget.Available.ToString("c");
				budget.Rows.Add(currentBudgetMonth);

				foreach (MonthlyMasterCategoryBudget mmcb in monthlyBudget.MasterCategoryBudgets)
				{
					foreach (MonthlySubCategoryBudget msubb in mmcb.SubCategories)
					{
						currentBudgetMonth = budget.NewRow();
						currentBudgetMonth["Month"] = monthName;
						currentBudgetMonth["Category"] = msubb.SubCategory.FullName;
						currentBudgetMonth["Budgeted"] = msubb.Budgeted.ToString("c");
						currentBudgetMonth["Outflows"] = msubb.Spent.ToString("c");
						currentBudgetMonth["Remaining"] = msubb.Balance.ToString("c");
						budget.Rows.Add(currentBudgetMonth);
					}
				}
				currentBudgetMonth = budget.NewRow();
				currentBudgetMonth["Month"] = "";
				currentBudgetMonth["Category"] = "";
				currentBudgetMonth["Budgeted"] = "";
				currentBudgetMonth["Outflows"] = "";
				currentBudgetMonth["Remaining"] = "";
				budget.Rows.Add(currentBudgetMonth);
			}

			CsvWriter.WriteToStream(writer, budget, true, false);
		}

		private void SaveTransactions(StreamWriter writer)
		{
			DataTable transactions = new DataTable();
			transactions.Columns.Add("Account", typeof(string));
			transactions.Columns.Add("Flag", typeof(string));
			transactions.Columns.Add("Cleared", typeof(string));
			transactions.Columns.Add("Date", typeof(string));
			transactions.Columns.Add("Payee", typeof(string));
			transactions.Columns.Add("Category", typeof(string));
			transactions.Columns.Add("Memo", typeof(string));
			transactions.Columns.Add("Outflow", typeof(string));
			transactions.Columns.Add("Inflow", typeof(string));
			transactions.Columns.Add("RunningBalance", typeof(string));

			foreach (Account account in package.Accounts)
			{
				// Sorting runs on this new list rather than on the sequence GetTransactions
				// returned.
				List<Transaction> baseTransactionsInThisAccount = new List<Transaction>(account.GetTransactions());

				// Only Date is compared, and List.Sort is not stable. Transactions on the same
				// date can therefore appear in any order, which changes the intermediate
				// RunningBalance values between them.
				Comparison<Transaction> comparer = delegate(Transaction t1, Transaction t2) 
				{
					return t1.Date.CompareTo(t2.Date);
				};

				baseTransactionsInThisAccount.Sort(comparer);
				// The balance restarts at zero for each account and sums only the rows exported
				// here.
				Decimal runningBalance = 0.0m;
				foreach (Transaction transaction in baseTransactionsInThisAccount)
				{
					if (transaction.IsSplitTransaction)
					{
						// A split transaction becomes one row per subtransaction. Account, flag,
						// cleared status, date and payee come from the parent, while category,
						// amounts and memo come from the subtransaction.
						for (int i = 0; i < transaction.SubTransactions.Count; i++)
						{
							SubTransaction subtransaction = transaction.SubTransactions[i];

							DataRow row = transactions.NewRow();
							row["Account"] = account.Name;
							row["Flag"] = transaction.Flag == TransactionFlag.None ? "" : transaction.Flag.ToString();
							row["Cleared"] = transaction.Cleared == ClearedStatus.Cleared ? "C" : "";
							row["Date"] = transaction.Date.ToShortDateString();
							row["Category"] = subtransaction.Category != null ? subtransaction.Category.FullName : "";
							
							row["Payee"] = transaction.Payee;
							// For sub 2 of 3 with sub memo "Food" and parent memo "Trip", the memo
							// is "(Split 2/3) Food / Trip". With only the parent memo set, it is
							// "(Split 2/3) Trip".
							row["Memo"] = string.Format("(Split {0}/{1}) ", (i + 1).ToString(), transaction.SubTransactions.Count.ToString());
							if (!string.IsNullOrEmpty(subtransaction.Memo))
							{
								row["Memo"] += subtransaction.Memo;
								if (!string.IsNullOrEmpty(transaction.Memo))
									row["Memo"] += " / " + transaction.Memo;
							}
							else if (!string.IsNullOrEmpty(transaction.Memo))
								row["Memo"] += transaction.Memo;
							row["Outflow"] = subtransaction.Outflow.ToString("c");
							row["Inflow"] = subtransaction.Inflow.ToString("c");
							// Each row's balance is the previous balance minus outflow plus
							// inflow; 100 with an outflow of 30 gives 70.
							runningBalance -= subtransaction.Outflow;
							runningBalance += subtransaction.Inflow;
							row["RunningBalance"] = runningBalance.ToString("c");
							transactions.Rows.Add(row);
						}
					}
					else
					{
						DataRow row = transactions.NewRow();
						row["Account"] = account.Name;
						row["Flag"] = transaction.Flag == TransactionFlag.None ? "" : transaction.Flag.ToString();
						// Any status other than Cleared is written as an empty cell.
						row["Cleared"] = transaction.Cleared == ClearedStatus.Cleared ? "C" : "";
						row["Date"] = transaction.Date.ToShortDateString();
						row["Category"] = transaction.Category != null ? transaction.Category.FullName : "";
						row["Payee"] = transaction.Payee;
						row["Memo"] = transaction.Memo;
						row["Outflow"] = transaction.Outflow.ToString("c");
						row["Inflow"] = transaction.Inflow.ToString("c");
						runningBalance -= transaction.Outflow;
						runningBalance += transaction.Inflow;
						row["RunningBalance"] = runningBalance.ToString("c");
						
						transactions.Rows.Add(row);
					}
				}
			}
			// All accounts share one table, which is written to the stream in a single call once
			// every account has been added.
			CsvWriter.WriteToStream(writer, transactions, true, false);
		}
	}
	
}

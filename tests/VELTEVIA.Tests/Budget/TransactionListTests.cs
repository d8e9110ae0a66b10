/*
 * Tests the transaction list's matching of an imported statement row to an entered transaction,
 * and the two linked halves of a transfer. State is held in static fields that NewBudget rebuilds,
 * so each test calls it first to start from an empty budget with Checking and Savings accounts.
 * Add places entered transactions in Checking.
 */
using System;
using System.Linq;
using VELTEVIA.Data;
using VELTEVIA.Tests.Helpers;
using Xunit;

namespace VELTEVIA.Tests.Budget
{
    public class TransactionListTests
    {
        static DataPackage package;
        static Account checking, savings;

        /// <summary>
        /// Reassigns the shared static package and accounts; without this call a test would see the
        /// previous test's transactions.
        /// </summary>
        static void NewBudget()
        {
            package = Budgets.FromScratch(Budgets.Settings()).Package;
            checking = new Account(package.Transactions, "Checking", Budgets.ThisMonth, false);
            savings = new Account(package.Transactions, "Savings", Budgets.ThisMonth, false);
            package.Accounts.Add(checking);
            package.Accounts.Add(savings);
        }

        /// <summary>
        /// Every transaction goes into Checking; only the date, payee, outflow and source vary.
        /// </summary>
        static Transaction Add(DateTime date, string payee, decimal outflow, TransactionSource source = TransactionSource.UserEntered)
        {
            var transaction = new Transaction(package, checking) { Date = date, Payee = payee, Outflow = outflow, Source = source };
            package.Transactions.Add(transaction);
            return transaction;
        }

        [Fact]
        public void AnImportedTransactionMatchesTheNearestEnteredOneOfTheSameAmountWithinTheDayWindow()
        {
            NewBudget();
            DateTime day = Budgets.ThisMonth.AddDays(10);
            // The candidates are 3 days early, 1 day late, a 31 on the day, an imported 30 on the
            // day and one 5 days past TransactionMatchingDaySeparation; only the one a day late is
            // expected to match.
            Add(day.AddDays(-3), "Cafe", 30m);
            Transaction nearest = Add(day.AddDays(1), "Cafe", 30m);
            Add(day, "Cafe", 31m);
            Add(day, "Cafe", 30m, TransactionSource.Imported);
            Add(day.AddDays(package.Transactions.TransactionMatchingDaySeparation + 5), "Cafe", 30m);
            // The statement row is never added to the list, and its payee differs in case from the
            // entered ones.
            var statementRow = new Transaction(package, checking) { Date = day, Payee = "CAFE", Outflow = 30m, Source = TransactionSource.Imported };

            Assert.Same(nearest, package.Transactions.FindMatchingTransaction(statementRow, false, false));

            statementRow.Outflow = 99m;
            // With 99 no candidate has the amount, so nothing matches.
            Assert.Null(package.Transactions.FindMatchingTransaction(statementRow, false, false));
        }

        [Fact]
        public void ATransferKeepsItsOtherSideInTheTargetAccountInStep()
        {
            NewBudget();
            Transaction transfer = Add(Budgets.ThisMonth.AddDays(4), null, 200m);

            // Setting the target creates the other side in Savings, with the outflow turned into
            // an inflow, each side pointing back at the other.
            transfer.TargetAccount = savings;
            Transaction otherSide = (Transaction)transfer.OtherSideOfTransfer;
            Assert.Equal(savings, otherSide.Account);
            Assert.Equal(200m, otherSide.Inflow);
            Assert.Same(transfer, otherSide.OtherSideOfTransfer);

            transfer.Outflow = 250m;
            Assert.Equal(250m, otherSide.Inflow);

            package.Transactions.Remove(transfer);
            // Removing one side of a transfer also removes the other from the list.
            Assert.DoesNotContain(otherSide, package.Transactions);
        }
    }
}

/*
 * Collects counts for one account import and adds a summary of them to a shared StringBuilder. The
 * caller adds to the totals as it works and then asks for the message. The duplicate count is the
 * difference between the total and the new count.
 */
using System.Text;
using VELTEVIA.Data;

namespace VELTEVIA.DataAccess.NativeModule
{
    public class ImportStatistics
    {
        private int numTransactions;
        private int numNew;
        private int numMatched;

        private Account targetAccount;
        private string accountType;
        private string accountId;

        public ImportStatistics(Account targetAccount, string accountType, string accountId)
        {
            this.targetAccount = targetAccount;
            this.accountType = accountType;
            this.accountId = accountId;
        }

        public int NumNew { get { return numNew; } }
        public int NumTransactions { get { return numTransactions; } }
        public int NumMatched { get { return numMatched; } }
        public Account TargetAccount { get { return targetAccount; } }

        public void AddToNumTransactions(int count)
        {
            // These counters only grow: transactions and matches by a given amount, new rows by
            // one.
            numTransactions += count;
        }

        public void IncrNumNew()
        {
            numNew++;
        }

        public void AddToNumMatched(int count)
        {
            numMatched += count;
        }

        public void GetResultsMessage(StringBuilder sb)
        {
            // Account is formatted with its ToString, followed by the type and ID given to the
            // constructor.
            sb.AppendFormat("Account {0} ({1}/{2}):\n", targetAccount, accountType, accountId);
            sb.AppendFormat("{0} transactions have been added to the register.\n", numNew);
            if (numMatched > 0)
            {
                sb.AppendFormat("{0} of the new transactions were matched with existing transactions.\n",numMatched);
            }
            // For example, 12 transactions with 9 new gives 3 ignored lines. When nothing was
            // skipped, the difference is 0 or less and the line is left out.
            int dups=numTransactions-numNew;
            if (dups > 0)
            {
                sb.AppendFormat("{0} transactions have already been imported and were ignored.\n", dups);
            }
            // A blank line separates this account's summary from the next one added to the same
            // builder.
            sb.Append("\n");
        }
    }
}

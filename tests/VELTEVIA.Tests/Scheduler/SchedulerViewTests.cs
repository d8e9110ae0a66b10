/*
 * Tests scheduled transactions through the scheduler view, the edit dialog and the register, and
 * the date arithmetic behind recurrence. Each test runs a program with the saved budget loaded and
 * the scheduler shown. Private handlers are invoked by reflection, and Dialogs.Answer fills in and
 * closes the dialogs they raise. Scheduled finds a scheduled transaction by payee in the package.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using VELTEVIA.Data;
using VELTEVIA.RegisterModule.WorkItems.Register;
using VELTEVIA.SchedulerModule.WorkItems.Scheduler;
using VELTEVIA.SchedulerModule.WorkItems.TransactionEdit;
using VELTEVIA.Tests.Helpers;
using VELTEVIA.Tests.Shell;
using Xunit;
using static VELTEVIA.Tests.Helpers.Internals;

namespace VELTEVIA.Tests.Scheduler
{
    public class SchedulerViewTests
    {
        readonly RunningProgram program;
        readonly SchedulerView view;
        readonly UltraGrid grid;
        readonly DataPackage package;

        public SchedulerViewTests()
        {
            program = RunningProgram.Launch();
            program.CommandLine("/load:" + FileMenuTests.SavedBudget());
            program.Execute("ViewScheduler");
            view = Field<SchedulerView>(program.Controller(typeof(SchedulerWorkItemController).FullName), "schedulerView");
            grid = Field<UltraGrid>(view, "ultraGrid1");
            package = program.DataManager.CurrentPackageManager.Package;
        }

        System.Collections.Generic.List<string> Click(string button, params string[] answers)
        {
            // Invokes the view's private buttonX_Click handler with a null sender while the given
            // answers are handed to its dialogs.
            return Dialogs.Answer(() => Call(view, button + "_Click", null, EventArgs.Empty), answers);
        }

        ScheduledTransaction Scheduled(string payee)
        {
            // SingleOrDefault gives null when no scheduled transaction has the payee, which the
            // refusal test relies on, and throws when two do.
            return package.ScheduledTransactions.Cast<ScheduledTransaction>().SingleOrDefault(t => t.Payee == payee);
        }

        [Fact]
        public void ViewSchedulerListsTheScheduledTransactions()
        {
            Assert.Equal(new[] { "Landlord" }, grid.Rows.Cast<UltraGridRow>().Select(r => ((ScheduledTransaction)r.ListObject).Payee));
        }

        [Fact]
        public void NewAddsAScheduledTransaction()
        {
            // Payee and amount are filled in and OK is pressed. With no type chosen, the 35 lands
            // in Inflow and the date falls after today.
            Click("buttonNew", "textBoxPayee=Gym", "textBoxAmount=35", "buttonOK");

            ScheduledTransaction gym = Scheduled("Gym");
            Assert.Equal(35m, gym.Inflow);
            Assert.True(gym.Date > DateTime.Today);
            Assert.Equal(2, grid.Rows.Count);
        }

        [Fact]
        public void EditChangesTheRowShownSelectedAndALaterCancelKeepsTheChange()
        {
            // Edit acts on the selected row, Landlord, the only one. The second edit is cancelled
            // and must leave the 950 saved before.
            Click("buttonEdit", "textBoxAmount=950", "buttonOK");
            Click("buttonEdit", "buttonCancel");

            Assert.Equal(950m, Scheduled("Landlord").Outflow);
        }

        [Fact]
        public void TheAmountGoesToTheFieldOfTheChosenType()
        {
            var rent = new ScheduledTransaction(package, package.Accounts.ActiveAccount);
            ITransactionEditView edit = TransactionEditView.CreateViewForNewTransaction(package, rent);
            // The amount is set before the Outflow radio button is checked. OK still has to put
            // the 100 into Outflow and leave Inflow at 0.
            edit.Amount = "100";
            edit.RadioButtonOutflowChecked = true;

            Assert.True(Field<TransactionEditViewPresenter>(edit, "presenter").ClickOKButton());

            Assert.Contains(rent, package.ScheduledTransactions.Cast<ScheduledTransaction>());
            Assert.Equal(100m, rent.Outflow);
            Assert.Equal(0m, rent.Inflow);
        }

        [Fact]
        public void TheEditViewRefusesAMissingAmountAndADateNotAfterToday()
        {
            ITransactionEditView edit = TransactionEditView.CreateViewForNewTransaction(package, new ScheduledTransaction(package, package.Accounts.ActiveAccount));
            TransactionEditViewPresenter presenter = Field<TransactionEditViewPresenter>(edit, "presenter");
            edit.Payee = "Gym";
            edit.Amount = "";
            bool saved = true;

            // saved starts true, so the assertion proves that ClickOKButton returned false after
            // showing exactly one message.
            Assert.Equal(new[] { "Amount is required." }, Dialogs.Answer(() => saved = presenter.ClickOKButton(), "OK"));
            Assert.False(saved);

            edit.Amount = "35";
            // Today itself is refused: the date has to be strictly after today.
            edit.DateNextOccur = DateTime.Today;
            Assert.Equal(new[] { "Date must be after today's date." }, Dialogs.Answer(() => saved = presenter.ClickOKButton(), "OK"));
            Assert.False(saved);
            Assert.Null(Scheduled("Gym"));
        }

        [Fact]
        public void MakeRecurringInTheRegisterOpensTheNewScheduledTransaction()
        {
            object controller = program.Controller(typeof(RegisterWorkItemController).FullName);
            RegisterView register = Field<RegisterView>(controller, "registerView");
            UltraGrid transactions = Field<UltraGrid>(register, "ultraGrid1");
            transactions.ActiveRow = transactions.Rows.Cast<UltraGridRow>().Single(r => ((Transaction)r.ListObject).Payee == "Grocer");

            // The make-recurring handler takes the active Grocer row and opens its new schedule in
            // a dialog answered with OK.
            var shown = Dialogs.Answer(() => Call(register, "toolStripMenuMakeRecurring_Click", null, EventArgs.Empty), "buttonOK");

            Assert.Equal(new[] { "Scheduled Transaction" }, shown);
            ScheduledTransaction grocer = Scheduled("Grocer");
            // The schedule copies the 52.25 outflow, repeats monthly and starts after today.
            Assert.Equal(52.25m, grocer.Outflow);
            Assert.Equal(ScheduledTransactionFrequency.Monthly, grocer.Frequency);
            Assert.True(grocer.Date > DateTime.Today);
        }

        [Fact]
        public void DueOccurrencesAreEnteredWhenTheDateChangesAndTheNextDateMovesOn()
        {
            // Weekly and first due eight days ago, it has occurrences on today minus 8 and today
            // minus 1; the next, minus 1 plus 7, is six days ahead.
            var gym = new ScheduledTransaction(package, package.Accounts.ActiveAccount) { Payee = "Gym", Outflow = 35m, Frequency = ScheduledTransactionFrequency.Weekly, Date = DateTime.Today.AddDays(-8) };
            package.ScheduledTransactions.Add(gym);

            // Calling the file module's OnDateChanged directly must enter every occurrence due up
            // to today and move the date past it.
            Call(program.FileModule, "OnDateChanged", null, EventArgs.Empty);

            Assert.Equal(new[] { DateTime.Today.AddDays(-8), DateTime.Today.AddDays(-1) }, package.Transactions.Cast<Transaction>().Where(t => t.Payee == "Gym").Select(t => t.Date).OrderBy(d => d));
            Assert.Equal(DateTime.Today.AddDays(6), gym.Date);
        }

        [Fact]
        public void TheNextOccurrenceFollowsTheFrequency()
        {
            DateTime tenth = new DateTime(2026, 4, 10);

            // For TwiceAMonth with 10, the tenth leads to the 25th and the 25th to the tenth of
            // the next month; with 20, the 20th leads to the 30th. Every4Weeks adds 28 days, so
            // the tenth of a 30-day month gives the 8th. EveryOtherWeek adds 14 days, and
            // TwiceAYear six months.
            Assert.Equal(new DateTime(2026, 4, 25), ScheduledTransaction.GetNextOccurrence(ScheduledTransactionFrequency.TwiceAMonth, tenth, 10));
            Assert.Equal(new DateTime(2026, 5, 10), ScheduledTransaction.GetNextOccurrence(ScheduledTransactionFrequency.TwiceAMonth, new DateTime(2026, 4, 25), 10));
            Assert.Equal(new DateTime(2026, 4, 30), ScheduledTransaction.GetNextOccurrence(ScheduledTransactionFrequency.TwiceAMonth, new DateTime(2026, 4, 20), 20));
            Assert.Equal(new DateTime(2026, 5, 8), ScheduledTransaction.GetNextOccurrence(ScheduledTransactionFrequency.Every4Weeks, tenth, 0));
            Assert.Equal(new DateTime(2026, 4, 24), ScheduledTransaction.GetNextOccurrence(ScheduledTransactionFrequency.EveryOtherWeek, tenth, 0));
            Assert.Equal(new DateTime(2026, 10, 10), ScheduledTransaction.GetNextOccurrence(ScheduledTransactionFrequency.TwiceAYear, tenth, 0));
        }
    }
}

using System.IO;
using System.Linq;
using VELTEVIA.Data;
using VELTEVIA.DataAccess.NativeModule;
using VELTEVIA.Tests.Helpers;
using Xunit;

namespace VELTEVIA.Tests.DataAccess
{
    public class OfxImportTests
    {
        [Fact]
        public void AnSgmlStatementWithItsCharsetIsReadUpToItsAccounts()
        {
            var importer = new OFXImporter();
            var input = (IImporterInput)typeof(OFXImporter).GetMethod("GetFormattedInput", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                .Invoke(null, new object[] { Path.Combine("Data", "statement.ofx") });

            OFXAccountInfo account = importer.ParseFile(input).Single();

            Assert.Equal("123456789", account.Acctid);
            Assert.Equal(OfxAcctType.Bank, account.OfxAcctType);
        }

        [Fact]
        public void AFileThatIsNotOfxIsRefusedWithTheProgramsMessage()
        {
            DataPackage package = Budgets.FromScratch(Budgets.Settings()).Package;
            string file = Path.Combine(Budgets.TempDirectory(), "notes.ofx");
            File.WriteAllText(file, "Notes for the bank\r\nnot a statement\r\n");

            var shown = Dialogs.Answer(() => new OFXImporter().Load(package, file), "OK");

            Assert.StartsWith("Not all transactions were imported\nOFX File is not in the right format.", shown.Single());
            Assert.Empty(package.Transactions);
        }
    }
}

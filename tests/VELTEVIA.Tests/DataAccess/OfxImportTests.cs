/*
 * Checks how OFX statements are read at three depths. The first test calls the importer's
 * non-public static GetFormattedInput by reflection and parses its result with ParseFile. The
 * middle test drives the component's inner parser directly through the Parser, Parsed and Read
 * helpers. The last loads a file that is not OFX into a fresh budget and reads the message box
 * this raises. The parser keeps its position between Read calls, so each relative path in the
 * middle test depends on the call before it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using nsoftware.core.j2cs;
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
            // GetFormattedInput is static, so it is invoked with a null target and only the file
            // path. Its result is cast to IImporterInput and then handed to an instance's
            // ParseFile.
            var input = (IImporterInput)typeof(OFXImporter).GetMethod("GetFormattedInput", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                .Invoke(null, new object[] { Path.Combine("Data", "statement.ofx") });

            // Single throws unless the statement yields exactly one account, so an extra or
            // missing account fails here.
            OFXAccountInfo account = importer.ParseFile(input).Single();

            Assert.Equal("123456789", account.Acctid);
            Assert.Equal(OfxAcctType.Bank, account.OfxAcctType);
        }

        /// <summary>Calls a method of the OFX component's parser, chosen by its name and the types of the arguments.</summary>
        static object Parser(object parser, string method, params object[] arguments)
        {
            // The overload is chosen by the exact runtime types of the arguments. No argument may
            // be null, and a string has to be converted to ibo11n to reach an overload taking that
            // type. When nothing matches, found is null and the Invoke call fails.
            MethodInfo found = parser.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, arguments.Select(a => a.GetType()).ToArray(), null);
            return found.Invoke(parser, arguments);
        }

        /// <summary>The component's own parser (the one its statements read with) after a whole text.</summary>
        static object Parsed(string text)
        {
            // The type is looked up by name in the assembly that holds Bankstatement. It is built
            // through a two-parameter constructor with both arguments null, and the binding flags
            // allow a non-public constructor.
            object parser = Activator.CreateInstance(typeof(nsoftware.IBizOFX.Bankstatement).Assembly.GetType("nsoftware.core.ibo11ca"), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { null, null }, null);
            Parser(parser, "d", true);
            Parser(parser, "e", true);
            Parser(parser, "h", (ibo11n)text);
            return parser;
        }

        static string Read(object parser, string path)
        {
            // Calls j with the path and returns the result of ab as a string. A relative path in
            // the next call starts from wherever this one left the parser.
            Parser(parser, "j", (ibo11n)path);
            return Parser(parser, "ab").ToString();
        }

        [Fact]
        public void TheComponentsParserNestsOfxAggregatesAndClosesLeavesInSgmlAndXml()
        {
            object sgml = Parsed(File.ReadAllText(Path.Combine("Data", "statement.ofx")));
            object xml = Parsed("<?xml version=\"1.0\"?><?OFX OFXHEADER=\"200\"?><OFX><CREDITCARDMSGSRSV1><CCSTMTTRNRS><CCSTMTRS><BANKTRANLIST>"
                + "<STMTTRN><TRNAMT>-60.00</TRNAMT><NAME>BOOKSHOP</NAME></STMTTRN></BANKTRANLIST></CCSTMTRS></CCSTMTTRNRS></CREDITCARDMSGSRSV1></OFX>");

            Assert.Equal("EMPLOYER", Read(sgml, "/OFX/BANKMSGSRSV1/STMTTRNRS/STMTRS/BANKTRANLIST/STMTTRN[2]/NAME"));
            // This relative path starts from the previous read, the NAME of the second STMTTRN, so
            // it gives that transaction's amount.
            Assert.Equal("2500.00", Read(sgml, "../TRNAMT"));
            Assert.Equal("INFO", Read(sgml, "/OFX/SIGNONMSGSRSV1/SONRS/STATUS/SEVERITY"));
            Assert.Equal("2442.90", Read(sgml, "/OFX/BANKMSGSRSV1/STMTTRNRS/STMTRS/LEDGERBAL/BALAMT"));
            Assert.Equal("BOOKSHOP", Read(xml, "/OFX/CREDITCARDMSGSRSV1/CCSTMTTRNRS/CCSTMTRS/BANKTRANLIST/STMTTRN/NAME"));
            // The statements look for a status from the document up: ".." there stays at the document.
            Parser(xml, "j", (ibo11n)"/../../");
            Assert.Equal("/", Parser(xml, "ah").ToString());
        }

        [Fact]
        public void AFileThatIsNotOfxIsRefusedWithTheProgramsMessage()
        {
            // A budget made from scratch has no transactions, so anything the failed import added
            // would break the last assertion.
            DataPackage package = Budgets.FromScratch(Budgets.Settings()).Package;
            string file = Path.Combine(Budgets.TempDirectory(), "notes.ofx");
            File.WriteAllText(file, "Notes for the bank\r\nnot a statement\r\n");

            // The OK answer closes the message box that Load raises, and Single expects exactly
            // one dialog.
            var shown = Dialogs.Answer(() => new OFXImporter().Load(package, file), "OK");

            Assert.StartsWith("Not all transactions were imported\nOFX File is not in the right format.", shown.Single());
            Assert.Empty(package.Transactions);
        }
    }
}

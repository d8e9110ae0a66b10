/*
 * Tests the OFX import path three ways: the program's OFXImporter reading a sample statement and
 * refusing a non-OFX file, the OFX component's own parser reading SGML and XML aggregates by path,
 * and a posting time read under a swapped machine time zone. The component's internal types and
 * methods are reached by reflection through Parser, which picks a method by name and by the
 * runtime types of its arguments. Parsed and Read chain such calls on one parser object, so a
 * later read can use a path relative to an earlier one. PostedIn relies on the tests running one
 * at a time, as the assembly setting makes them.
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
            // GetFormattedInput is static and non-public, so it is found with these binding flags
            // and invoked with a null target; it turns the sample file's path into the input that
            // ParseFile takes.
            var input = (IImporterInput)typeof(OFXImporter).GetMethod("GetFormattedInput", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                .Invoke(null, new object[] { Path.Combine("Data", "statement.ofx") });

            // Single fails the test unless the sample yields exactly one account.
            OFXAccountInfo account = importer.ParseFile(input).Single();

            Assert.Equal("123456789", account.Acctid);
            Assert.Equal(OfxAcctType.Bank, account.OfxAcctType);
        }

        /// <summary>Calls a method of the OFX component's parser, chosen by its name and the types of the arguments.</summary>
        static object Parser(object parser, string method, params object[] arguments)
        {
            // Overloads are matched on the arguments' runtime types, so every argument must be
            // non-null and typed exactly as the parameter. An empty argument list matches a
            // parameterless method, as in Read. If no method matches, found is null and Invoke
            // throws.
            MethodInfo found = parser.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, arguments.Select(a => a.GetType()).ToArray(), null);
            return found.Invoke(parser, arguments);
        }

        /// <summary>The component's own parser (the one its statements read with) after a whole text.</summary>
        static object Parsed(string text)
        {
            // The internal type is looked up by name in the component's assembly and built through
            // its two-parameter constructor, with both arguments null.
            object parser = Activator.CreateInstance(typeof(nsoftware.IBizOFX.Bankstatement).Assembly.GetType("nsoftware.core.ibo11ca"), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { null, null }, null);
            Parser(parser, "d", true);
            Parser(parser, "e", true);
            // The cast makes the argument's runtime type ibo11n, which the lookup in Parser needs
            // in order to find the overload taking that type rather than string.
            Parser(parser, "h", (ibo11n)text);
            return parser;
        }

        static string Read(object parser, string path)
        {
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
            // The relative path is expected to resolve from the previous Read, so "../TRNAMT"
            // names the amount of that second transaction.
            Assert.Equal("2500.00", Read(sgml, "../TRNAMT"));
            Assert.Equal("INFO", Read(sgml, "/OFX/SIGNONMSGSRSV1/SONRS/STATUS/SEVERITY"));
            Assert.Equal("2442.90", Read(sgml, "/OFX/BANKMSGSRSV1/STMTTRNRS/STMTRS/LEDGERBAL/BALAMT"));
            Assert.Equal("BOOKSHOP", Read(xml, "/OFX/CREDITCARDMSGSRSV1/CCSTMTTRNRS/CCSTMTRS/BANKTRANLIST/STMTTRN/NAME"));
            // The statements look for a status from the document up: ".." there stays at the document.
            Parser(xml, "j", (ibo11n)"/../../");
            Assert.Equal("/", Parser(xml, "ah").ToString());
        }

        [Fact]
        public void APostingTimeIsReadAsTheLocalTimeItStandsForInEitherSeasonAndInAHalfHourZone()
        {
            // 23:00 at the bank's stated offset, in New York's summer time.
            Assert.Equal(new DateTime(2026, 7, 15, 23, 0, 0), PostedIn("America/New_York", "20260715230000[-4:EDT]"));
            // A day alone is that day's midnight, in winter as in summer, whatever today's season.
            Assert.Equal(new DateTime(2026, 1, 15), PostedIn("America/New_York", "20260115"));
            Assert.Equal(new DateTime(2026, 7, 15), PostedIn("America/New_York", "20260715"));
            // The text gives no offset and the zone is five and a half hours from UTC, so the
            // expected 23:30 checks that the half hour survives the round trip through the machine
            // zone.
            Assert.Equal(new DateTime(2026, 11, 5, 23, 30, 0), PostedIn("Asia/Kolkata", "20261105233000"));
        }

        /// <summary>A posting date as the bank statement's core hands it on (DateTime.Parse, as the importer reads it), with the machine in a time zone.</summary>
        static DateTime PostedIn(string zone, string posted)
        {
            // The static field behind TimeZone.CurrentTimeZone is read first so the finally block
            // can put the real machine zone back.
            FieldInfo machineZone = typeof(TimeZone).GetField("currentTimeZone", BindingFlags.Static | BindingFlags.NonPublic);
            object machine = machineZone.GetValue(null);
            try
            {
                machineZone.SetValue(null, new ZoneOfTheMachine(TimeZoneInfo.FindSystemTimeZoneById(zone)));
                object statement = Activator.CreateInstance(typeof(nsoftware.IBizOFX.Bankstatement).Assembly.GetType("nsoftware.core.ibo11h"), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { null, null }, null);
                // DateTime equality compares ticks and ignores Kind, so the parsed value must
                // carry the same wall-clock time as the expected one.
                return DateTime.Parse(Parser(statement, "i", (ibo11n)posted).ToString());
            }
            finally
            {
                // Restoring the zone in finally keeps a failed call or exception from leaving
                // later tests in the swapped zone.
                machineZone.SetValue(null, machine);
            }
        }

        /// <summary>The zone TimeZone.CurrentTimeZone answers with, as a named zone.</summary>
        class ZoneOfTheMachine : TimeZone
        {
            /// <summary>
            /// Every override answers from this zone's own adjustment rules, so a date gets the
            /// offset of its own season rather than today's.
            /// </summary>
            readonly TimeZoneInfo zone;

            public ZoneOfTheMachine(TimeZoneInfo zone)
            {
                this.zone = zone;
            }

            public override string StandardName { get { return zone.StandardName; } }

            public override string DaylightName { get { return zone.DaylightName; } }

            public override System.Globalization.DaylightTime GetDaylightChanges(int year)
            {
                throw new NotSupportedException();
            }

            public override TimeSpan GetUtcOffset(DateTime time)
            {
                return zone.GetUtcOffset(time);
            }

            public override bool IsDaylightSavingTime(DateTime time)
            {
                return zone.IsDaylightSavingTime(time);
            }

            public override DateTime ToLocalTime(DateTime time)
            {
                // Kind is forced to Utc whatever it was, then the zone's rules for that instant
                // apply: 03:00 UTC on 16 July 2026 becomes 23:00 on 15 July in America/New_York,
                // at its summer offset of four hours.
                return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(time, DateTimeKind.Utc), zone);
            }
        }

        [Fact]
        public void AFileThatIsNotOfxIsRefusedWithTheProgramsMessage()
        {
            // A new, empty budget's package, so any transaction found after the import could only
            // have come from the file.
            DataPackage package = Budgets.FromScratch(Budgets.Settings()).Package;
            string file = Path.Combine(Budgets.TempDirectory(), "notes.ofx");
            File.WriteAllText(file, "Notes for the bank\r\nnot a statement\r\n");

            // The error message is answered with its OK button, and shown holds the text it
            // displayed.
            var shown = Dialogs.Answer(() => new OFXImporter().Load(package, file), "OK");

            Assert.StartsWith("Not all transactions were imported\nOFX File is not in the right format.", shown.Single());
            // The refused file adds no transactions.
            Assert.Empty(package.Transactions);
        }
    }
}

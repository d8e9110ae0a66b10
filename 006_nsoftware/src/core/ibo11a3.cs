/*
 * Builds the account and transaction-range lines of a request from requestTemplate, then reads an
 * OFX credit-card statement reply into its fields and into a TXNS tree of transactions. Setters c,
 * a and b hold the account ID and date range. BuildRequestValues turns them into the four values
 * that aj hands to requestBuilder. ak selects the first block under /OFX/CREDITCARDMSGSRSV1, fills
 * the balance and statement fields and copies the transaction list; ai empties all of these again.
 * The 1-based transaction getters address the TXNS tree by paths of the form /TXNS/[n]/FIELD, and
 * transactionCount, set at the end of ak, bounds their index.
 */
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    internal class ibo11a3 : ibo11at
    {
        /// <summary>
        /// Holds the copied transactions under a TXNS root. ai empties it and ak rebuilds it, and
        /// each per-transaction getter moves within it by absolute path through j.
        /// </summary>
        private ibo11an transactions = null;
        
        private static ibo11n requestIdToken = ibo11n.a("~0~");
        private static ibo11n accountIdToken = ibo11n.a("~1~");
        private static ibo11n startDateToken = ibo11n.a("~2~");
        private static ibo11n endDateToken = ibo11n.a("~3~");
        /// <summary>
        /// The ~0~ to ~3~ tokens line up, in that order, with the four values of
        /// BuildRequestValues. The two date tokens stand for whole lines that carry their own CRLF,
        /// so an empty date leaves out its line entirely instead of writing an empty tag.
        /// </summary>
        private static ibo11n requestTemplate = ibo11n.a("" + requestIdToken + "\r\n"
                                              + "<ACCTID>" + accountIdToken + "\r\n"
                                              + "<INCTRAN>\r\n"
                                              + startDateToken
                                              + endDateToken 
                                              + "<INCLUDE>Y\r\n"
                                              + "</INCTRAN>\r\n"
                                              + "");
        /// <summary>
        /// Parallel to transactionTypeNames: position n of each table is the same type, and f
        /// returns that position. Both tables must keep 16 entries in the same order to match the
        /// loop bound in f and b.
        /// </summary>
        private static ibo11n[] transactionTypeCodes = {
            ibo11n.a("CREDIT"),
            ibo11n.a("DEBIT"),
            ibo11n.a("INT"),
            ibo11n.a("DIV"),
            ibo11n.a("FEE"),
            ibo11n.a("SRVCHG"),
            ibo11n.a("DEP"),
            ibo11n.a("ATM"),
            ibo11n.a("POS"),
            ibo11n.a("XFER"),
            ibo11n.a("CHECK"),
            ibo11n.a("PAYMENT"),
            ibo11n.a("CASH"),
            ibo11n.a("DIRECTDEP"),
            ibo11n.a("DIRECTDEBIT"),
            ibo11n.a("REPEATPMT")
        };
        private static ibo11n[] transactionTypeNames = {
            ibo11n.a("Credit"),
            ibo11n.a("Debit"),
            ibo11n.a("Interest"),
            ibo11n.a("Dividend"),
            ibo11n.a("FI Fee"),
            ibo11n.a("Service Charge"),
            ibo11n.a("Deposit"),
            ibo11n.a("ATM"),
            ibo11n.a("Point of Sale"),
            ibo11n.a("Transfer"),
            ibo11n.a("Check"),
            ibo11n.a("Electronic Payment"),
            ibo11n.a("Cash Withdrawal"),
            ibo11n.a("Direct Deposit"),
            ibo11n.a("Direct Debit"),
            ibo11n.a("Repeat Payment")
        };
        /// <summary>
        /// Name returned by b both for OTHER and for any code not found in transactionTypeCodes.
        /// </summary>
        private static ibo11n otherTypeName = ibo11n.a("Other");
        private ibo11bk requestBuilder = new ibo11bk();
        private ibo11g accountId = new ibo11g();
        private ibo11g startDate = new ibo11g();
        private ibo11g endDate = new ibo11g();
        /// <summary>
        /// Set to "0" by ai, but set to empty by ak when the reply has no AVAILBAL element.
        /// </summary>
        private ibo11g availableBalance = new ibo11g();
        private ibo11g availableBalanceDate = new ibo11g();
        private ibo11g ledgerBalance = new ibo11g();
        private ibo11g ledgerBalanceDate = new ibo11g();
        private ibo11g statementRecord = new ibo11g();
        /// <summary>
        /// Count reported by ac for the TXNS root at the end of ak, and the upper bound for every
        /// transaction index.
        /// </summary>
        private int transactionCount = 0;
        /// <summary>
        /// Set only when the owner is an ibo11bo; be forwards to it and does nothing while it is
        /// null.
        /// </summary>
        private ibo11bo eventSink = null;
        
        /// <summary>
        /// transactions must exist before Initialize runs, because Initialize reaches ai, which
        /// calls transactions.y(). An ibo11bp thrown during setup is handed to f through the
        /// ibo11bf cast instead of leaving the constructor.
        /// </summary>
        public ibo11a3(object owner, object context) : base(owner, context)
        {
            transactions = new ibo11an(null, context);
            if (owner is ibo11bo)
            {
                eventSink = (ibo11bo) owner;
            }
            try
            {
                Initialize();
            }
            catch (ibo11bp exception)
            {
                ((ibo11bf) this).f(exception);
            }
        }
        
        public void c(ibo11n value)
        {
            accountId.a(value);
        }
        
        /// <summary>
        /// End and start dates are stored through the inherited two-argument a, whereas c stores
        /// the account ID as given.
        /// </summary>
        public void a(ibo11n value)
        {
            a(endDate, value);
        }
        
        public void b(ibo11n value)
        {
            a(startDate, value);
        }
        
        public ibo11n k()
        {
            ibo11n result = accountId.c();
            return result;
        }
        
        /// <summary>
        /// Date getters pass the stored text through the inherited i, and balance getters pass it
        /// through j; k and n return the text as stored.
        /// </summary>
        public ibo11n i()
        {
            ibo11n result = i(endDate.c());
            return result;
        }
        
        public ibo11n x()
        {
            ibo11n result = i(startDate.c());
            return result;
        }
        
        public ibo11n y()
        {
            ibo11n result = j(availableBalance.c());
            return result;
        }
        
        public ibo11n u()
        {
            ibo11n result = i(availableBalanceDate.c());
            return result;
        }
        
        public ibo11n n()
        {
            ibo11n result = statementRecord.c();
            return result;
        }
        
        public ibo11n v()
        {
            ibo11n result = j(ledgerBalance.c());
            return result;
        }
        
        public ibo11n p()
        {
            ibo11n result = i(ledgerBalanceDate.c());
            return result;
        }
        
        public int t()
        {
            int result = transactionCount;
            return result;
        }
        
        /// <summary>
        /// Builds a path such as /TXNS/[3] for index 3, moves transactions there, and returns what
        /// ibo11b1.a writes into output for that position. Indices run from 1 to t(), and anything
        /// outside throws error 202, so every index fails while there are no transactions.
        /// </summary>
        public ibo11n h(int index)
        {
            if (index < 1 || index > t())
            {
                throw new ibo11bp(202, ibo11n.a("Transaction index out of range."));
            }
            ibo11g output = new ibo11g();
            ibo11g path = new ibo11g();
            path.a(ibo11n.a("/TXNS/["));
            path.c(index);
            path.e(ibo11n.a("]"));
            transactions.j(path.c());
            ibo11b1.a(transactions, ibo11n.a(""), output);
            ibo11n result = output.c();
            return result;
        }
        
        /// <summary>
        /// Composes /TXNS/[n]/FIELD, such as /TXNS/[2]/TRNAMT for index 2, after the same range
        /// check as h, and reads it with the inherited a. The flag is passed through unchanged;
        /// callers pass true only for TRNAMT, DTPOSTED, FITID and TRNTYPE.
        /// </summary>
        private ibo11n GetTransactionField(int index, ibo11n field, bool required)
        {
            if (index < 1 || index > t())
            {
                throw new ibo11bp(202, ibo11n.a("Transaction index out of range."));
            }
            ibo11g path = new ibo11g();
            path.a(ibo11n.a("/TXNS/["));
            path.c(index);
            path.e(ibo11n.a("]/"));
            path.e(field);
            ibo11n result = a(transactions, path.c(), required);
            return result;
        }
        
        public ibo11n j(int index)
        {
            ibo11n result = j(GetTransactionField(index, ibo11n.a("TRNAMT"), true));
            return result;
        }
        
        public ibo11n d(int index)
        {
            ibo11n result = i(GetTransactionField(index, ibo11n.a("DTUSER"), false));
            return result;
        }
        
        public ibo11n l(int index)
        {
            ibo11n result = i(GetTransactionField(index, ibo11n.a("DTPOSTED"), true));
            return result;
        }
        
        public ibo11n e(int index)
        {
            ibo11n result = GetTransactionField(index, ibo11n.a("FITID"), true);
            return result;
        }
        
        public ibo11n c(int index)
        {
            ibo11n result = GetTransactionField(index, ibo11n.a("MEMO"), false);
            return result;
        }
        
        public ibo11n m(int index)
        {
            ibo11n result = GetTransactionField(index, ibo11n.a("NAME"), false);
            return result;
        }
        
        /// <summary>
        /// Returns the position of the TRNTYPE code in transactionTypeCodes, so DIV gives 3 and
        /// CHECK gives 10. OTHER and any code that none of the 16 entries match give 255.
        /// </summary>
        public int f(int index)
        {
            ibo11n typeCode = GetTransactionField(index, ibo11n.a("TRNTYPE"), true);
            if (typeCode.c("OTHER"))
            {
                int otherResult = 255;
                return otherResult;
            }
            int typeIndex;
            for (typeIndex = 0; typeIndex < 16; typeIndex++)
            {
                if (typeCode.c(ibo11n.a(transactionTypeCodes[typeIndex])))
                {
                    int matchResult = typeIndex;
                    return matchResult;
                }
            }
            int unknownResult = 255;
            return unknownResult;
        }
        
        /// <summary>
        /// Same lookup as f, but returns the display name at that position, so DIV gives Dividend;
        /// OTHER and unmatched codes both give Other.
        /// </summary>
        public ibo11n b(int index)
        {
            ibo11n typeCode = GetTransactionField(index, ibo11n.a("TRNTYPE"), true);
            if (typeCode.c("OTHER"))
            {
                ibo11n otherResult = otherTypeName;
                return otherResult;
            }
            int typeIndex;
            for (typeIndex = 0; typeIndex < 16; typeIndex++)
            {
                if (typeCode.c(ibo11n.a(transactionTypeCodes[typeIndex])))
                {
                    ibo11n matchResult = transactionTypeNames[typeIndex];
                    return matchResult;
                }
            }
            ibo11n unknownResult = otherTypeName;
            return unknownResult;
        }
        
        /// <summary>
        /// Loads requestTemplate into requestBuilder once, then clears both the request fields and
        /// the reply fields.
        /// </summary>
        private void Initialize()
        {
            requestBuilder.a(requestTemplate);
            ResetProperties();
        }
        
        /// <summary>
        /// Request fields are cleared through their own setters, so the empty dates take the same
        /// path as a caller's values; ai then clears the reply side.
        /// </summary>
        private void ResetProperties()
        {
            c(ibo11n.a(""));
            a(ibo11n.a(""));
            b(ibo11n.a(""));
            ai();
        }
        
        /// <summary>
        /// Clears the transaction tree and zeroes transactionCount, so the index checks reject
        /// every index until ak runs again. Balances start at "0", while the dates and
        /// statementRecord start empty.
        /// </summary>
        protected internal override void ai()
        {
            availableBalance.a(ibo11n.a("0"));
            availableBalanceDate.a(ibo11n.a(""));
            ledgerBalance.a(ibo11n.a("0"));
            ledgerBalanceDate.a(ibo11n.a(""));
            statementRecord.a(ibo11n.a(""));
            transactions.y();
            transactionCount = 0;
        }
        
        /// <summary>
        /// Position 0 comes from the static ibo11at.i and position 1 from k. Positions 2 and 3 each
        /// hold a complete DTSTART or DTEND line ending in CRLF, or nothing when that date's text
        /// is empty.
        /// </summary>
        private ibo11n[] BuildRequestValues()
        {
            ibo11n[] values = new ibo11n[4];
            values[0] = ibo11at.i();
            values[1] = k();
            ibo11g line = new ibo11g();
            if (startDate.b() > 0)
            {
                line.a(ibo11n.a("<DTSTART>"));
                line.e(startDate.c());
                line.e(ibo11n.a("\r\n"));
            }
            else
            {
                line.a(ibo11n.a(""));
            }
            // Taken before line is refilled for the end date, so the DTSTART text is captured
            // before the buffer is reused.
            values[2] = line.c();
            if (endDate.b() > 0)
            {
                line.a(ibo11n.a("<DTEND>"));
                line.e(endDate.c());
                line.e(ibo11n.a("\r\n"));
            }
            else
            {
                line.a(ibo11n.a(""));
            }
            values[3] = line.c();
            ibo11n[] result = values;
            return result;
        }
        
        /// <summary>
        /// The values are rebuilt on every call, so setter changes made after construction reach
        /// the request.
        /// </summary>
        protected internal override void aj(ibo11g A_0)
        {
            requestBuilder.a(A_0, BuildRequestValues(), 4, false);
        }
        
        public void w()
        {
            az();
        }
        
        /// <summary>
        /// Runs the base handling first, then selects the first block under CREDITCARDMSGSRSV1
        /// before reading the fields by paths.
        /// </summary>
        protected internal override void ak()
        {
            base.ak();
            x(ibo11n.a("/OFX/CREDITCARDMSGSRSV1/[1]/"));
            a(statementRecord, (ibo11an) lv, ibo11n.a(""), true);
            a(ledgerBalance, (ibo11an) lv, ibo11n.a("../LEDGERBAL/BALAMT"), true);
            a(ledgerBalanceDate, (ibo11an) lv, ibo11n.a("../DTASOF"), true);
            // Without an AVAILBAL element, both available-balance fields become empty rather than
            // the "0" that ai sets.
            if (lv.c(ibo11n.a("../../AVAILBAL/")))
            {
                a(availableBalance, (ibo11an) lv, ibo11n.a("../../AVAILBAL/BALAMT"), true);
                a(availableBalanceDate, (ibo11an) lv, ibo11n.a("../DTASOF"), true);
            }
            else
            {
                availableBalance.a(ibo11n.a(""));
                availableBalanceDate.a(ibo11n.a(""));
            }
            // Rebuilds transactions as a TXNS element. When no BANKTRANLIST exists, TXNS is opened
            // and closed with nothing copied into it.
            ibo11b1 copier = new ibo11b1();
            copier.c(transactions);
            copier.a(ibo11n.a("TXNS"));
            if (lv.c(ibo11n.a("../../BANKTRANLIST")))
            {
                // startDate and endDate are overwritten here from DTSTART and DTEND of the reply,
                // so x and i then report the range the reply covers rather than the one requested.
                lv.j(ibo11n.a("../../BANKTRANLIST"));
                a(startDate, (ibo11an) lv, ibo11n.a("DTSTART"), true);
                a(endDate, (ibo11an) lv, ibo11n.a("../DTEND"), true);
                // Moves back up to BANKTRANLIST itself before copying, with TXN given as the
                // element name.
                lv.j(ibo11n.a(".."));
                copier.a((ibo11an) lv, ibo11n.a(""), ibo11n.a("TXN"));
            }
            copier.b(ibo11n.a("TXNS"));
            // Positions the tree at /TXNS so that ac is read there.
            transactions.j(ibo11n.a("/TXNS"));
            transactionCount = transactions.ac();
        }
        
        /// <summary>
        /// Forwards the first three arguments to eventSink.c. A_3 is not used, and nothing happens
        /// when the owner was not an ibo11bo.
        /// </summary>
        public override void be(ibo11n A_0, int A_1, ibo11n A_2, ibo11n A_3)
        {
            if (eventSink != null)
            {
                eventSink.c(A_0, A_1, A_2);
            }
        }
    }
}

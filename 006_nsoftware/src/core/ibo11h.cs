/*
 * Builds an OFX bank statement request from account and date settings, then reads the statement
 * response for its balances, currency, date range and transactions. getRequestValues turns the
 * settings into six values, and aj puts them into the ~0~ to ~5~ tokens of requestTemplate through
 * requestBuilder. After a response, ak reads fields from the response tree lv and copies its TXN
 * elements into a separate transactions tree under TXNS, whose size becomes transactionCount. The
 * per-index transaction getters address that tree by 1-based paths such as /TXNS/[3]/TRNAMT. ai
 * puts all response-derived fields back to their defaults.
 */
namespace nsoftware.core {
    /**
     * \file ibo11h.cs
     * Internal class ibo11h for IBizOFXLib.
     */
    using nsoftware.core.j2cs;

    internal class ibo11h : ibo11at {
        /************************************
        *                                   *
        *   P R I V A T E   C O N S T A N T S  *
        *                                   *
        ************************************/

        private const int EN_TT_CEK = 10;

        /// <summary>
        /// The tokens ~0~ to ~5~ match, by position, the six entries that getRequestValues returns,
        /// so that order must stay in step with this list.
        /// </summary>
        private static ibo11n trnUidToken = ibo11n.a("~0~");
        private static ibo11n bankIdToken = ibo11n.a("~1~");
        private static ibo11n accountIdToken = ibo11n.a("~2~");
        private static ibo11n accountTypeToken = ibo11n.a("~3~");
        private static ibo11n startToken = ibo11n.a("~4~");
        private static ibo11n endToken = ibo11n.a("~5~");

        /// <summary>
        /// startToken and endToken sit alone with no tag or line break around them, because
        /// getRequestValues supplies each one either as a whole "&lt;DTSTART&gt;…\r\n" or
        /// "&lt;DTEND&gt;…\r\n" line or as empty text, so a date that was not given leaves no empty
        /// tag behind.
        /// </summary>
        private static ibo11n requestTemplate = ibo11n.a( // STATEMENTREQUEST
    "<OFX>\r\n" +
    "<BANKMSGSRQV1>\r\n" +
    "<STMTTRNRQ>\r\n" +
    "<TRNUID>" + trnUidToken + "\r\n" +
    "<CLTCOOKIE>\r\n" +
    "<STMTRQ>\r\n<BANKACCTFROM>\r\n" +
    "<BANKID>" + bankIdToken + "\r\n" +
    "<ACCTID>" + accountIdToken + "\r\n" +
    "<ACCTTYPE>" + accountTypeToken + "\r\n" +
    "</BANKACCTFROM>\r\n" +
    "<INCTRAN>\r\n" +
    startToken +
    endToken +
    "<INCLUDE>Y\r\n" +
    "</INCTRAN>\r\n" +
    "</STMTRQ>\r\n" +
    "</STMTTRNRQ>\r\n" +
    "</BANKMSGSRQV1>\r\n</OFX>" );

        /// <summary>
        /// Indexed by accountType, which e(int) keeps within 0 to 3, so the lookup in
        /// getRequestValues stays inside these four entries.
        /// </summary>
        private static ibo11n[] accountTypes = {
    /* AT_CHEKING = */ ibo11n.a("CHECKING"),
    /* AT_SAVINGS = */ ibo11n.a("SAVINGS"),
    /* AT_MONEYMRK = */ ibo11n.a("MONEYMRKT"),
    /* AT_CREDITLINE = */ ibo11n.a("CREDITLINE")
    };

        /// <summary>
        /// A code's position here is the number j(int) returns, for example "XFER" gives 9 and
        /// "CHECK" gives 10. j and c both loop over exactly 16 entries, so adding a code means
        /// raising those bounds.
        /// </summary>
        private static ibo11n[] transactionTypeCodes = {
    /* TT_CREDIT  =*/ ibo11n.a("CREDIT"),
    /* TT_DEBIT  =*/ ibo11n.a("DEBIT"),
    /* TT_INT  =*/ ibo11n.a("INT"),
    /* TT_DIV  =*/ ibo11n.a("DIV"),
    /* TT_FEE  =*/ ibo11n.a("FEE"),
    /* TT_SRVCHG  =*/ ibo11n.a("SRVCHG"),
    /* TT_DEP =*/ ibo11n.a("DEP"),
    /* TT_ATM =*/ ibo11n.a("ATM"),
    /* TT_POS =*/ ibo11n.a("POS"),
    /* TT_XFER =*/ ibo11n.a("XFER"),
    /* TT_CEK =*/ ibo11n.a("CHECK"),
    /* TT_PAYMENT =*/ ibo11n.a("PAYMENT"),
    /* TT_CASH =*/ ibo11n.a("CASH"),
    /* TT_DIRECTDEP =*/ ibo11n.a("DIRECTDEP"),
    /* TT_DIRECTDEBIT =*/ ibo11n.a("DIRECTDEBIT"),
    /* TT_REPEATPMT =*/ ibo11n.a("REPEATPMT")

    };
        /// <summary>
        /// Parallel to transactionTypeCodes: c(int) returns the name at the same index as the
        /// matched code, so both arrays must keep the same order and length.
        /// </summary>
        private static ibo11n[] transactionTypeNames = {
    /* TT_CREDIT  =*/ ibo11n.a("Credit"),
    /* TT_DEBIT  =*/ ibo11n.a("Debit"),
    /* TT_INT  =*/ ibo11n.a("Interest"),
    /* TT_DIV  =*/ ibo11n.a("Dividend"),
    /* TT_FEE  =*/ ibo11n.a("FI Fee"),
    /* TT_SRVCHG  =*/ ibo11n.a("Service Charge"),
    /* TT_DEP =*/ ibo11n.a("Deposit"),
    /* TT_ATM =*/ ibo11n.a("ATM"),
    /* TT_POS =*/ ibo11n.a("Point of Sale"),
    /* TT_XFER =*/ ibo11n.a("Transfer"),
    /* TT_CEK =*/ ibo11n.a("Check"),
    /* TT_PAYMENT =*/ ibo11n.a("Electronic Payment"),
    /* TT_CASH =*/ ibo11n.a("Cash Withdrawal"),
    /* TT_DIRECTDEP =*/ ibo11n.a("Direct Deposit"),
    /* TT_DIRECTDEBIT =*/ ibo11n.a("Direct Debit"),
    /* TT_REPEATPMT =*/ ibo11n.a("Repeat Payment")
    };
        /// <summary>
        /// Returned by c(int) both for "OTHER" and for any code not in the table, in the same cases
        /// where j(int) returns 255.
        /// </summary>
        private static ibo11n otherTypeName = ibo11n.a("Other");

        /*********************************

                M E M B E R   V A R I A B L E S

        **********************************/

        private ibo11an transactions;
        /// <summary>
        /// Loaded with requestTemplate in init, before aj can use it.
        /// </summary>
        private ibo11bk requestBuilder = new ibo11bk();
        private ibo11g accountId = new ibo11g();
        private int accountType = 0;
        private ibo11g bankId = new ibo11g();
        private ibo11g startDate = new ibo11g();
        private ibo11g endDate = new ibo11g();
        private ibo11g availableBalance = new ibo11g();
        private ibo11g availableBalanceDate = new ibo11g();
        private ibo11g ledgerBalance = new ibo11g();
        private ibo11g ledgerBalanceDate = new ibo11g();
        private ibo11g currency = new ibo11g();
        /// <summary>
        /// Set only in ak and zeroed in ai; every per-index getter checks its index against this
        /// count through u().
        /// </summary>
        private int transactionCount = 0;
        /// <summary>
        /// Set only when the owner is an ibo11bm; otherwise be has nowhere to forward errors and
        /// drops them.
        /// </summary>
        private ibo11bm listener = null;

        /*****

        P U B L I C    M E T H O D S

        ***/

        public ibo11h(object owner, object context)
            : base(owner, context) {
            // The transactions tree is created apart from the response tree lv, and ak copies TXN
            // elements into it.
            transactions = new ibo11an(null, context);

            if (owner is ibo11bm) {
                listener = (ibo11bm) owner;

            }

            // An ibo11bp thrown while loading the template and resetting is handed to f instead of
            // leaving the constructor.
            try {
                init();
            }
            catch (ibo11bp ex) {
                f(ex);
            }
        }



        public void e(ibo11n value) {
            accountId.a(value);
        }

        public void e(int value) {
            // Only 0 to 3 are accepted, one for each entry of accountTypes; a value such as 4 or
            // -1 throws error 202, and accountType keeps its old value.
            if (value < 0 || value >= 4)
                throw new ibo11bp(202, ibo11n.a("AccountType is invalid."));

            accountType = value;
        }

        public void a(ibo11n value) {
            bankId.a(value);
        }

        /// <summary>
        /// b passes its value to endDate and c passes its value to startDate, both through the
        /// inherited a(ibo11g, ibo11n).
        /// </summary>
        public void b(ibo11n value) {
            a(endDate, value);
        }

        public void c(ibo11n value) {
            a(startDate, value);
        }

        public ibo11n x() {
            ibo11n result = accountId.c();
            return result;
        }

        public int k() {
            int result = accountType;
            return result;
        }

        public ibo11n n() {
            ibo11n result = bankId.c();
            return result;
        }

        public ibo11n i() {
            // Every date getter here passes its stored text through i(ibo11n), while the balance
            // and amount getters use j(ibo11n) instead.
            ibo11n result = i(endDate.c());
            return result;
        }

        public ibo11n aa() {
            ibo11n result = i(startDate.c());
            return result;
        }

        public ibo11n ab() {
            ibo11n result = j(availableBalance.c());
            return result;
        }



        public ibo11n v() {
            ibo11n result = i(availableBalanceDate.c());
            return result;
        }

        public ibo11n p() {
            ibo11n result = currency.c();

            return result;
        }

        public ibo11n w() {
            ibo11n result = j(ledgerBalance.c());
            return result;
        }

        public ibo11n t() {
            ibo11n result = i(ledgerBalanceDate.c());
            return result;
        }

        public int u() {
            int result = transactionCount;
            return result;
        }



        /// <summary>
        /// Index is 1-based and must be from 1 to u(), so 0 or any index before a response has been
        /// read throws error 202. For index 2 and field MEMO the path becomes "/TXNS/[2]/MEMO". The
        /// required flag is passed on unchanged: callers mark TRNAMT, DTPOSTED, FITID, TRNTYPE and
        /// CHECKNUM as required, and DTUSER, MEMO and NAME as optional.
        /// </summary>
        private ibo11n getTransactionField(int index, ibo11n field, bool required) {
            if (index < 1 || index > u())
                throw new ibo11bp(202, ibo11n.a("Transaction index out of range."));

            ibo11g path = new ibo11g();
            path.a(ibo11n.a("/TXNS/["));
            path.c(index);
            path.e(ibo11n.a("]/"));
            path.e(field);

            ibo11n value = a(transactions, path.c(), required);
            return value;
        }

        /// <summary>
        /// Same range check as getTransactionField, but the path names the whole transaction
        /// element, for example "/TXNS/[2]" with no field. That path is given to transactions.j
        /// before ibo11b1.a writes into result.
        /// </summary>
        public ibo11n l(int index) {
            if (index < 1 || index > u())
                throw new ibo11bp(202, ibo11n.a("Transaction index out of range."));

            ibo11g result = new ibo11g();
            ibo11g path = new ibo11g();

            path.a(ibo11n.a("/TXNS/["));
            path.c(index);
            path.e(ibo11n.a("]"));
            transactions.j(path.c());

            ibo11b1.a(transactions, ibo11n.a(""), result);

            ibo11n value = result.c();
            return value;
        }

        public ibo11n m(int index) {
            ibo11n result = j(getTransactionField(index, ibo11n.a("TRNAMT"), true));

            return result;
        }

        public ibo11n f(int index) {
            ibo11n result = i(getTransactionField(index, ibo11n.a("DTUSER"), false));

            return result;
        }

        public ibo11n n(int index) {
            ibo11n result = i(getTransactionField(index, ibo11n.a("DTPOSTED"), true));

            return result;
        }

        public ibo11n h(int index) {
            ibo11n result = getTransactionField(index, ibo11n.a("FITID"), true);

            return result;
        }

        public ibo11n d(int index) {
            ibo11n result = getTransactionField(index, ibo11n.a("MEMO"), false);

            return result;
        }

        public ibo11n o(int index) {
            ibo11n result = getTransactionField(index, ibo11n.a("NAME"), false);

            return result;
        }



        /// <summary>
        /// "OTHER" and any code not in the table both give 255. Otherwise the code's index is
        /// returned, so "POS" gives 8.
        /// </summary>
        public int j(int index) {
            ibo11n typeCode = getTransactionField(index, ibo11n.a("TRNTYPE"), true);
            if (typeCode.c("OTHER")) {
                return 255;
            }

            for (int typeIndex = 0; typeIndex < 16; typeIndex++) {
                if (typeCode.c(ibo11n.a(transactionTypeCodes[typeIndex]))) {
                    return typeIndex;
                }
            }

            return 255;
        }

        /// <summary>
        /// Uses the same lookup as j(int) but returns the matching display name, so "POS" gives
        /// "Point of Sale".
        /// </summary>
        public ibo11n c(int index) {
            ibo11n typeCode = getTransactionField(index, ibo11n.a("TRNTYPE"), true);
            if (typeCode.c("OTHER")) {
                return otherTypeName;
            }

            for (int typeIndex = 0; typeIndex < 16; typeIndex++) {
                if (typeCode.c(ibo11n.a(transactionTypeCodes[typeIndex]))) {
                    return transactionTypeNames[typeIndex];
                }
            }

            return otherTypeName;
        }

        public ibo11n b(int index) {
            ibo11n result;

            // CHECKNUM is looked up, as a required field, only for type 10 (CHECK); every other
            // type gives empty text without reading the tree.
            int type = j(index); // get enum val
            if (type == EN_TT_CEK) {
                result = getTransactionField(index, ibo11n.a("CHECKNUM"), true);
            }
            else {
                result = ibo11n.a("");
            }

            return result;
        }



        /****

        P R I V A T E   M E T H O D S

        ****/

        private void init() {
            // The template has to be in requestBuilder before aj runs; init is called once, from
            // the constructor.
            requestBuilder.a(requestTemplate);
            reset();
        }

        /// <summary>
        /// Defaults go through the public methods, so they pass the same paths as caller input:
        /// e(0) picks CHECKING, and ai then clears the response fields.
        /// </summary>
        private void reset() {
            e(ibo11n.a(""));
            e(0);
            a(ibo11n.a(""));
            b(ibo11n.a(""));
            c(ibo11n.a(""));

            ai();
        }

        /// <summary>
        /// Balances go back to "0" and their dates and the currency to empty. With transactionCount
        /// at 0, every per-index getter throws until the next response has been read.
        /// </summary>
        protected internal override void ai() {
            availableBalance.a(ibo11n.a("0"));
            availableBalanceDate.a(ibo11n.a(""));
            ledgerBalance.a(ibo11n.a("0"));
            ledgerBalanceDate.a(ibo11n.a(""));
            currency.a(ibo11n.a(""));
            transactions.y();
            transactionCount = 0;
        }

        /// <summary>
        /// The slots must stay in this order because each index fills the token with the same
        /// number in requestTemplate.
        /// </summary>
        private ibo11n[] getRequestValues() {
            ibo11n[] values = new ibo11n[6];

            values[0] = ibo11at.i();
            values[1] = n();
            values[2] = x();
            values[3] = accountTypes[accountType];

            // start and end dates
            ibo11g dateTag = new ibo11g(); // The date as a string

            // The DTSTART line is built only when startDate.b() is positive; otherwise values[4]
            // is empty and the template gets no start-date line.
            if (startDate.b() > 0) {
                dateTag.a("<DTSTART>");
                dateTag.e(startDate.c());
                dateTag.e("\r\n");
            }
            else {
                dateTag.a("");
            }
            values[4] = dateTag.c();

            // Same rule for DTEND: values[5] is either a whole line or empty.
            if (endDate.b() > 0) {
                dateTag.a("<DTEND>");
                dateTag.e(endDate.c());
                dateTag.e("\r\n");
            }
            else {
                dateTag.a("");
            }
            values[5] = dateTag.c();

            return values;
        }


        protected internal override void aj(ibo11g request) {
            // The count 6 matches both the length of the array from getRequestValues and the
            // number of tokens in the template.
            requestBuilder.a(request, getRequestValues(), 6, false);
        }



        public void y() {
            az();
        }

        protected internal override void ak() {
            base.ak();
            // Every path after the first one starts with ../, so each is written relative to where
            // the lookup before it ends; reordering these reads would change which element each
            // path names.
            x(ibo11n.a("/OFX/BANKMSGSRSV1/[1]/"));
            a(currency, (ibo11an) lv, ibo11n.a("STMTRS/CURDEF"), true);
            a(ledgerBalance, (ibo11an) lv, ibo11n.a("../LEDGERBAL/BALAMT"), true);
            a(ledgerBalanceDate, (ibo11an) lv, ibo11n.a("../DTASOF"), true);

            // AVAILBAL is optional. When it is missing, both fields become empty text, while ai
            // sets availableBalance to "0", so callers can see whether a response left it out.
            if (lv.c(ibo11n.a("../../AVAILBAL/"))) {
                a(availableBalance, (ibo11an) lv, ibo11n.a("../../AVAILBAL/BALAMT"), true);
                a(availableBalanceDate, (ibo11an) lv, ibo11n.a("../DTASOF"), true);
            }
            else {
                availableBalance.a(ibo11n.a(""));
                availableBalanceDate.a(ibo11n.a(""));
            }

            ibo11b1 copier = new ibo11b1();
            copier.c(transactions);
            copier.a(ibo11n.a("TXNS"));

            // When BANKTRANLIST is missing, the TXN copy and the DTSTART and DTEND reads are
            // skipped, so startDate and endDate keep the values given before the request.
            if (lv.c(ibo11n.a("../../BANKTRANLIST"))) {
                lv.j(ibo11n.a("../../BANKTRANLIST"));
                a(startDate, (ibo11an) lv, ibo11n.a("DTSTART"), true);
                a(endDate, (ibo11an) lv, ibo11n.a("../DTEND"), true);
                lv.j(ibo11n.a(".."));
                copier.a((ibo11an) lv, ibo11n.a(""), ibo11n.a("TXN"));
            }

            copier.b(ibo11n.a("TXNS"));
            transactions.j(ibo11n.a("/TXNS"));
            // The count is read once here, after moving to /TXNS, and every per-index getter
            // relies on it until the next response or ai.
            transactionCount = transactions.ac();
        }
        /// <summary>
        /// Only source, code and text are forwarded, and detail is not passed on. Without a
        /// listener the error is ignored.
        /// </summary>
        public override void be(ibo11n source, int code, ibo11n text, ibo11n detail) {
            if (listener != null) {
                listener.b(source, code, text);
            }
        }
    }
}

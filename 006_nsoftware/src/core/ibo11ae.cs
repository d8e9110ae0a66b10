/*
 * Holds the settings of an investment statement request and, after a response is parsed, the
 * statement's values plus five item lists (transactions, positions, open orders, balances,
 * securities) read through 1-based indexed accessors. The constructor builds the lists first, then
 * Initialize loads the static requestTemplate into requestBuilder and resets settings and response
 * state. aj(request) passes requestBuilder the ten values from BuildRequestValues, whose index n
 * lines up with the ~n~ marker in requestTemplate. ak() runs after the base parse, copies each
 * response group into its own list under a root such as /TXNS or /POSS through ibo11b1, and
 * records each list's count. Item accessors check which child paths exist under the selected item
 * and fall back to fixed text when none do.
 */
using nsoftware.core.j2cs;
using System;

using nsoftware.core;

namespace nsoftware.core
{
  /// <summary>
  /// Builds investment statement requests and gives indexed access to the transactions, positions,
  /// open orders, balances and securities of an investment statement response.
  /// </summary>
  internal class ibo11ae : ibo11at
  {
    /// <summary>
    /// Placeholder markers ~0~ through ~9~, assigned in the static constructor and placed into
    /// requestTemplate; the digit in each marker equals the index of the value BuildRequestValues
    /// puts in its array, so reordering either side puts request fields in the wrong place.
    /// </summary>
    private static nsoftware.core.j2cs.ibo11n requestIdSlot;
    private static nsoftware.core.j2cs.ibo11n brokerIdSlot;
    private static nsoftware.core.j2cs.ibo11n accountIdSlot;
    private static nsoftware.core.j2cs.ibo11n startDateSlot;
    private static nsoftware.core.j2cs.ibo11n endDateSlot;
    private static nsoftware.core.j2cs.ibo11n includeTransactionsSlot;
    private static nsoftware.core.j2cs.ibo11n includePositionsSlot;
    private static nsoftware.core.j2cs.ibo11n asOfDateSlot;
    private static nsoftware.core.j2cs.ibo11n includeOpenOrdersSlot;
    private static nsoftware.core.j2cs.ibo11n includeBalanceSlot;
    /// <summary> Template of the statement request.</summary>
    private static nsoftware.core.j2cs.ibo11n requestTemplate;
    /// <summary>
    /// Parallel arrays: entry i of transactionTypeTags is described by entry i of
    /// transactionTypeNames, and al(int) and at(int) loop over exactly 21 entries, so both arrays
    /// must keep that length and the same order.
    /// </summary>
    private static nsoftware.core.j2cs.ibo11n[] transactionTypeTags;
    private static nsoftware.core.j2cs.ibo11n[] transactionTypeNames;
    /// <summary>
    /// Description returned by at(int) when the item's name is OTHER or matches none of the tags.
    /// </summary>
    private static nsoftware.core.j2cs.ibo11n otherTransactionType;
    /// <summary>
    /// Parallel to positionTypeNames; ar(int) and j(int) loop over 5 entries.
    /// </summary>
    private static nsoftware.core.j2cs.ibo11n[] positionTypeTags;
    private static nsoftware.core.j2cs.ibo11n[] positionTypeNames;
    private static nsoftware.core.j2cs.ibo11n otherPositionType;
    private static nsoftware.core.j2cs.ibo11n[] holdingTypes;
    private static nsoftware.core.j2cs.ibo11n[] subAccountTypes;
    /// <summary>
    /// Parallel to openOrderTypeNames; a0(int) and ap(int) loop over 11 entries.
    /// </summary>
    private static nsoftware.core.j2cs.ibo11n[] openOrderTypeTags;
    private static nsoftware.core.j2cs.ibo11n[] openOrderTypeNames;
    private static nsoftware.core.j2cs.ibo11n otherOpenOrderType;
    /// <summary>
    /// Parallel to securityTypeNames; m(int) and aj(int) loop over 4 entries.
    /// </summary>
    private static nsoftware.core.j2cs.ibo11n[] securityTypeTags;
    private static nsoftware.core.j2cs.ibo11n[] securityTypeNames;
    private static nsoftware.core.j2cs.ibo11n otherSecurityType;

    /// <summary>
    /// Lists filled by ak(), each under its own root (/TXNS, /POSS, /OOS, /BALS, /SECS); every
    /// accessor builds its paths from those same root strings, so a root renamed in ak() must be
    /// renamed in the matching accessors too.
    /// </summary>
    private ibo11an transactions;
    private ibo11an positions;
    private ibo11an openOrders;
    private ibo11an balances;
    private ibo11an securities;
    private ibo11an extraItems;
    /// <summary>
    /// Receives requestTemplate in Initialize; aj(request) later hands it the ten slot values.
    /// </summary>
    private ibo11bk requestBuilder = new ibo11bk();
    /// <summary> Account identifier.</summary>
    private ibo11g accountId = new ibo11g();
    /// <summary> Broker identifier.</summary>
    private ibo11g brokerId = new ibo11g();
    /// <summary> Start of the requested transaction range.</summary>
    private ibo11g startDate = new ibo11g();
    /// <summary> End of the requested transaction range.</summary>
    private ibo11g endDate = new ibo11g();
    /// <summary> If <code>true</code>, transactions are included in the request.</summary>
    private bool includeTransactions = true;
    /// <summary> If <code>true</code>, positions are included in the request.</summary>
    private bool includePositions = true;
    /// <summary> Effective date for the requested positions.</summary>
    private ibo11g asOfDate = new ibo11g();
    /// <summary> If <code>true</code>, open orders are included in the request.</summary>
    private bool includeOpenOrders = true;
    /// <summary> If <code>true</code>, balances are included in the request.</summary>
    private bool includeBalance = true;
    /// <summary>
    /// Statement-level response values written in ak() and reset in ai(); they are read back by the
    /// parameterless getters, with statementAsOf going through i before it is returned.
    /// </summary>
    private ibo11g statementValue = new ibo11g();
    private ibo11g marketingInfo = new ibo11g();
    private ibo11g statementAsOf = new ibo11g();
    private ibo11g availableCash = new ibo11g();
    private ibo11g marginBalance = new ibo11g();
    private ibo11g shortBalance = new ibo11g();
    private ibo11g buyPower = new ibo11g();
    /// <summary>
    /// Item counts set by ak() from each list's ac() and reset to 0 by ai(); the field helpers and
    /// aggregate methods accept only indexes from 1 up to these counts, so with a count of 0 every
    /// index throws error 202.
    /// </summary>
    private int transactionCount = 0;
    private int openOrderCount = 0;
    private int positionCount = 0;
    private int balanceCount = 0;
    private int securityCount = 0;
    /// <summary>
    /// Set only when the constructor's owner argument is an ibo11w; be() forwards to it and does
    /// nothing while this stays null.
    /// </summary>
    private ibo11w owner = null;

    /// <summary>This constructor is used internally</summary>
    public ibo11ae(Object ownerObject, Object context)
      : base(ownerObject, context)
    {
      // The lists must exist before Initialize runs, because Initialize reaches ai(), which calls
      // y() on every list; building them afterwards would leave those fields null at that call.
      transactions = new ibo11an(null, context);
      positions = new ibo11an(null, context);
      openOrders = new ibo11an(null, context);
      balances = new ibo11an(null, context);
      securities = new ibo11an(null, context);
      extraItems = new ibo11an(null, context);
      // Any other owner type, including null, leaves owner null.
      if (ownerObject is ibo11w)
      {
        owner = (ibo11w)ownerObject;
      }
      // An ibo11bp raised while loading the template or applying defaults is handed to f on the
      // ibo11bf view of this object instead of escaping the constructor.
      try
      {
        Initialize();
      }
      catch (ibo11bp e)
      {
        ((ibo11bf)this).f(e);
      }
    }

    /// <summary>
    /// Account and broker setters hand the value straight to their ibo11g fields, while the date
    /// setters below route it through the base a(field, value) overload.
    /// </summary>
    public void f(nsoftware.core.j2cs.ibo11n value)
    {
      accountId.a(value);
    }

    public void e(nsoftware.core.j2cs.ibo11n value)
    {
      brokerId.a(value);
    }

    /// <summary>
    /// Writes endDate, which BuildRequestValues turns into a DTEND element for slot 4 only when
    /// endDate.b() is positive.
    /// </summary>
    public void a(nsoftware.core.j2cs.ibo11n value)
    {
      a(endDate, value);
    }

    /// <summary>
    /// Start date counterpart of the end date setter, feeding the DTSTART element in slot 3.
    /// </summary>
    public void c(nsoftware.core.j2cs.ibo11n value)
    {
      a(startDate, value);
    }

    /// <summary>
    /// Include flags become Y or N in slots 5, 6, 8 and 9 of the request; this one supplies the
    /// INCLUDE value inside INCTRAN.
    /// </summary>
    public void d(Boolean value)
    {
      includeTransactions = value;
    }

    /// <summary>
    /// Supplies the INCLUDE value inside INCPOS (slot 6).
    /// </summary>
    public void b(Boolean value)
    {
      includePositions = value;
    }

    /// <summary>
    /// Writes asOfDate, used for the DTASOF element in slot 7 inside INCPOS.
    /// </summary>
    public void b(nsoftware.core.j2cs.ibo11n value)
    {
      a(asOfDate, value);
    }

    /// <summary>
    /// Supplies the INCOO value (slot 8).
    /// </summary>
    public void a(Boolean value)
    {
      includeOpenOrders = value;
    }

    /// <summary>
    /// Supplies the INCBAL value (slot 9).
    /// </summary>
    public void c(Boolean value)
    {
      includeBalance = value;
    }

    /// <summary>
    /// After ak() this returns the account id read from the response, because ak() writes into the
    /// same accountId field the setter uses.
    /// </summary>
    public nsoftware.core.j2cs.ibo11n af()
    {
      nsoftware.core.j2cs.ibo11n result = accountId.c();
      return result;
    }

    /// <summary>
    /// Returns whatever brokerId holds last, written either by e(value) or by the BROKERID read in
    /// ak().
    /// </summary>
    public nsoftware.core.j2cs.ibo11n v()
    {
      nsoftware.core.j2cs.ibo11n result = brokerId.c();
      return result;
    }

    public Boolean ad()
    {
      Boolean result = includeTransactions;
      return result;
    }

    public Boolean k()
    {
      Boolean result = includePositions;
      return result;
    }

    public Boolean ao()
    {
      Boolean result = includeOpenOrders;
      return result;
    }

    public Boolean al()
    {
      Boolean result = includeBalance;
      return result;
    }

    /// <summary>
    /// Date getters pass the stored text through i instead of returning it as stored; startDate and
    /// endDate are also overwritten by ak() when the response has INVTRANLIST, so after such a
    /// parse these report the response's range.
    /// </summary>
    public nsoftware.core.j2cs.ibo11n w()
    {
      nsoftware.core.j2cs.ibo11n result = i(startDate.c());
      return result;
    }

    public nsoftware.core.j2cs.ibo11n i()
    {
      nsoftware.core.j2cs.ibo11n result = i(endDate.c());
      return result;
    }

    /// <summary>
    /// ak() never writes asOfDate, so this keeps the value last given to b(value).
    /// </summary>
    public nsoftware.core.j2cs.ibo11n y()
    {
      nsoftware.core.j2cs.ibo11n result = i(asOfDate.c());
      return result;
    }

    /// <summary>
    /// Values from here down to the counts come only from ak(); before any parse, or after ai(),
    /// they hold what ai() set.
    /// </summary>
    public nsoftware.core.j2cs.ibo11n ab()
    {
      nsoftware.core.j2cs.ibo11n result = marketingInfo.c();
      return result;
    }

    public nsoftware.core.j2cs.ibo11n t()
    {
      nsoftware.core.j2cs.ibo11n result = statementValue.c();
      return result;
    }

    /// <summary>
    /// Goes through i like the other date getters.
    /// </summary>
    public nsoftware.core.j2cs.ibo11n u()
    {
      nsoftware.core.j2cs.ibo11n result = i(statementAsOf.c());
      return result;
    }

    /// <summary>
    /// Each count reflects the last ak() run and is the upper bound the indexed accessors check
    /// against.
    /// </summary>
    public int aa()
    {
      int result = transactionCount;
      return result;
    }

    public int x()
    {
      int result = openOrderCount;
      return result;
    }

    public int ap()
    {
      int result = positionCount;
      return result;
    }

    public int p()
    {
      int result = balanceCount;
      return result;
    }

    public int am()
    {
      int result = securityCount;
      return result;
    }

    /// <summary>Moves the list to the item with the given index and returns the item's name.</summary>
    private nsoftware.core.j2cs.ibo11n SelectItem(ibo11an list, int index, nsoftware.core.j2cs.ibo11n prefix)
    {
      // The path is gathered from the prefix, the index and a closing bracket; the index is not
      // range-checked here, so callers that need the 1-based bound get it only where they reach a
      // Get*Field helper.
      ibo11g path = new ibo11g();
      path.a(prefix);
      path.c(index);
      path.e(nsoftware.core.j2cs.ibo11n.a("]"));
      // The callers' later c(...) calls pass paths without the /TXNS/[ or similar prefix, so they
      // depend on this j call having been made with the item's path first.
      list.j(path.c());
      nsoftware.core.j2cs.ibo11n name = list.ah();
      return name;
    }

    /// <summary>Returns a field of the transaction with the given 1-based index.</summary>
    private nsoftware.core.j2cs.ibo11n GetTransactionField(int index, nsoftware.core.j2cs.ibo11n field, bool required)
    {
      // Valid indexes run from 1 to aa(); with three transactions, 0 and 4 throw ibo11bp with code
      // 202 while 3 passes.
      if (index < 1 || index > aa())
      {
        throw new ibo11bp(202, nsoftware.core.j2cs.ibo11n.a("Transaction index out of range."));
      }
      // The full path is gathered from "/TXNS/[", the index, "]/" and the field, then read from
      // transactions through a(list, path, required) with the caller's required flag passed on
      // unchanged.
      ibo11g path = new ibo11g();
      path.a(nsoftware.core.j2cs.ibo11n.a("/TXNS/["));
      path.c(index);
      path.e(nsoftware.core.j2cs.ibo11n.a("]/"));
      path.e(field);
      nsoftware.core.j2cs.ibo11n result = a(transactions, path.c(), required);
      return result;
    }

    /// <summary>Returns the aggregate of the transaction with the given 1-based index.</summary>
    public nsoftware.core.j2cs.ibo11n e(int index)
    {
      // Same 1-based bound as GetTransactionField.
      if (index < 1 || index > aa())
      {
        throw new ibo11bp(202, nsoftware.core.j2cs.ibo11n.a("Transaction index out of range."));
      }
      ibo11g aggregate = new ibo11g();
      ibo11g path = new ibo11g();
      path.a(nsoftware.core.j2cs.ibo11n.a("/TXNS/["));
      path.c(index);
      path.e(nsoftware.core.j2cs.ibo11n.a("]"));
      // After j is given the item's path, ibo11b1.a receives the list, the name from ad() and a
      // fresh ibo11g, and the text that builder then holds is returned.
      transactions.j(path.c());
      ibo11b1.a(transactions, transactions.ad(), aggregate);
      nsoftware.core.j2cs.ibo11n result = aggregate.c();
      return result;
    }

    /// <summary>Returns the security id of a transaction as "type:id".</summary>
    public nsoftware.core.j2cs.ibo11n q(int index)
    {
      // Checks run in the order INVBUY, INVSELL, then a bare SECID under the item, so a buy wins
      // when both buy and sell paths exist; note the INVBUY check uses the UNIQUEID path while the
      // INVSELL check uses only SECID.
      ibo11g builder = new ibo11g();
      SelectItem(transactions, index, nsoftware.core.j2cs.ibo11n.a("/TXNS/["));
      nsoftware.core.j2cs.ibo11n typePath, idPath;
      if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVBUY/SECID/UNIQUEID")))
      {
        typePath = nsoftware.core.j2cs.ibo11n.a("INVBUY/SECID/UNIQUEIDTYPE");
        idPath = nsoftware.core.j2cs.ibo11n.a("INVBUY/SECID/UNIQUEID");
      }
      else if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVSELL/SECID")))
      {
        typePath = nsoftware.core.j2cs.ibo11n.a("INVSELL/SECID/UNIQUEIDTYPE");
        idPath = nsoftware.core.j2cs.ibo11n.a("INVSELL/SECID/UNIQUEID");
      }
      else if (transactions.c(nsoftware.core.j2cs.ibo11n.a("SECID")))
      {
        typePath = nsoftware.core.j2cs.ibo11n.a("SECID/UNIQUEIDTYPE");
        idPath = nsoftware.core.j2cs.ibo11n.a("SECID/UNIQUEID");
      }
      else
      {
        // Returned without reaching GetTransactionField, so on this path neither the range check
        // nor a required read happens.
        return nsoftware.core.j2cs.ibo11n.a("Not available for Banking Transactions!");
      }
      // The result is type, a colon, then id, both read as required; a type of X with id 123 gives
      // X:123.
      builder.a(GetTransactionField(index, typePath, true));
      builder.e(nsoftware.core.j2cs.ibo11n.a(":"));
      builder.e(GetTransactionField(index, idPath, true));
      nsoftware.core.j2cs.ibo11n result = builder.c();
      return result;
    }

    /// <summary>Returns the FITID of a transaction.</summary>
    public nsoftware.core.j2cs.ibo11n s(int index)
    {
      // FITID is looked up under INVBUY, then INVSELL, then the item's own INVTRAN, and the first
      // path for which c(...) is true is read as required.
      SelectItem(transactions, index, nsoftware.core.j2cs.ibo11n.a("/TXNS/["));
      nsoftware.core.j2cs.ibo11n result;
      if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVBUY/INVTRAN/FITID")))
      {
        result = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("INVBUY/INVTRAN/FITID"), true);
      }
      else if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVSELL/INVTRAN/FITID")))
      {
        result = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("INVSELL/INVTRAN/FITID"), true);
      }
      else if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVTRAN/FITID")))
      {
        result = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("INVTRAN/FITID"), true);
      }
      else if (transactions.c(nsoftware.core.j2cs.ibo11n.a("")))
      {
        result = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a(""), true);
      }
      else
      {
        result = nsoftware.core.j2cs.ibo11n.a("");
      }
      return result;
    }

    /// <summary>Returns the trade date of a transaction.</summary>
    public nsoftware.core.j2cs.ibo11n aw(int index)
    {
      // Trade date follows the same INVBUY, INVSELL, INVTRAN order as the FITID lookup, and the
      // value found passes through i.
      SelectItem(transactions, index, nsoftware.core.j2cs.ibo11n.a("/TXNS/["));
      nsoftware.core.j2cs.ibo11n result;
      if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVBUY/INVTRAN/DTTRADE")))
      {
        result = i(GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("INVBUY/INVTRAN/DTTRADE"), true));
      }
      else if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVSELL/INVTRAN/DTTRADE")))
      {
        result = i(GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("INVSELL/INVTRAN/DTTRADE"), true));
      }
      else if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVTRAN/DTTRADE")))
      {
        result = i(GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("INVTRAN/DTTRADE"), true));
      }
      else if (transactions.c(nsoftware.core.j2cs.ibo11n.a("")))
      {
        result = i(GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a(""), true));
      }
      else
      {
        result = nsoftware.core.j2cs.ibo11n.a("");
      }
      return result;
    }

    /// <summary>Returns the settlement date of a transaction.</summary>
    public nsoftware.core.j2cs.ibo11n af(int index)
    {
      // Settlement date uses the same order but reads with required set to false, unlike the trade
      // date.
      SelectItem(transactions, index, nsoftware.core.j2cs.ibo11n.a("/TXNS/["));
      nsoftware.core.j2cs.ibo11n result;
      if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVBUY/INVTRAN/DTSETTLE")))
      {
        result = i(GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("INVBUY/INVTRAN/DTSETTLE"), false));
      }
      else if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVSELL/INVTRAN/DTSETTLE")))
      {
        result = i(GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("INVSELL/INVTRAN/DTSETTLE"), false));
      }
      else if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVTRAN/DTSETTLE")))
      {
        result = i(GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("INVTRAN/DTSETTLE"), false));
      }
      else
      {
        result = nsoftware.core.j2cs.ibo11n.a("");
      }
      return result;
    }

    /// <summary>Returns the memo of a transaction.</summary>
    public nsoftware.core.j2cs.ibo11n o(int index)
    {
      // The memo is read from the item's INVTRAN with required set to false.
      SelectItem(transactions, index, nsoftware.core.j2cs.ibo11n.a("/TXNS/["));
      nsoftware.core.j2cs.ibo11n result;
      if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVTRAN/MEMO")))
      {
        result = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("INVTRAN/MEMO"), false);
      }
      else if (transactions.c(nsoftware.core.j2cs.ibo11n.a("")))
      {
        result = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a(""), false);
      }
      else
      {
        result = nsoftware.core.j2cs.ibo11n.a("");
      }
      return result;
    }

    public nsoftware.core.j2cs.ibo11n ay(int index)
    {
      SelectItem(transactions, index, nsoftware.core.j2cs.ibo11n.a("/TXNS/["));
      nsoftware.core.j2cs.ibo11n result;
      if (transactions.c(nsoftware.core.j2cs.ibo11n.a("")))
      {
        result = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a(""), true);
      }
      else
      {
        result = nsoftware.core.j2cs.ibo11n.a("");
      }
      return result;
    }

    /// <summary>Returns the unit price of a transaction.</summary>
    public nsoftware.core.j2cs.ibo11n h(int index)
    {
      // Unit price checks INVBUY, INVSELL, then a bare UNITPRICE, reading the first one found as
      // required.
      SelectItem(transactions, index, nsoftware.core.j2cs.ibo11n.a("/TXNS/["));
      nsoftware.core.j2cs.ibo11n result;
      if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVBUY/UNITPRICE")))
      {
        result = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("INVBUY/UNITPRICE"), true);
      }
      else if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVSELL/UNITPRICE")))
      {
        result = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("INVSELL/UNITPRICE"), true);
      }
      else if (transactions.c(nsoftware.core.j2cs.ibo11n.a("UNITPRICE")))
      {
        result = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("UNITPRICE"), true);
      }
      else
      {
        result = nsoftware.core.j2cs.ibo11n.a("");
      }
      return result;
    }

    /// <summary>Returns the units of a transaction.</summary>
    public nsoftware.core.j2cs.ibo11n t(int index)
    {
      // Same order as unit price; when none of the three paths is found the text N/A is returned,
      // not the fallback the other accessors use.
      SelectItem(transactions, index, nsoftware.core.j2cs.ibo11n.a("/TXNS/["));
      nsoftware.core.j2cs.ibo11n result;
      if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVBUY/UNITS")))
      {
        result = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("INVBUY/UNITS"), true);
      }
      else if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVSELL/UNITS")))
      {
        result = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("INVSELL/UNITS"), true);
      }
      else if (transactions.c(nsoftware.core.j2cs.ibo11n.a("UNITS")))
      {
        result = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("UNITS"), true);
      }
      else
      {
        result = nsoftware.core.j2cs.ibo11n.a("N/A");
      }
      return result;
    }

    /// <summary>Returns the total of a transaction.</summary>
    public nsoftware.core.j2cs.ibo11n d(int index)
    {
      // Total checks INVBUY/TOTAL, INVSELL/TOTAL, then TOTAL, in that order, reading the first one
      // found as required.
      SelectItem(transactions, index, nsoftware.core.j2cs.ibo11n.a("/TXNS/["));
      nsoftware.core.j2cs.ibo11n result;
      if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVBUY/TOTAL")))
      {
        result = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("INVBUY/TOTAL"), true);
      }
      else if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVSELL/TOTAL")))
      {
        result = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("INVSELL/TOTAL"), true);
      }
      else if (transactions.c(nsoftware.core.j2cs.ibo11n.a("TOTAL")))
      {
        result = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("TOTAL"), true);
      }
      else if (transactions.c(nsoftware.core.j2cs.ibo11n.a("")))
      {
        result = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a(""), true);
      }
      else
      {
        result = nsoftware.core.j2cs.ibo11n.a("");
      }
      return result;
    }

    /// <summary>Returns the sub-account of the cash (SUBACCTFUND) of a transaction.</summary>
    public nsoftware.core.j2cs.ibo11n z(int index)
    {
      // These three checks are separate ifs rather than a chain, so each later match overwrites
      // the earlier one: an item with both INVBUY/SUBACCTFUND and a bare SUBACCTFUND returns the
      // bare value.
      nsoftware.core.j2cs.ibo11n value = nsoftware.core.j2cs.ibo11n.a("");
      SelectItem(transactions, index, nsoftware.core.j2cs.ibo11n.a("/TXNS/["));
      if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVBUY/SUBACCTFUND")))
      {
        value = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("INVBUY/SUBACCTFUND"), true);
      }
      if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVSELL/SUBACCTFUND")))
      {
        value = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("INVSELL/SUBACCTFUND"), true);
      }
      if (transactions.c(nsoftware.core.j2cs.ibo11n.a("SUBACCTFUND")))
      {
        value = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("SUBACCTFUND"), true);
      }
      nsoftware.core.j2cs.ibo11n result = value;
      return result;
    }

    /// <summary>Returns the sub-account of the security (SUBACCTSEC) of a transaction.</summary>
    public nsoftware.core.j2cs.ibo11n u(int index)
    {
      // Same overwrite order as z(int): a bare SUBACCTSEC, when present, replaces the INVBUY or
      // INVSELL value.
      nsoftware.core.j2cs.ibo11n value = nsoftware.core.j2cs.ibo11n.a("");
      SelectItem(transactions, index, nsoftware.core.j2cs.ibo11n.a("/TXNS/["));
      if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVBUY/SUBACCTSEC")))
      {
        value = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("INVBUY/SUBACCTSEC"), true);
      }
      if (transactions.c(nsoftware.core.j2cs.ibo11n.a("INVSELL/SUBACCTSEC")))
      {
        value = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("INVSELL/SUBACCTSEC"), true);
      }
      if (transactions.c(nsoftware.core.j2cs.ibo11n.a("SUBACCTSEC")))
      {
        value = GetTransactionField(index, nsoftware.core.j2cs.ibo11n.a("SUBACCTSEC"), true);
      }
      nsoftware.core.j2cs.ibo11n result = value;
      return result;
    }

    /// <summary>Returns the index of the transaction type of a transaction; 255 for other types.</summary>
    public int al(int index)
    {
      // The item's name from ad() is compared first with OTHER, giving 255, then with the 21 tags
      // in order; a BUYSTOCK item returns 4, an INVBANKTRAN item 20, and a name matching no tag
      // 255.
      SelectItem(transactions, index, nsoftware.core.j2cs.ibo11n.a("/TXNS/["));
      nsoftware.core.j2cs.ibo11n name = transactions.ad();
      if (name.c("OTHER"))
      {
        return 255;
      }
      for (int i = 0; i < 21; i++)
      {
        if (name.c(nsoftware.core.j2cs.ibo11n.a(transactionTypeTags[i])))
        {
          return i;
        }
      }
      return 255;
    }

    /// <summary>Returns the description of the transaction type of a transaction.</summary>
    public nsoftware.core.j2cs.ibo11n at(int index)
    {
      // Same matching as al(int) but returns the description at the matched index, so SELLSTOCK
      // gives Sell stock; OTHER and unmatched names both give otherTransactionType.
      SelectItem(transactions, index, nsoftware.core.j2cs.ibo11n.a("/TXNS/["));
      nsoftware.core.j2cs.ibo11n name = transactions.ad();
      if (name.c("OTHER"))
      {
        return otherTransactionType;
      }
      for (int i = 0; i < 21; i++)
      {
        if (name.c(nsoftware.core.j2cs.ibo11n.a(transactionTypeTags[i])))
        {
          return transactionTypeNames[i];
        }
      }
      return otherTransactionType;
    }

    /// <summary>Returns a field of the position with the given 1-based index.</summary>
    private nsoftware.core.j2cs.ibo11n GetPositionField(int index, nsoftware.core.j2cs.ibo11n field, bool required)
    {
      // Valid indexes run from 1 to ap(); the path is gathered from "/POSS/[", the index, "]/" and
      // the field.
      if (index < 1 || index > ap())
      {
        throw new ibo11bp(202, nsoftware.core.j2cs.ibo11n.a("Position index out of range."));
      }
      ibo11g path = new ibo11g();
      path.a(nsoftware.core.j2cs.ibo11n.a("/POSS/["));
      path.c(index);
      path.e(nsoftware.core.j2cs.ibo11n.a("]/"));
      path.e(field);
      nsoftware.core.j2cs.ibo11n result = a(positions, path.c(), required);
      return result;
    }

    /// <summary>Returns the aggregate of the position with the given 1-based index.</summary>
    public nsoftware.core.j2cs.ibo11n c(int index)
    {
      // Bounded by ap(), like GetPositionField.
      if (index < 1 || index > ap())
      {
        throw new ibo11bp(202, nsoftware.core.j2cs.ibo11n.a("Transaction index out of range."));
      }
      ibo11g aggregate = new ibo11g();
      ibo11g path = new ibo11g();
      path.a(nsoftware.core.j2cs.ibo11n.a("/POSS/["));
      path.c(index);
      path.e(nsoftware.core.j2cs.ibo11n.a("]"));
      // Same aggregate steps as e(int), applied to the positions list.
      positions.j(path.c());
      ibo11b1.a(positions, positions.ad(), aggregate);
      nsoftware.core.j2cs.ibo11n result = aggregate.c();
      return result;
    }

    /// <summary>
    /// Position accessors read fixed INVPOS paths with no c(...) check first, leaving a missing
    /// field to a(list, path, required); the price-as-of date also passes through i.
    /// </summary>
    public nsoftware.core.j2cs.ibo11n w(int index)
    {
      nsoftware.core.j2cs.ibo11n result = i(GetPositionField(index, nsoftware.core.j2cs.ibo11n.a("INVPOS/DTPRICEASOF"), true));
      return result;
    }

    public nsoftware.core.j2cs.ibo11n ax(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetPositionField(index, nsoftware.core.j2cs.ibo11n.a("INVPOS/MKTVAL"), true);
      return result;
    }

    public nsoftware.core.j2cs.ibo11n an(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetPositionField(index, nsoftware.core.j2cs.ibo11n.a("INVPOS/UNITS"), true);
      return result;
    }

    public nsoftware.core.j2cs.ibo11n l(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetPositionField(index, nsoftware.core.j2cs.ibo11n.a("INVPOS/UNITPRICE"), true);
      return result;
    }

    /// <summary>
    /// The position memo is the only position field here read with required set to false.
    /// </summary>
    public nsoftware.core.j2cs.ibo11n p(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetPositionField(index, nsoftware.core.j2cs.ibo11n.a("INVPOS/MEMO"), false);
      return result;
    }

    public nsoftware.core.j2cs.ibo11n a2(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetPositionField(index, nsoftware.core.j2cs.ibo11n.a("INVPOS/HELDINACCT"), true);
      return result;
    }

    public nsoftware.core.j2cs.ibo11n ah(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetPositionField(index, nsoftware.core.j2cs.ibo11n.a("INVPOS/POSTYPE"), true);
      return result;
    }

    /// <summary>Returns the index of the type of a position; 255 for other types.</summary>
    public int ar(int index)
    {
      // Compares with OTHER first (255), then with the 5 position tags; POSMF returns 1 and
      // POSSTOCK 4.
      SelectItem(positions, index, nsoftware.core.j2cs.ibo11n.a("/POSS/["));
      nsoftware.core.j2cs.ibo11n name = positions.ad();
      if (name.c("OTHER"))
      {
        return 255;
      }
      for (int i = 0; i < 5; i++)
      {
        if (name.c(nsoftware.core.j2cs.ibo11n.a(positionTypeTags[i])))
        {
          return i;
        }
      }
      return 255;
    }

    /// <summary>Returns the description of the type of a position.</summary>
    public nsoftware.core.j2cs.ibo11n j(int index)
    {
      // POSOTHER maps to index 3, whose description is Other, the same text as otherPositionType,
      // so j(int) gives the same answer for it and for an unknown name while ar(int) gives 3
      // versus 255.
      SelectItem(positions, index, nsoftware.core.j2cs.ibo11n.a("/POSS/["));
      nsoftware.core.j2cs.ibo11n name = positions.ad();
      if (name.c("OTHER"))
      {
        return otherPositionType;
      }
      for (int i = 0; i < 5; i++)
      {
        if (name.c(nsoftware.core.j2cs.ibo11n.a(positionTypeTags[i])))
        {
          return positionTypeNames[i];
        }
      }
      return otherPositionType;
    }

    /// <summary>Returns the security id of a position as "type:id".</summary>
    public nsoftware.core.j2cs.ibo11n aq(int index)
    {
      // Type and id are both read as required from INVPOS/SECID and joined with a colon.
      ibo11g builder = new ibo11g();
      builder.a(GetPositionField(index, nsoftware.core.j2cs.ibo11n.a("INVPOS/SECID/UNIQUEIDTYPE"), true));
      builder.e(nsoftware.core.j2cs.ibo11n.a(":"));
      builder.e(GetPositionField(index, nsoftware.core.j2cs.ibo11n.a("INVPOS/SECID/UNIQUEID"), true));
      nsoftware.core.j2cs.ibo11n result = builder.c();
      return result;
    }

    /// <summary>Returns a field of the open order with the given 1-based index.</summary>
    private nsoftware.core.j2cs.ibo11n GetOpenOrderField(int index, nsoftware.core.j2cs.ibo11n field, bool required)
    {
      // Valid indexes run from 1 to x(); the path is gathered from "/OOS/[", the index, "]/" and
      // the field.
      if (index < 1 || index > x())
      {
        throw new ibo11bp(202, nsoftware.core.j2cs.ibo11n.a("Open Order index out of range."));
      }
      ibo11g path = new ibo11g();
      path.a(nsoftware.core.j2cs.ibo11n.a("/OOS/["));
      path.c(index);
      path.e(nsoftware.core.j2cs.ibo11n.a("]/"));
      path.e(field);
      nsoftware.core.j2cs.ibo11n result = a(openOrders, path.c(), required);
      return result;
    }

    /// <summary>Returns the aggregate of the open order with the given 1-based index.</summary>
    public nsoftware.core.j2cs.ibo11n b(int index)
    {
      // Bounded by x(), like GetOpenOrderField.
      if (index < 1 || index > x())
      {
        throw new ibo11bp(202, nsoftware.core.j2cs.ibo11n.a("Transaction index out of range."));
      }
      ibo11g aggregate = new ibo11g();
      ibo11g path = new ibo11g();
      path.a(nsoftware.core.j2cs.ibo11n.a("/OOS/["));
      path.c(index);
      path.e(nsoftware.core.j2cs.ibo11n.a("]"));
      openOrders.j(path.c());
      ibo11b1.a(openOrders, openOrders.ad(), aggregate);
      nsoftware.core.j2cs.ibo11n result = aggregate.c();
      return result;
    }

    /// <summary>
    /// Open order fields under OO/ are read as required, except the memo.
    /// </summary>
    public nsoftware.core.j2cs.ibo11n ae(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetOpenOrderField(index, nsoftware.core.j2cs.ibo11n.a("OO/FITID"), true);
      return result;
    }

    /// <summary>Returns the security id of an open order as "type:id".</summary>
    public nsoftware.core.j2cs.ibo11n r(int index)
    {
      ibo11g builder = new ibo11g();
      builder.a(GetOpenOrderField(index, nsoftware.core.j2cs.ibo11n.a("OO/SECID/UNIQUEIDTYPE"), true));
      builder.e(nsoftware.core.j2cs.ibo11n.a(":"));
      builder.e(GetOpenOrderField(index, nsoftware.core.j2cs.ibo11n.a("OO/SECID/UNIQUEID"), true));
      nsoftware.core.j2cs.ibo11n result = builder.c();
      return result;
    }

    public nsoftware.core.j2cs.ibo11n av(int index)
    {
      nsoftware.core.j2cs.ibo11n result = i(GetOpenOrderField(index, nsoftware.core.j2cs.ibo11n.a("OO/DTPLACED"), true));
      return result;
    }

    public nsoftware.core.j2cs.ibo11n ac(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetOpenOrderField(index, nsoftware.core.j2cs.ibo11n.a("OO/UNITS"), true);
      return result;
    }

    public nsoftware.core.j2cs.ibo11n am(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetOpenOrderField(index, nsoftware.core.j2cs.ibo11n.a("OO/MEMO"), false);
      return result;
    }

    /// <summary>
    /// UNITTYPE, BUYTYPE and SELLTYPE are read directly under the item, not under OO/, with
    /// required set to false.
    /// </summary>
    public nsoftware.core.j2cs.ibo11n y(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetOpenOrderField(index, nsoftware.core.j2cs.ibo11n.a("UNITTYPE"), false);
      return result;
    }

    public nsoftware.core.j2cs.ibo11n ai(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetOpenOrderField(index, nsoftware.core.j2cs.ibo11n.a("BUYTYPE"), false);
      return result;
    }

    public nsoftware.core.j2cs.ibo11n ao(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetOpenOrderField(index, nsoftware.core.j2cs.ibo11n.a("SELLTYPE"), false);
      return result;
    }

    public nsoftware.core.j2cs.ibo11n au(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetOpenOrderField(index, nsoftware.core.j2cs.ibo11n.a("OO/SUBACCT"), true);
      return result;
    }

    public nsoftware.core.j2cs.ibo11n aa(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetOpenOrderField(index, nsoftware.core.j2cs.ibo11n.a("OO/DURATION"), true);
      return result;
    }

    public nsoftware.core.j2cs.ibo11n v(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetOpenOrderField(index, nsoftware.core.j2cs.ibo11n.a("OO/RESTRICTION"), true);
      return result;
    }

    /// <summary>Returns the index of the type of an open order; 255 for other types.</summary>
    public int a0(int index)
    {
      // Compares with OTHER first (255), then with the 11 open order tags; OOBUYSTOCK returns 4
      // and OOSELLSTOCK 9.
      SelectItem(openOrders, index, nsoftware.core.j2cs.ibo11n.a("/OOS/["));
      nsoftware.core.j2cs.ibo11n name = openOrders.ad();
      if (name.c("OTHER"))
      {
        return 255;
      }
      for (int i = 0; i < 11; i++)
      {
        if (name.c(nsoftware.core.j2cs.ibo11n.a(openOrderTypeTags[i])))
        {
          return i;
        }
      }
      return 255;
    }

    /// <summary>Returns the description of the type of an open order.</summary>
    public nsoftware.core.j2cs.ibo11n ap(int index)
    {
      // Returns the description at the matched index, so OOSELLMF gives Sell Mutual Fund.
      SelectItem(openOrders, index, nsoftware.core.j2cs.ibo11n.a("/OOS/["));
      nsoftware.core.j2cs.ibo11n name = openOrders.ad();
      if (name.c("OTHER"))
      {
        return otherOpenOrderType;
      }
      for (int i = 0; i < 11; i++)
      {
        if (name.c(nsoftware.core.j2cs.ibo11n.a(openOrderTypeTags[i])))
        {
          return openOrderTypeNames[i];
        }
      }
      return otherOpenOrderType;
    }

    /// <summary>
    /// These come from the INVBAL block in ak(), where availableCash, marginBalance and
    /// shortBalance are read with true and buyPower with false.
    /// </summary>
    public nsoftware.core.j2cs.ibo11n ah()
    {
      nsoftware.core.j2cs.ibo11n result = availableCash.c();
      return result;
    }

    public nsoftware.core.j2cs.ibo11n n()
    {
      nsoftware.core.j2cs.ibo11n result = marginBalance.c();
      return result;
    }

    public nsoftware.core.j2cs.ibo11n ae()
    {
      nsoftware.core.j2cs.ibo11n result = shortBalance.c();
      return result;
    }

    public nsoftware.core.j2cs.ibo11n ag()
    {
      nsoftware.core.j2cs.ibo11n result = buyPower.c();
      return result;
    }

    /// <summary>Returns the aggregate of the balance with the given 1-based index.</summary>
    public nsoftware.core.j2cs.ibo11n ag(int index)
    {
      // Valid indexes run from 1 to p(); balanceCount is assigned only when the response has a
      // BALLIST.
      if (index < 1 || index > p())
      {
        throw new ibo11bp(202, nsoftware.core.j2cs.ibo11n.a("Transaction index out of range."));
      }
      ibo11g aggregate = new ibo11g();
      ibo11g path = new ibo11g();
      path.a(nsoftware.core.j2cs.ibo11n.a("/BALS/["));
      path.c(index);
      path.e(nsoftware.core.j2cs.ibo11n.a("]"));
      balances.j(path.c());
      ibo11b1.a(balances, balances.ad(), aggregate);
      nsoftware.core.j2cs.ibo11n result = aggregate.c();
      return result;
    }

    /// <summary>Returns a field of the security with the given 1-based index.</summary>
    private nsoftware.core.j2cs.ibo11n GetSecurityField(int index, nsoftware.core.j2cs.ibo11n field, bool required)
    {
      // Valid indexes run from 1 to am(); the path is gathered from "/SECS/[", the index, "]/" and
      // the field.
      if (index < 1 || index > am())
      {
        throw new ibo11bp(202, nsoftware.core.j2cs.ibo11n.a("Securities index out of range."));
      }
      ibo11g path = new ibo11g();
      path.a(nsoftware.core.j2cs.ibo11n.a("/SECS/["));
      path.c(index);
      path.e(nsoftware.core.j2cs.ibo11n.a("]/"));
      path.e(field);
      nsoftware.core.j2cs.ibo11n result = a(securities, path.c(), required);
      return result;
    }

    /// <summary>Returns the aggregate of the security with the given 1-based index.</summary>
    public nsoftware.core.j2cs.ibo11n f(int index)
    {
      // Same aggregate steps, bounded by am().
      if (index < 1 || index > am())
      {
        throw new ibo11bp(202, nsoftware.core.j2cs.ibo11n.a("Transaction index out of range."));
      }
      ibo11g aggregate = new ibo11g();
      ibo11g path = new ibo11g();
      path.a(nsoftware.core.j2cs.ibo11n.a("/SECS/["));
      path.c(index);
      path.e(nsoftware.core.j2cs.ibo11n.a("]"));
      securities.j(path.c());
      ibo11b1.a(securities, securities.ad(), aggregate);
      nsoftware.core.j2cs.ibo11n result = aggregate.c();
      return result;
    }

    /// <summary>Returns the security id of a security as "type:id".</summary>
    public nsoftware.core.j2cs.ibo11n ad(int index)
    {
      // Type and id come from SECINFO/SECID, both read as required and joined with a colon.
      ibo11g builder = new ibo11g();
      builder.a(GetSecurityField(index, nsoftware.core.j2cs.ibo11n.a("SECINFO/SECID/UNIQUEIDTYPE"), true));
      builder.e(nsoftware.core.j2cs.ibo11n.a(":"));
      builder.e(GetSecurityField(index, nsoftware.core.j2cs.ibo11n.a("SECINFO/SECID/UNIQUEID"), true));
      nsoftware.core.j2cs.ibo11n result = builder.c();
      return result;
    }

    /// <summary>
    /// SECNAME is read as required; the other SECINFO fields below use required set to false.
    /// </summary>
    public nsoftware.core.j2cs.ibo11n n(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetSecurityField(index, nsoftware.core.j2cs.ibo11n.a("SECINFO/SECNAME"), true);
      return result;
    }

    public nsoftware.core.j2cs.ibo11n ak(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetSecurityField(index, nsoftware.core.j2cs.ibo11n.a("SECINFO/FIID"), false);
      return result;
    }

    public nsoftware.core.j2cs.ibo11n az(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetSecurityField(index, nsoftware.core.j2cs.ibo11n.a("SECINFO/TICKER"), false);
      return result;
    }

    public nsoftware.core.j2cs.ibo11n ab(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetSecurityField(index, nsoftware.core.j2cs.ibo11n.a("SECINFO/UNITPRICE"), false);
      return result;
    }

    public nsoftware.core.j2cs.ibo11n @as(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetSecurityField(index, nsoftware.core.j2cs.ibo11n.a("SECINFO/MEMO"), false);
      return result;
    }

    /// <summary>Returns the index of the type of a security; 255 for other types.</summary>
    public int m(int index)
    {
      // Compares with OTHER first (255), then with the 4 security tags; MFINFO returns 1 and
      // STOCKINFO 3.
      SelectItem(securities, index, nsoftware.core.j2cs.ibo11n.a("/SECS/["));
      nsoftware.core.j2cs.ibo11n name = securities.ad();
      if (name.c("OTHER"))
      {
        return 255;
      }
      for (int i = 0; i < 4; i++)
      {
        if (name.c(nsoftware.core.j2cs.ibo11n.a(securityTypeTags[i])))
        {
          return i;
        }
      }
      return 255;
    }

    /// <summary>Returns the description of the type of a security.</summary>
    public nsoftware.core.j2cs.ibo11n aj(int index)
    {
      // Returns the description at the matched index, so OPTINFO gives Option information.
      SelectItem(securities, index, nsoftware.core.j2cs.ibo11n.a("/SECS/["));
      nsoftware.core.j2cs.ibo11n name = securities.ad();
      if (name.c("OTHER"))
      {
        return otherSecurityType;
      }
      for (int i = 0; i < 4; i++)
      {
        if (name.c(nsoftware.core.j2cs.ibo11n.a(securityTypeTags[i])))
        {
          return securityTypeNames[i];
        }
      }
      return otherSecurityType;
    }

    /// <summary>
    /// YIELD is read directly under the item, not under SECINFO.
    /// </summary>
    public nsoftware.core.j2cs.ibo11n a1(int index)
    {
      nsoftware.core.j2cs.ibo11n result = GetSecurityField(index, nsoftware.core.j2cs.ibo11n.a("YIELD"), false);
      return result;
    }

    /// <summary>Returns the asset class of a security.</summary>
    public nsoftware.core.j2cs.ibo11n x(int index)
    {
      // The mutual fund asset class path is tried first, otherwise a bare ASSETCLASS; both are
      // read with required set to false, and since either branch calls GetSecurityField, the range
      // check applies on both.
      nsoftware.core.j2cs.ibo11n value = nsoftware.core.j2cs.ibo11n.a("");
      SelectItem(securities, index, nsoftware.core.j2cs.ibo11n.a("/SECS/["));
      if (securities.c(nsoftware.core.j2cs.ibo11n.a("MFINFO/MFASSETCLASS/PORTION/ASSETCLASS")))
      {
        value = GetSecurityField(index, nsoftware.core.j2cs.ibo11n.a("MFINFO/MFASSETCLASS/PORTION/ASSETCLASS"), false);
      }
      else
      {
        value = GetSecurityField(index, nsoftware.core.j2cs.ibo11n.a("ASSETCLASS"), false);
      }
      nsoftware.core.j2cs.ibo11n result = value;
      return result;
    }

    /// <summary>Performs initialization.</summary>
    private void Initialize()
    {
      // The template goes in before SetDefaults; the static constructor has already filled
      // requestTemplate before any instance can exist.
      requestBuilder.a(requestTemplate);
      SetDefaults();
    }

    /// <summary>Sets all properties to default values.</summary>
    private void SetDefaults()
    {
      // Calls each setter so the request settings match a freshly built object: the text setters,
      // then all four include flags set to true, matching the field initializers, then ai() for
      // the response state.
      f(nsoftware.core.j2cs.ibo11n.a(""));
      e(nsoftware.core.j2cs.ibo11n.a(""));
      c(nsoftware.core.j2cs.ibo11n.a(""));
      a(nsoftware.core.j2cs.ibo11n.a(""));
      d(true);
      b(true);
      b(nsoftware.core.j2cs.ibo11n.a(""));
      a(true);
      c(true);
      ai();
    }

    /// <summary> Clears the response values and lists.</summary>
    protected internal override void ai()
    {
      // Response text values are reset first, then every list including extraItems, then all five
      // counts, so after this call each count agrees with its list again.
      marketingInfo.a(nsoftware.core.j2cs.ibo11n.a(""));
      statementAsOf.a(nsoftware.core.j2cs.ibo11n.a(""));
      statementValue.a(nsoftware.core.j2cs.ibo11n.a(""));
      availableCash.a(nsoftware.core.j2cs.ibo11n.a(""));
      marginBalance.a(nsoftware.core.j2cs.ibo11n.a(""));
      shortBalance.a(nsoftware.core.j2cs.ibo11n.a(""));
      buyPower.a(nsoftware.core.j2cs.ibo11n.a(""));
      transactions.y();
      positions.y();
      openOrders.y();
      balances.y();
      securities.y();
      extraItems.y();
      transactionCount = 0;
      positionCount = 0;
      openOrderCount = 0;
      balanceCount = 0;
      securityCount = 0;
    }

    /// <summary>Returns the values that fill the placeholders of the request template.</summary>
    private nsoftware.core.j2cs.ibo11n[] BuildRequestValues()
    {
      // Index n of this array fills slot ~n~ of requestTemplate; values[0] comes from the base
      // ibo11at.i(), values[1] and values[2] from the broker and account getters.
      nsoftware.core.j2cs.ibo11n[] values = new nsoftware.core.j2cs.ibo11n[10];
      values[0] = ibo11at.i();
      values[1] = v();
      values[2] = af();
      // Each include flag becomes Y or N, so with includePositions false, slot 6 inside INCPOS
      // receives N.
      values[5] = nsoftware.core.j2cs.ibo11n.a(ad() ? "Y" : "N");
      values[6] = nsoftware.core.j2cs.ibo11n.a(k() ? "Y" : "N");
      values[8] = nsoftware.core.j2cs.ibo11n.a(ao() ? "Y" : "N");
      values[9] = nsoftware.core.j2cs.ibo11n.a(al() ? "Y" : "N");
      // One builder serves all three date elements; each branch starts with element.a, and its
      // text is taken with c() before the next date reuses it.
      ibo11g element = new ibo11g();
      // The DTSTART element, with its CRLF, is produced only when startDate.b() is positive; the
      // template has no DTSTART tag of its own, so the whole element comes from here or is absent.
      if (startDate.b() > 0)
      {
        element.a(nsoftware.core.j2cs.ibo11n.a("<DTSTART>"));
        element.e(startDate.c());
        element.e(nsoftware.core.j2cs.ibo11n.a("\r\n"));
      }
      else
      {
        element.a(nsoftware.core.j2cs.ibo11n.a(""));
      }
      values[3] = element.c();
      // Same pattern for DTEND, stored in slot 4.
      if (endDate.b() > 0)
      {
        element.a(nsoftware.core.j2cs.ibo11n.a("<DTEND>"));
        element.e(endDate.c());
        element.e(nsoftware.core.j2cs.ibo11n.a("\r\n"));
      }
      else
      {
        element.a(nsoftware.core.j2cs.ibo11n.a(""));
      }
      values[4] = element.c();
      // Same pattern for DTASOF, stored in slot 7, which sits inside INCPOS in the template.
      if (asOfDate.b() > 0)
      {
        element.a(nsoftware.core.j2cs.ibo11n.a("<DTASOF>"));
        element.e(asOfDate.c());
        element.e(nsoftware.core.j2cs.ibo11n.a("\r\n"));
      }
      else
      {
        element.a(nsoftware.core.j2cs.ibo11n.a(""));
      }
      values[7] = element.c();
      nsoftware.core.j2cs.ibo11n[] result = values;
      return result;
    }

    /// <summary> Writes the statement request.</summary>
    protected internal override void aj(ibo11g request)
    {
      // The count 10 must agree with the length of the values array and with the number of slot
      // markers in the template.
      requestBuilder.a(request, BuildRequestValues(), 10, false);
    }

    /// <summary>
    /// Public entry that only calls the base az().
    /// </summary>
    public void aj()
    {
      az();
    }

    /// <summary> Reads the statement response into the lists and values.</summary>
    protected internal override void ak()
    {
      // base.ak() runs first; the reads that follow use paths such as ../DTASOF and ../BROKERID
      // that are relative to one another, so their order cannot change without rewriting the
      // paths.
      base.ak();
      x(nsoftware.core.j2cs.ibo11n.a("/OFX/INVSTMTMSGSRSV1/[1]/"));
      // The last argument lines up with the required flag of the field helpers: MKTGINFO and,
      // further down, BUYPOWER get false, every other read true.
      a(statementValue, (ibo11an)lv, nsoftware.core.j2cs.ibo11n.a(""), true);
      a(statementAsOf, (ibo11an)lv, nsoftware.core.j2cs.ibo11n.a("../DTASOF"), true);
      a(marketingInfo, (ibo11an)lv, nsoftware.core.j2cs.ibo11n.a("../MKTGINFO"), false);
      // accountId and brokerId are written into the same fields the request setters use, so a
      // request built after a parse carries the response's identifiers.
      a(accountId, (ibo11an)lv, nsoftware.core.j2cs.ibo11n.a(""), true);
      a(brokerId, (ibo11an)lv, nsoftware.core.j2cs.ibo11n.a("../BROKERID"), true);
      lv.j(nsoftware.core.j2cs.ibo11n.a("../"));
      // Each group follows the same steps: a new ibo11b1 is given the target list through c and a
      // root name through a, copies from the response only when the matching lv.c check is true,
      // is called with b and the root name, and then the list's ac() becomes the count.
      ibo11b1 transactionCopier = new ibo11b1();
      transactionCopier.c(transactions);
      transactionCopier.a(nsoftware.core.j2cs.ibo11n.a("TXNS"));
      // When INVTRANLIST is present its DTSTART and DTEND overwrite startDate and endDate, the
      // same fields that feed slots 3 and 4 of the next request; when absent, those fields keep
      // their earlier values.
      if (lv.c(nsoftware.core.j2cs.ibo11n.a("../INVTRANLIST")))
      {
        lv.j(nsoftware.core.j2cs.ibo11n.a("../INVTRANLIST"));
        a(startDate, (ibo11an)lv, nsoftware.core.j2cs.ibo11n.a("DTSTART"), true);
        a(endDate, (ibo11an)lv, nsoftware.core.j2cs.ibo11n.a("../DTEND"), true);
        lv.j(nsoftware.core.j2cs.ibo11n.a(".."));
        // Transactions pass 3 here, while positions, balances, open orders and securities pass 1.
        transactionCopier.b((ibo11an)lv, 3);
      }
      // These steps run even when INVTRANLIST is missing, so transactionCount is reassigned on
      // every parse.
      transactionCopier.b(nsoftware.core.j2cs.ibo11n.a("TXNS"));
      transactions.j(nsoftware.core.j2cs.ibo11n.a("/TXNS"));
      transactionCount = transactions.ac();
      ibo11b1 positionCopier = new ibo11b1();
      positionCopier.c(positions);
      positionCopier.a(nsoftware.core.j2cs.ibo11n.a("POSS"));
      // Positions are copied from INVPOSLIST only when it is present, but positionCount is
      // reassigned either way.
      if (lv.c(nsoftware.core.j2cs.ibo11n.a("../INVPOSLIST")))
      {
        lv.j(nsoftware.core.j2cs.ibo11n.a("../INVPOSLIST"));
        positionCopier.b((ibo11an)lv, 1);
      }
      positionCopier.b(nsoftware.core.j2cs.ibo11n.a("POSS"));
      positions.j(nsoftware.core.j2cs.ibo11n.a("/POSS"));
      positionCount = positions.ac();
      // Unlike the other copiers, this one is given its BALS root name only inside the BALLIST
      // branch.
      ibo11b1 balanceCopier = new ibo11b1();
      balanceCopier.c(balances);
      // availableCash, marginBalance, shortBalance and buyPower are assigned only when INVBAL
      // exists; otherwise they keep what they held before, which is what ai() set if it ran since
      // the last parse.
      if (lv.c(nsoftware.core.j2cs.ibo11n.a("../INVBAL")))
      {
        lv.j(nsoftware.core.j2cs.ibo11n.a("../INVBAL"));
        a(availableCash, (ibo11an)lv, nsoftware.core.j2cs.ibo11n.a("AVAILCASH"), true);
        a(marginBalance, (ibo11an)lv, nsoftware.core.j2cs.ibo11n.a("../MARGINBALANCE"), true);
        a(shortBalance, (ibo11an)lv, nsoftware.core.j2cs.ibo11n.a("../SHORTBALANCE"), true);
        a(buyPower, (ibo11an)lv, nsoftware.core.j2cs.ibo11n.a("../BUYPOWER"), false);
        // balanceCount is assigned only inside this branch, so a response without BALLIST leaves
        // the earlier count in place.
        if (lv.c(nsoftware.core.j2cs.ibo11n.a("../BALLIST")))
        {
          balanceCopier.a(nsoftware.core.j2cs.ibo11n.a("BALS"));
          lv.j(nsoftware.core.j2cs.ibo11n.a("../BALLIST"));
          balanceCopier.b((ibo11an)lv, 1);
          balanceCopier.b(nsoftware.core.j2cs.ibo11n.a("BALS"));
          balances.j(nsoftware.core.j2cs.ibo11n.a("/BALS"));
          balanceCount = balances.ac();
        }
        lv.j(nsoftware.core.j2cs.ibo11n.a(".."));
      }
      ibo11b1 openOrderCopier = new ibo11b1();
      openOrderCopier.c(openOrders);
      openOrderCopier.a(nsoftware.core.j2cs.ibo11n.a("OOS"));
      // Open orders are copied from INVOOLIST only when it is present, but openOrderCount is
      // reassigned either way.
      if (lv.c(nsoftware.core.j2cs.ibo11n.a("../INVOOLIST")))
      {
        lv.j(nsoftware.core.j2cs.ibo11n.a("../INVOOLIST"));
        openOrderCopier.b((ibo11an)lv, 1);
      }
      openOrderCopier.b(nsoftware.core.j2cs.ibo11n.a("OOS"));
      openOrders.j(nsoftware.core.j2cs.ibo11n.a("/OOS"));
      openOrderCount = openOrders.ac();
      // The securities block starts from the path given in lv.j("/"), whereas the earlier groups
      // use paths relative to the statement entry.
      lv.j(nsoftware.core.j2cs.ibo11n.a("/"));
      ibo11b1 securityCopier = new ibo11b1();
      securityCopier.c(securities);
      securityCopier.a(nsoftware.core.j2cs.ibo11n.a("SECS"));
      if (lv.c(nsoftware.core.j2cs.ibo11n.a("")))
      {
        lv.j(nsoftware.core.j2cs.ibo11n.a(""));
        securityCopier.b((ibo11an)lv, 1);
      }
      // securityCount is reassigned after the copy on every parse.
      securityCopier.b(nsoftware.core.j2cs.ibo11n.a("SECS"));
      securities.j(nsoftware.core.j2cs.ibo11n.a("/SECS"));
      securityCount = securities.ac();
    }

    /// <summary>Passes parsed elements on to the owner.</summary>
    public override void be(nsoftware.core.j2cs.ibo11n name, int level, nsoftware.core.j2cs.ibo11n value, nsoftware.core.j2cs.ibo11n path)
    {
      // Only name, level and value go to owner.a; with no ibo11w owner, parsed elements are not
      // forwarded anywhere.
      if (owner != null)
      {
        owner.a(name, level, value);
      }
    }

    static ibo11ae()
    {
      // Each marker is a ~digit~ string, one per index of the array BuildRequestValues returns.
      requestIdSlot = nsoftware.core.j2cs.ibo11n.a("~0~");
      brokerIdSlot = nsoftware.core.j2cs.ibo11n.a("~1~");
      accountIdSlot = nsoftware.core.j2cs.ibo11n.a("~2~");
      startDateSlot = nsoftware.core.j2cs.ibo11n.a("~3~");
      endDateSlot = nsoftware.core.j2cs.ibo11n.a("~4~");
      includeTransactionsSlot = nsoftware.core.j2cs.ibo11n.a("~5~");
      includePositionsSlot = nsoftware.core.j2cs.ibo11n.a("~6~");
      asOfDateSlot = nsoftware.core.j2cs.ibo11n.a("~7~");
      includeOpenOrdersSlot = nsoftware.core.j2cs.ibo11n.a("~8~");
      includeBalanceSlot = nsoftware.core.j2cs.ibo11n.a("~9~");

      // The template is built piece by piece through ibo11n.a(template, piece): the request id
      // slot, BROKERID and ACCTID elements, an INCTRAN block with the start and end date slots and
      // an INCLUDE flag, INCOO, an INCPOS block with the as-of slot and its INCLUDE flag, then
      // INCBAL; element lines end with CRLF.
      nsoftware.core.j2cs.ibo11n template = nsoftware.core.j2cs.ibo11n.a("");
      template = nsoftware.core.j2cs.ibo11n.a(template, requestIdSlot);
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a("\r\n"));
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a(""));
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a(""));
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a("<BROKERID>"));
      template = nsoftware.core.j2cs.ibo11n.a(template, brokerIdSlot);
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a("\r\n"));
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a("<ACCTID>"));
      template = nsoftware.core.j2cs.ibo11n.a(template, accountIdSlot);
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a("\r\n"));
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a(""));
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a("<INCTRAN>\r\n"));
      // Date slots sit with no tags around them because BuildRequestValues supplies each whole
      // date element, tag and CRLF included, or leaves it out.
      template = nsoftware.core.j2cs.ibo11n.a(template, startDateSlot);
      template = nsoftware.core.j2cs.ibo11n.a(template, endDateSlot);
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a("<INCLUDE>"));
      template = nsoftware.core.j2cs.ibo11n.a(template, includeTransactionsSlot);
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a("\r\n"));
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a("</INCTRAN>\r\n"));
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a("<INCOO>"));
      template = nsoftware.core.j2cs.ibo11n.a(template, includeOpenOrdersSlot);
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a("\r\n"));
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a("<INCPOS>\r\n"));
      template = nsoftware.core.j2cs.ibo11n.a(template, asOfDateSlot);
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a("<INCLUDE>"));
      template = nsoftware.core.j2cs.ibo11n.a(template, includePositionsSlot);
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a("\r\n"));
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a("</INCPOS>\r\n"));
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a("<INCBAL>"));
      template = nsoftware.core.j2cs.ibo11n.a(template, includeBalanceSlot);
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a("\r\n"));
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a(""));
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a(""));
      template = nsoftware.core.j2cs.ibo11n.a(template, nsoftware.core.j2cs.ibo11n.a(""));
      requestTemplate = template;

      // The order here fixes the indexes al(int) returns, so adding or moving a tag changes
      // results for its callers and must be mirrored in transactionTypeNames and in the loop bound
      // of 21.
      nsoftware.core.j2cs.ibo11n[] items = new nsoftware.core.j2cs.ibo11n[21];
      items[0] = nsoftware.core.j2cs.ibo11n.a("BUYDEBT");
      items[1] = nsoftware.core.j2cs.ibo11n.a("BUYMF");
      items[2] = nsoftware.core.j2cs.ibo11n.a("BUYOPT");
      items[3] = nsoftware.core.j2cs.ibo11n.a("BUYOTHER");
      items[4] = nsoftware.core.j2cs.ibo11n.a("BUYSTOCK");
      items[5] = nsoftware.core.j2cs.ibo11n.a("CLOSUREOPT");
      items[6] = nsoftware.core.j2cs.ibo11n.a("INCOME");
      items[7] = nsoftware.core.j2cs.ibo11n.a("INVEXPENSE");
      items[8] = nsoftware.core.j2cs.ibo11n.a("");
      items[9] = nsoftware.core.j2cs.ibo11n.a("");
      items[10] = nsoftware.core.j2cs.ibo11n.a("MARGININTEREST");
      items[11] = nsoftware.core.j2cs.ibo11n.a("REINVEST");
      items[12] = nsoftware.core.j2cs.ibo11n.a("RETOFCAP");
      items[13] = nsoftware.core.j2cs.ibo11n.a("SELLDEBT");
      items[14] = nsoftware.core.j2cs.ibo11n.a("SELLMF");
      items[15] = nsoftware.core.j2cs.ibo11n.a("SELLOPT");
      items[16] = nsoftware.core.j2cs.ibo11n.a("SELLOTHER");
      items[17] = nsoftware.core.j2cs.ibo11n.a("SELLSTOCK");
      items[18] = nsoftware.core.j2cs.ibo11n.a("SPLIT");
      items[19] = nsoftware.core.j2cs.ibo11n.a("TRANSFER");
      items[20] = nsoftware.core.j2cs.ibo11n.a("INVBANKTRAN");
      transactionTypeTags = items;
      // Descriptions in the same order as the tags; at(int) returns entry i for tag i.
      items = new nsoftware.core.j2cs.ibo11n[21];
      items[0] = nsoftware.core.j2cs.ibo11n.a("Buy debt security");
      items[1] = nsoftware.core.j2cs.ibo11n.a("Buy mutual fund");
      items[2] = nsoftware.core.j2cs.ibo11n.a("Buy option");
      items[3] = nsoftware.core.j2cs.ibo11n.a("Buy other security type");
      items[4] = nsoftware.core.j2cs.ibo11n.a("Buy stock");
      items[5] = nsoftware.core.j2cs.ibo11n.a("Close a position for an option");
      items[6] = nsoftware.core.j2cs.ibo11n.a("Investment income realized as cash into the investment account");
      items[7] = nsoftware.core.j2cs.ibo11n.a("Misc. investment expense that is associated with a specific security");
      items[8] = nsoftware.core.j2cs.ibo11n.a("Journaling cash holdings between sub-accounts");
      items[9] = nsoftware.core.j2cs.ibo11n.a("Journaling security holdings between sub-accounts");
      items[10] = nsoftware.core.j2cs.ibo11n.a("Margin interest expense");
      items[11] = nsoftware.core.j2cs.ibo11n.a("Reinvestment of income");
      items[12] = nsoftware.core.j2cs.ibo11n.a("Return of capital");
      items[13] = nsoftware.core.j2cs.ibo11n.a("Sell debt security");
      items[14] = nsoftware.core.j2cs.ibo11n.a("Sell mutual fund");
      items[15] = nsoftware.core.j2cs.ibo11n.a("Sell option");
      items[16] = nsoftware.core.j2cs.ibo11n.a("Sell other type of security");
      items[17] = nsoftware.core.j2cs.ibo11n.a("Sell stock");
      items[18] = nsoftware.core.j2cs.ibo11n.a("Stock or Mutual Fund Split");
      items[19] = nsoftware.core.j2cs.ibo11n.a("Transfer holdings");
      items[20] = nsoftware.core.j2cs.ibo11n.a("Banking transaction");
      transactionTypeNames = items;
      otherTransactionType = nsoftware.core.j2cs.ibo11n.a("Other");
      // Position tags; ar(int) returns their positions 0 to 4 in this array.
      items = new nsoftware.core.j2cs.ibo11n[5];
      items[0] = nsoftware.core.j2cs.ibo11n.a("POSDEBT");
      items[1] = nsoftware.core.j2cs.ibo11n.a("POSMF");
      items[2] = nsoftware.core.j2cs.ibo11n.a("POSOPT");
      items[3] = nsoftware.core.j2cs.ibo11n.a("POSOTHER");
      items[4] = nsoftware.core.j2cs.ibo11n.a("POSSTOCK");
      positionTypeTags = items;
      items = new nsoftware.core.j2cs.ibo11n[5];
      items[0] = nsoftware.core.j2cs.ibo11n.a("Debt");
      items[1] = nsoftware.core.j2cs.ibo11n.a("Mutual Fund");
      items[2] = nsoftware.core.j2cs.ibo11n.a("Option");
      items[3] = nsoftware.core.j2cs.ibo11n.a("Other");
      items[4] = nsoftware.core.j2cs.ibo11n.a("Stock");
      positionTypeNames = items;
      otherPositionType = nsoftware.core.j2cs.ibo11n.a("Other");
      items = new nsoftware.core.j2cs.ibo11n[2];
      items[0] = nsoftware.core.j2cs.ibo11n.a("SHORT");
      items[1] = nsoftware.core.j2cs.ibo11n.a("LONG");
      holdingTypes = items;
      items = new nsoftware.core.j2cs.ibo11n[4];
      items[0] = nsoftware.core.j2cs.ibo11n.a("CASH");
      items[1] = nsoftware.core.j2cs.ibo11n.a("MARGIN");
      items[2] = nsoftware.core.j2cs.ibo11n.a("SHORT");
      items[3] = nsoftware.core.j2cs.ibo11n.a("OTHER");
      subAccountTypes = items;
      // Open order tags; a0(int) returns each tag's position in this array, and openOrderTypeNames
      // is read at that same position.
      items = new nsoftware.core.j2cs.ibo11n[11];
      items[0] = nsoftware.core.j2cs.ibo11n.a("OOBUYDEBT");
      items[1] = nsoftware.core.j2cs.ibo11n.a("OOBUYMF");
      items[2] = nsoftware.core.j2cs.ibo11n.a("OOBUYOPT");
      items[3] = nsoftware.core.j2cs.ibo11n.a("OOBUYOTHER");
      items[4] = nsoftware.core.j2cs.ibo11n.a("OOBUYSTOCK");
      items[5] = nsoftware.core.j2cs.ibo11n.a("OOSELLDEBT");
      items[6] = nsoftware.core.j2cs.ibo11n.a("OOSELLMF");
      items[7] = nsoftware.core.j2cs.ibo11n.a("OOSELLOPT");
      items[8] = nsoftware.core.j2cs.ibo11n.a("OOSELLOTHER");
      items[9] = nsoftware.core.j2cs.ibo11n.a("OOSELLSTOCK");
      items[10] = nsoftware.core.j2cs.ibo11n.a("");
      openOrderTypeTags = items;
      items = new nsoftware.core.j2cs.ibo11n[11];
      items[0] = nsoftware.core.j2cs.ibo11n.a("Buy Debt");
      items[1] = nsoftware.core.j2cs.ibo11n.a("Buy Mutual Fund");
      items[2] = nsoftware.core.j2cs.ibo11n.a("Buy Option");
      items[3] = nsoftware.core.j2cs.ibo11n.a("Buy Other");
      items[4] = nsoftware.core.j2cs.ibo11n.a("Buy Stock");
      items[5] = nsoftware.core.j2cs.ibo11n.a("Sell Debt");
      items[6] = nsoftware.core.j2cs.ibo11n.a("Sell Mutual Fund");
      items[7] = nsoftware.core.j2cs.ibo11n.a("Sell Option");
      items[8] = nsoftware.core.j2cs.ibo11n.a("Sell Other");
      items[9] = nsoftware.core.j2cs.ibo11n.a("Sell Stock");
      items[10] = nsoftware.core.j2cs.ibo11n.a("Switch to Mutual Fund");
      openOrderTypeNames = items;
      otherOpenOrderType = nsoftware.core.j2cs.ibo11n.a("Other");
      // Security tags; m(int) returns their positions 0 to 3 in this array.
      items = new nsoftware.core.j2cs.ibo11n[4];
      items[0] = nsoftware.core.j2cs.ibo11n.a("DEBTINFO");
      items[1] = nsoftware.core.j2cs.ibo11n.a("MFINFO");
      items[2] = nsoftware.core.j2cs.ibo11n.a("OPTINFO");
      items[3] = nsoftware.core.j2cs.ibo11n.a("STOCKINFO");
      securityTypeTags = items;
      items = new nsoftware.core.j2cs.ibo11n[4];
      items[0] = nsoftware.core.j2cs.ibo11n.a("Debt information");
      items[1] = nsoftware.core.j2cs.ibo11n.a("Mutual fund information");
      items[2] = nsoftware.core.j2cs.ibo11n.a("Option information");
      items[3] = nsoftware.core.j2cs.ibo11n.a("Stock information");
      securityTypeNames = items;
      otherSecurityType = nsoftware.core.j2cs.ibo11n.a("Other");
    }
  }
}

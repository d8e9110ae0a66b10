using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Web;
using System.Windows.Forms;
using System.Drawing.Design;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.IBizOFX {

    /// <summary>
    ///   The Invstatement component is used to download investment account statements from OFX servers.
    /// </summary>
    ///
    /// <remarks>
    ///    Field and values sent to the server must be set before calling <see cref="Invstatement.GetStatement">GetStatement</see>.
    ///    There are also methods for saving and loading data: <see cref="Invstatement.WriteOFXDataFile">WriteOFXDataFile</see> and <see cref="Invstatement.ReadOFXDataFile">ReadOFXDataFile</see>.
    /// </remarks>
    ///
    [DefaultEvent("OnSSLStatus")]
    [LicenseProvider(typeof(nsoftware.IBizOFX.InvstatementExtraValues))]
    public class Invstatement : Component, ibo11w {
      /// <summary>
      /// Holds all statement state. Every property, indexer and method of this class reads or
      /// writes through it.
      /// </summary>
      internal ibo11ae obj;
      /// <summary>
      /// Set only on the plain LicenseManager.Validate path. It is released in MyDispose.
      /// </summary>
      private License lob;
      /// <summary>
      /// Backing field for InvokeThrough. When it is null, events run on the calling thread.
      /// </summary>
      private Control invoker;
  
  #region HttpContext interface
  
    /// <summary>
    /// A private key for LicenseManager.LockContext. UnlockContext must be given the same object,
    /// so it lives in one static field.
    /// </summary>
    private static object licenseManagerLock = new object();
  
    /// <summary>
    /// HttpContext.Current is null outside an ASP.NET request.
    /// </summary>
    private static object GetHttpContextBase() {
      object ctx = HttpContext.Current;
      return ctx;
    }
  
    /// <summary>
    /// Any exception thrown while reading the context is treated as "no web context", so
    /// construction still goes ahead.
    /// </summary>
    private static object GetHttpContext() {
      try {
        return GetHttpContextBase();
      }
      catch { }
      return null;
    }
  
    /// <summary>
    /// A request counts as local when the caller's address equals the first address resolved for
    /// this host, or starts with 127.0.0. Any failure along the way, such as a failed DNS lookup or
    /// an empty address list, gives false.
    /// </summary>
    private static Boolean FromLocalHostBase() {
      object ctx = GetHttpContext();
      if (ctx != null) {
        try {
          HttpContext httpContext = (HttpContext)ctx;
          // Only the first resolved address is compared. A caller arriving on another local
          // address is not counted as local by this check.
          string localIP = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
          if (httpContext.Request.UserHostAddress.Equals(localIP))
            return true;
  
          if (httpContext.Request.UserHostAddress.StartsWith("127.0.0."))
            return true;
        }
        catch (Exception) {
        }
      }
  
      return false;
    }
  
    /// <summary>
    /// Outer guard, so a failure inside FromLocalHostBase still yields false instead of escaping
    /// from the constructor.
    /// </summary>
    private static Boolean FromLocalHost() {
      try {
        return FromLocalHostBase();
      }
      catch { }
      return false;
    }
  #endregion
  #region Default Constructor
  
    /// <summary>
    /// Same as passing no container and no init string. The full license check runs in that case.
    /// </summary>
    public Invstatement() : this(null, null)
    {
    }
  
    public Invstatement(IContainer container) : this(container, (string)null) {
    }
  
    public Invstatement(string initstr) : this(null, initstr) 
    {
    }
  
    /// <summary>
    /// Setup order matters. The core object and the indexers are created first, so later property
    /// access never meets a null obj. Next come the defaults, then the license check.
    /// </summary>
    public Invstatement(IContainer container, string initstr) {
      String initString = initstr;
      // Adding to the container lets the container dispose this component along with itself.
      if (container != null) container.Add(this);
      try {
        // This object is passed twice: once as the event sink (ibo11w) and once as the owner.
        obj = new ibo11ae(this, this);
        // Every indexer wraps the same obj. They read the current response, not a copy of it.
        TxAggregate = new TxAggregateIndexer(obj);
        TxDate = new TxDateIndexer(obj);
        TxSettlementDate = new TxSettlementDateIndexer(obj);
        TxFITID = new TxFITIDIndexer(obj);
        TxMemo = new TxMemoIndexer(obj);
        TxName = new TxNameIndexer(obj);
        TxSecurityId = new TxSecurityIdIndexer(obj);
        TxSubAccountFund = new TxSubAccountFundIndexer(obj);
        TxSubAccountSec = new TxSubAccountSecIndexer(obj);
        TxTotal = new TxTotalIndexer(obj);
        TxType = new TxTypeIndexer(obj);
        TxTypeDescription = new TxTypeDescriptionIndexer(obj);
        TxUnitPrice = new TxUnitPriceIndexer(obj);
        TxUnits = new TxUnitsIndexer(obj);
        PosAggregate = new PosAggregateIndexer(obj);
        PosDatePriceAsOf = new PosDatePriceAsOfIndexer(obj);
        PosHeldInAccount = new PosHeldInAccountIndexer(obj);
        PosMarketValue = new PosMarketValueIndexer(obj);
        PosMemo = new PosMemoIndexer(obj);
        PosPositionType = new PosPositionTypeIndexer(obj);
        PosSecurityId = new PosSecurityIdIndexer(obj);
        PosType = new PosTypeIndexer(obj);
        PosTypeDescription = new PosTypeDescriptionIndexer(obj);
        PosUnitPrice = new PosUnitPriceIndexer(obj);
        PosUnits = new PosUnitsIndexer(obj);
        OOAggregate = new OOAggregateIndexer(obj);
        OOBuyType = new OOBuyTypeIndexer(obj);
        OODatePlaced = new OODatePlacedIndexer(obj);
        OODuration = new OODurationIndexer(obj);
        OOFITID = new OOFITIDIndexer(obj);
        OOMemo = new OOMemoIndexer(obj);
        OORestriction = new OORestrictionIndexer(obj);
        OOSecurityId = new OOSecurityIdIndexer(obj);
        OOSellType = new OOSellTypeIndexer(obj);
        OOSubAccount = new OOSubAccountIndexer(obj);
        OOType = new OOTypeIndexer(obj);
        OOTypeDescription = new OOTypeDescriptionIndexer(obj);
        OOUnits = new OOUnitsIndexer(obj);
        OOUnitType = new OOUnitTypeIndexer(obj);
        BalAggregate = new BalAggregateIndexer(obj);
        SecAggregate = new SecAggregateIndexer(obj);
        SecAssetClass = new SecAssetClassIndexer(obj);
        SecFIId = new SecFIIdIndexer(obj);
        SecMemo = new SecMemoIndexer(obj);
        SecName = new SecNameIndexer(obj);
        SecSecurityId = new SecSecurityIdIndexer(obj);
        SecTicker = new SecTickerIndexer(obj);
        SecType = new SecTypeIndexer(obj);
        SecTypeDescription = new SecTypeDescriptionIndexer(obj);
        SecUnitPrice = new SecUnitPriceIndexer(obj);
        SecYield = new SecYieldIndexer(obj);
        
        // Resets every setting to empty (or its default) so each new instance starts the same
        // way. These values match the DefaultValue attributes on the properties.
        obj.f((ibo11n.a("")));
        obj.e((ibo11n.a("")));
        obj.c((ibo11n.a("")));
        obj.a((ibo11n.a("")));
        obj.b((ibo11n.a("")));
        obj.d(true);
        obj.b(true);
        obj.a(true);
        obj.c(true);
        obj.s((ibo11n.a("")));
        obj.m((ibo11n.a("")));
        obj.u((ibo11n.a("")));
        obj.w((ibo11n.a("")));
        obj.h((ibo11n.a("")));
        obj.k((ibo11n.a("")));
        obj.v((ibo11n.a("")));
        // A timeout of 60, matching the DefaultValue(60) on Timeout.
        obj.a6(60);
        // The certificate store defaults to the Windows "MY" store name, passed as bytes. Its
        // password, type and subject are cleared here.
        ((ibo11m)obj).n((ibo11b3.b(ibo11n.a("MY"))));
        obj.ap((ibo11n.a("")));
        obj.bg(((int)(0)));
        obj.p((ibo11n.a("")));
      
      } catch (ibo11bp) {
      }
      
      // A supplied init string is handed to ibo11a4.a, and the runtime LicenseManager checks below
      // are not run.
      if (initString != null) {
        ibo11a4.a(36, typeof(Invstatement), initString);
      }
      else if (!FromLocalHost()) {
        // Web requests at runtime are validated under a temporary LicenseContext. Anything else
        // calls LicenseManager.Validate directly and keeps the returned License.
        if (GetHttpContext() != null &&
            LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
          LicenseContext ctx, newctx = new ibo11cg();
          int DrmFlagValue = 0;
          // LicenseManager.CurrentContext is process-wide. The lock keeps two constructors from
          // swapping it at the same time.
          lock (typeof(LicenseManager)) {
            ctx = LicenseManager.CurrentContext;
            try {
              // The context has to be assigned before LockContext. Once locked, only the holder of
              // licenseManagerLock can change it.
              LicenseManager.CurrentContext = newctx;
              LicenseManager.LockContext(licenseManagerLock);
              LicenseManager.Validate(typeof(Invstatement), this);
            }
            catch (Exception) {
              // A failed validation is not thrown here. It is passed to ibo11a4.a together with
              // DrmFlagValue.
              ibo11a4.a(36, typeof(Invstatement), ref DrmFlagValue);
            }
            finally {
              // Unlock first, then restore the saved context, because setting CurrentContext while
              // it is locked is refused. The finally block restores it even when validation
              // throws.
              LicenseManager.UnlockContext(licenseManagerLock);
              LicenseManager.CurrentContext = ctx;
            }
          }
        }
        else
          lob = LicenseManager.Validate(typeof(Invstatement), this);
      }
    }
  #endregion

      #region Dispose
      
      /// <summary>
      /// Releases the license first, then the core object. lob is set to null, so a second call
      /// does not dispose it again.
      /// </summary>
      private void MyDispose() {
        if (lob != null) {
          lob.Dispose();
          lob = null;
        }
        obj.Dispose();
      }

      /// <summary>
      /// The finally block makes sure base.Dispose runs even if MyDispose throws.
      /// </summary>
      protected override void Dispose(bool disposing) {
        try {
          MyDispose();
        } finally {
          base.Dispose(disposing);
        }
      }
      #endregion

    [Editor(typeof(AboutInvstatementTypeEditor), typeof(UITypeEditor))]
    [ParenthesizePropertyName(true)]
    public string About {
      // Always empty. The property exists so the designer can show the About editor.
      get {
        return "";
      }
      set {
      }
    }

    /// <summary>If set to a valid Control, all event calls are synchronized through it.</summary>
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    [Browsable(true)]
    public Control InvokeThrough {
      get {
        return invoker;
      }
      set {
        invoker = value;
      }
    }

      #region Events

    ///<summary>Fired to indicate changes in connection state.</summary>
    public delegate void OnConnectionStatusHandler(object sender, InvstatementConnectionStatusEventArgs e);
    [Description("Fired to indicate changes in connection state.")]
    public event OnConnectionStatusHandler OnConnectionStatus;

    /// <summary>
    /// Raises OnConnectionStatus. The event args are built only when someone has subscribed.
    /// </summary>
    void ibo11w.a(ibo11n connectionEvent, int statusCode, ibo11n description) {
      if (OnConnectionStatus != null) {
        InvstatementConnectionStatusEventArgs e = new InvstatementConnectionStatusEventArgs();
        e._ConnectionEvent = ibo11n.a(connectionEvent);
        e._StatusCode = statusCode;
        e._Description = ibo11n.a(description);
        try {
          // When InvokeThrough is set and the current thread is not its UI thread, the handler is
          // marshalled to that thread and this thread blocks until it finishes.
          if (invoker != null && invoker.InvokeRequired) {
            IAsyncResult result = invoker.BeginInvoke(OnConnectionStatus, new object[]{this, e} );
            lock (this) {
              // Polls every 10 ms instead of blocking on the wait handle. Monitor.Wait releases
              // the lock on this during each wait.
              while (!result.IsCompleted) {
                System.Threading.Monitor.Wait(this, 10);
              }
            }
            // EndInvoke rethrows any exception from the handler, so it reaches the catch below
            // just like a direct call would.
            invoker.EndInvoke(result);
          } else {
            OnConnectionStatus(this, e);
          }
        } catch (Exception exc) {
          ibo11bp ep = new ibo11bp(exc);
          // The handler's exception is wrapped and rethrown unless obj.co() returns true, in which
          // case it is dropped.
          if (!obj.co())
            throw ep;
        }
      }
    }

    ///<summary>Information about errors during data delivery.</summary>
    public delegate void OnErrorHandler(object sender, InvstatementErrorEventArgs e);
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;

    /// <summary>
    /// Raises OnError. It uses the same marshalling and exception rules as OnConnectionStatus.
    /// </summary>
    private void RaiseError(int errorCode, ibo11n description) {
      if (OnError != null) {
        InvstatementErrorEventArgs e = new InvstatementErrorEventArgs();
        e._ErrorCode = errorCode;
        e._Description = ibo11n.a(description);
        try {
          if (invoker != null && invoker.InvokeRequired) {
            IAsyncResult result = invoker.BeginInvoke(OnError, new object[]{this, e} );
            lock (this) {
              while (!result.IsCompleted) {
                System.Threading.Monitor.Wait(this, 10);
              }
            }
            invoker.EndInvoke(result);
          } else {
            OnError(this, e);
          }
        } catch (Exception exc) {
          ibo11bp ep = new ibo11bp(exc);
          if (!obj.co())
            throw ep;
        }
      }
    }

    ///<summary>Fired after the server presents its certificate to the client.</summary>
    public delegate void OnSSLServerAuthenticationHandler(object sender, InvstatementSSLServerAuthenticationEventArgs e);
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

    /// <summary>
    /// Raises OnSSLServerAuthentication. accept is a one-element array, so the handler's decision
    /// can be passed back to the caller.
    /// </summary>
    void ibo11ak.u(byte[] certEncoded, ibo11n certSubject, ibo11n certIssuer, ibo11n status, bool[] accept) {
      if (OnSSLServerAuthentication != null) {
        InvstatementSSLServerAuthenticationEventArgs e = new InvstatementSSLServerAuthenticationEventArgs();
        e._CertEncodedB = certEncoded;
        e._CertSubject = ibo11n.a(certSubject);
        e._CertIssuer = ibo11n.a(certIssuer);
        e._Status = ibo11n.a(status);
        // Seeds Accept with the incoming value, so a handler that leaves it alone keeps the
        // component's own decision.
        e._Accept = accept[0];
        try {
          if (invoker != null && invoker.InvokeRequired) {
            IAsyncResult result = invoker.BeginInvoke(OnSSLServerAuthentication, new object[]{this, e} );
            lock (this) {
              while (!result.IsCompleted) {
                System.Threading.Monitor.Wait(this, 10);
              }
            }
            invoker.EndInvoke(result);
          } else {
            OnSSLServerAuthentication(this, e);
          }
        } catch (Exception exc) {
          ibo11bp ep = new ibo11bp(exc);
          if (!obj.co())
            throw ep;
        }
        // Runs after the try block, so the handler's Accept value is written back even when its
        // exception was dropped. It is not written back when the exception is rethrown.
        accept[0] = e._Accept;
      }
    }

    ///<summary>Shows the progress of the secure connection.</summary>
    public delegate void OnSSLStatusHandler(object sender, InvstatementSSLStatusEventArgs e);
    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus;

    /// <summary>
    /// Raises OnSSLStatus. It uses the same marshalling and exception rules as the other events.
    /// </summary>
    void ibo11ak.t(ibo11n message) {
      if (OnSSLStatus != null) {
        InvstatementSSLStatusEventArgs e = new InvstatementSSLStatusEventArgs();
        e._Message = ibo11n.a(message);
        try {
          if (invoker != null && invoker.InvokeRequired) {
            IAsyncResult result = invoker.BeginInvoke(OnSSLStatus, new object[]{this, e} );
            lock (this) {
              while (!result.IsCompleted) {
                System.Threading.Monitor.Wait(this, 10);
              }
            }
            invoker.EndInvoke(result);
          } else {
            OnSSLStatus(this, e);
          }
        } catch (Exception exc) {
          ibo11bp ep = new ibo11bp(exc);
          if (!obj.co())
            throw ep;
        }
      }
    }
      #endregion

    /// <summary>The account number used for the next statement download.</summary>
    [Description("The account number used for the next statement download.")]
    [DefaultValue("")]
    [Category("InvStatement")]
    [Browsable(true)]
    public string AccountId {
      get {
        String retVal = ibo11n.a(obj.af());
        return retVal;
      }
      set {
        try {
          obj.f((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>Identifier of the broker holding the account.</summary>
    [Description("Identifier of the broker holding the account.")]
    [DefaultValue("")]
    [Category("InvStatement")]
    [Browsable(true)]
    public string BrokerId {
      get {
        String retVal = ibo11n.a(obj.v());
        return retVal;
      }
      set {
        try {
          obj.e((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>Start date of requested transaction list.</summary>
    [Description("Start date of requested transaction list.")]
    [DefaultValue("")]
    [Category("InvStatement")]
    [Browsable(true)]
    public string StartDate {
      get {
        String retVal = ibo11n.a(obj.w());
        return retVal;
      }
      set {
        try {
          obj.c((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>End date of requested transaction list.</summary>
    [Description("End date of requested transaction list.")]
    [DefaultValue("")]
    [Category("InvStatement")]
    [Browsable(true)]
    public string EndDate {
      get {
        String retVal = ibo11n.a(obj.i());
        return retVal;
      }
      set {
        try {
          obj.a((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>The date as of which positions are requested.</summary>
    [Description("The date as of which positions are requested.")]
    [DefaultValue("")]
    [Category("InvStatement")]
    [Browsable(true)]
    public string PositionsAsOfDate {
      get {
        String retVal = ibo11n.a(obj.y());
        return retVal;
      }
      set {
        try {
          obj.b((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>Whether transactions are requested.</summary>
    [Description("Whether transactions are requested.")]
    [DefaultValue(true)]
    [Category("InvStatement")]
    [Browsable(true)]
    public bool IncludeTransactions {
      get {
        bool retVal = obj.ad();
        return retVal;
      }
      set {
        try {
          obj.d(value);
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>Whether positions are requested.</summary>
    [Description("Whether positions are requested.")]
    [DefaultValue(true)]
    [Category("InvStatement")]
    [Browsable(true)]
    public bool IncludePositions {
      get {
        bool retVal = obj.k();
        return retVal;
      }
      set {
        try {
          obj.b(value);
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>Whether open orders are requested.</summary>
    [Description("Whether open orders are requested.")]
    [DefaultValue(true)]
    [Category("InvStatement")]
    [Browsable(true)]
    public bool IncludeOpenOrders {
      get {
        bool retVal = obj.ao();
        return retVal;
      }
      set {
        try {
          obj.a(value);
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>Whether balances are requested.</summary>
    [Description("Whether balances are requested.")]
    [DefaultValue(true)]
    [Category("InvStatement")]
    [Browsable(true)]
    public bool IncludeBalance {
      get {
        bool retVal = obj.al();
        return retVal;
      }
      set {
        try {
          obj.c(value);
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>Date as of which the statement is given.</summary>
    [Description("Date as of which the statement is given.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("InvStatement")]
    [Browsable(true)]
    public string StatementDate {
      get {
        String retVal = ibo11n.a(obj.u());
        return retVal;
      }
    }
    /// <summary>Marketing information sent with the statement.</summary>
    [Description("Marketing information sent with the statement.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("InvStatement")]
    [Browsable(true)]
    public string MarketingInfo {
      get {
        String retVal = ibo11n.a(obj.ab());
        return retVal;
      }
    }
    /// <summary>Cash available in the account.</summary>
    [Description("Cash available in the account.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("InvStatement")]
    [Browsable(true)]
    public string AvailableCash {
      get {
        String retVal = ibo11n.a(obj.ah());
        return retVal;
      }
    }
    /// <summary>Margin balance of the account.</summary>
    [Description("Margin balance of the account.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("InvStatement")]
    [Browsable(true)]
    public string MarginBalance {
      get {
        String retVal = ibo11n.a(obj.n());
        return retVal;
      }
    }
    /// <summary>Market value of short positions.</summary>
    [Description("Market value of short positions.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("InvStatement")]
    [Browsable(true)]
    public string ShortBalance {
      get {
        String retVal = ibo11n.a(obj.ae());
        return retVal;
      }
    }
    /// <summary>Buying power of the account.</summary>
    [Description("Buying power of the account.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("InvStatement")]
    [Browsable(true)]
    public string BuyPower {
      get {
        String retVal = ibo11n.a(obj.ag());
        return retVal;
      }
    }
    /// <summary>Financial institution identifier.</summary>
    [Description("Financial institution identifier.")]
    [DefaultValue("")]
    [Category("InvStatement")]
    [Browsable(true)]
    public string FIId {
      get {
        String retVal = ibo11n.a(obj.a3());
        return retVal;
      }
      set {
        try {
          obj.s((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>Financial institution organization name.</summary>
    [Description("Financial institution organization name.")]
    [DefaultValue("")]
    [Category("InvStatement")]
    [Browsable(true)]
    public string FIOrganization {
      get {
        String retVal = ibo11n.a(obj.@as());
        return retVal;
      }
      set {
        try {
          obj.m((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>Financial institution URL.</summary>
    [Description("Financial institution URL.")]
    [DefaultValue("")]
    [Category("InvStatement")]
    [Browsable(true)]
    public string FIUrl {
      get {
        String retVal = ibo11n.a(obj.a1());
        return retVal;
      }
      set {
        try {
          obj.u((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>OFX application identifier.</summary>
    [Description("OFX application identifier.")]
    [DefaultValue("")]
    [Category("InvStatement")]
    [Browsable(true)]
    public string OFXAppId {
      get {
        String retVal = ibo11n.a(obj.a2());
        return retVal;
      }
      set {
        try {
          obj.w((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>OFX application version.</summary>
    [Description("OFX application version.")]
    [DefaultValue("")]
    [Category("InvStatement")]
    [Browsable(true)]
    public string OFXAppVersion {
      get {
        String retVal = ibo11n.a(obj.ay());
        return retVal;
      }
      set {
        try {
          obj.h((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>User's password.</summary>
    [Description("User's password.")]
    [DefaultValue("")]
    [Category("InvStatement")]
    [Browsable(true)]
    public string OFXPassword {
      get {
        String retVal = ibo11n.a(obj.a0());
        return retVal;
      }
      set {
        try {
          obj.k((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>User's id.</summary>
    [Description("User's id.")]
    [DefaultValue("")]
    [Category("InvStatement")]
    [Browsable(true)]
    public string OFXUser {
      get {
        String retVal = ibo11n.a(obj.aw());
        return retVal;
      }
      set {
        try {
          obj.v((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>A timeout for the component.</summary>
    [Description("A timeout for the component.")]
    [DefaultValue(60)]
    [Category("InvStatement")]
    [Browsable(true)]
    public int Timeout {
      get {
        // The constructor sets this to 60.
        int retVal = obj.a7();
        return retVal;
      }
      set {
        try {
          obj.a6(value);
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.</summary>
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("InvStatement")]
    [Browsable(false)]
    public byte[] SSLAcceptServerCertB {
      // The byte and string forms share one store. Setting either one replaces the value of the
      // other.
      get {
        byte[] retVal = obj.by();
        return retVal;
      }
      set {
        try {
          ((ibo11m)obj).f(value);
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.</summary>
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(true)]
    public string SSLAcceptServerCert {
      get {
        String retVal = ibo11b.a(obj.by());
        return retVal;
      }
      set {
        try {
          ((ibo11m)obj).f(ibo11b.a((value)));
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>
    /// Copies length bytes starting at offset from value. The byte form and the string form then
    /// read back that same value.
    /// </summary>
    public void SetSSLAcceptServerCert(byte[] value, int offset, int length) {
      try {
        obj.c(value, offset, length);
      } catch (ibo11bp e) {
        throw new IBizOFXInvstatementException(e);
      }
    }
    /// <summary>The SSL certificate (PEM/base64 encoded).</summary>
    [Description("The SSL certificate (PEM/base64 encoded).")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("SSL")]
    [Browsable(false)]
    public byte[] SSLCertEncodedB {
      get {
        byte[] retVal = obj.b3();
        return retVal;
      }
      set {
        try {
          ((ibo11m)obj).d(value);
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>The SSL certificate (PEM/base64 encoded).</summary>
    [Description("The SSL certificate (PEM/base64 encoded).")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string SSLCertEncoded {
      get {
        String retVal = ibo11b.a(obj.b3());
        return retVal;
      }
      set {
        try {
          ((ibo11m)obj).d(ibo11b.a((value)));
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>
    /// Offset/length form of the SSLCertEncodedB setter.
    /// </summary>
    public void SetSSLCertEncoded(byte[] value, int offset, int length) {
      try {
        ((ibo11m)obj).a(value, offset, length);
      } catch (ibo11bp e) {
        throw new IBizOFXInvstatementException(e);
      }
    }
    /// <summary>The name of the certificate store for the client certificate.</summary>
    [Description("The name of the certificate store for the client certificate.")]
    [Category("SSL")]
    [Browsable(false)]
    public byte[] SSLCertStoreB {
      // The same store as SSLCertStore. The constructor sets it to the bytes of "MY".
      get {
        byte[] retVal = obj.o();
        return retVal;
      }
      set {
        try {
          ((ibo11m)obj).n(value);
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>The name of the certificate store for the client certificate.</summary>
    [Description("The name of the certificate store for the client certificate.")]
    [Browsable(true)]
    public string SSLCertStore {
      get {
        String retVal = ibo11b.a(obj.o());
        return retVal;
      }
      set {
        try {
          ((ibo11m)obj).n(ibo11b.a((value)));
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>
    /// Offset/length form of the SSLCertStoreB setter.
    /// </summary>
    public void SetSSLCertStore(byte[] value, int offset, int length) {
      try {
        obj.b(value, offset, length);
      } catch (ibo11bp e) {
        throw new IBizOFXInvstatementException(e);
      }
    }
    /// <summary>The password for the certificate store (if any).</summary>
    [Description("The password for the certificate store (if any).")]
    [DefaultValue("")]
    [Category("SSL")]
    [Browsable(true)]
    public string SSLCertStorePassword {
      get {
        String retVal = ibo11n.a(obj.ar());
        return retVal;
      }
      set {
        try {
          obj.ap((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>The type of certificate store for the client certificate.</summary>
    [Description("The type of certificate store for the client certificate.")]
    [DefaultValue(0)]
    [Category("InvStatement")]
    [Browsable(true)]
    public InvstatementSSLCertStoreTypes SSLCertStoreType {
      get {
        InvstatementSSLCertStoreTypes retVal = (InvstatementSSLCertStoreTypes)obj.aq();
        return retVal;
      }
      set {
        try {
          obj.bg((int)value);
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>The subject of the certificate used for client authentication.</summary>
    [Description("The subject of the certificate used for client authentication.")]
    [DefaultValue("")]
    [Category("SSL")]
    [Browsable(true)]
    public string SSLCertSubject {
      get {
        String retVal = ibo11n.a(obj.q());
        return retVal;
      }
      set {
        try {
          obj.p((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXInvstatementException(e);
        }
      }
    }
    /// <summary>The server certificate for the last established connection.</summary>
    [Description("The server certificate for the last established connection.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("InvStatement")]
    [Browsable(false)]
    public byte[] SSLServerCertB {
      // No setter. The value is taken from the last connection that was made.
      get {
        byte[] retVal = obj.ca();
        return retVal;
      }
    }
    /// <summary>The server certificate for the last established connection.</summary>
    [Description("The server certificate for the last established connection.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(true)]
    public string SSLServerCert {
      get {
        String retVal = ibo11b.a(obj.ca());
        return retVal;
      }
    }
    /// <summary>The verification status of the server certificate for the last established connection.</summary>
    [Description("The verification status of the server certificate for the last established connection.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("InvStatement")]
    [Browsable(true)]
    public string SSLServerCertStatus {
      get {
        String retVal = ibo11n.a(obj.b6());
        return retVal;
      }
    }
    #region Indexers
    /// <summary>The number of transactions in the statement.</summary>
    [Description("The number of transactions in the statement.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(0)]
    [Category("InvStatement")]
    [Browsable(true)]
    public int TxCount {
      get {
        int retVal = obj.aa();
        return retVal;
      }
    }
    public TxAggregateIndexer TxAggregate {
      get {return _TxAggregate;}
      set {_TxAggregate = value;}
    }
    private TxAggregateIndexer _TxAggregate;
    public class TxAggregateIndexer {
      private ibo11ae obj;
      internal TxAggregateIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of transaction aggregates.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.e(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public TxDateIndexer TxDate {
      get {return _TxDate;}
      set {_TxDate = value;}
    }
    private TxDateIndexer _TxDate;
    public class TxDateIndexer {
      private ibo11ae obj;
      internal TxDateIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of trade dates.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.aw(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public TxSettlementDateIndexer TxSettlementDate {
      get {return _TxSettlementDate;}
      set {_TxSettlementDate = value;}
    }
    private TxSettlementDateIndexer _TxSettlementDate;
    public class TxSettlementDateIndexer {
      private ibo11ae obj;
      internal TxSettlementDateIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of settlement dates.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.af(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public TxFITIDIndexer TxFITID {
      get {return _TxFITID;}
      set {_TxFITID = value;}
    }
    private TxFITIDIndexer _TxFITID;
    public class TxFITIDIndexer {
      private ibo11ae obj;
      internal TxFITIDIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of transaction ids.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.s(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public TxMemoIndexer TxMemo {
      get {return _TxMemo;}
      set {_TxMemo = value;}
    }
    private TxMemoIndexer _TxMemo;
    public class TxMemoIndexer {
      private ibo11ae obj;
      internal TxMemoIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of transaction memos.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.o(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public TxNameIndexer TxName {
      get {return _TxName;}
      set {_TxName = value;}
    }
    private TxNameIndexer _TxName;
    public class TxNameIndexer {
      private ibo11ae obj;
      internal TxNameIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of transaction names.</summary>
      /// <remarks>Read through ibo11ae.ay, the one transaction field reader of the core that is
      /// not already placed by the element paths it names (its own path literals are empty, so
      /// it answers empty unless the current transaction has text of its own).</remarks>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.ay(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public TxSecurityIdIndexer TxSecurityId {
      get {return _TxSecurityId;}
      set {_TxSecurityId = value;}
    }
    private TxSecurityIdIndexer _TxSecurityId;
    public class TxSecurityIdIndexer {
      private ibo11ae obj;
      internal TxSecurityIdIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of security ids (type:id).</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.q(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public TxSubAccountFundIndexer TxSubAccountFund {
      get {return _TxSubAccountFund;}
      set {_TxSubAccountFund = value;}
    }
    private TxSubAccountFundIndexer _TxSubAccountFund;
    public class TxSubAccountFundIndexer {
      private ibo11ae obj;
      internal TxSubAccountFundIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of sub-accounts the cash comes from or goes to.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.z(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public TxSubAccountSecIndexer TxSubAccountSec {
      get {return _TxSubAccountSec;}
      set {_TxSubAccountSec = value;}
    }
    private TxSubAccountSecIndexer _TxSubAccountSec;
    public class TxSubAccountSecIndexer {
      private ibo11ae obj;
      internal TxSubAccountSecIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of sub-accounts of the securities.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.u(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public TxTotalIndexer TxTotal {
      get {return _TxTotal;}
      set {_TxTotal = value;}
    }
    private TxTotalIndexer _TxTotal;
    public class TxTotalIndexer {
      private ibo11ae obj;
      internal TxTotalIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of transaction totals.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.d(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public TxTypeIndexer TxType {
      get {return _TxType;}
      set {_TxType = value;}
    }
    private TxTypeIndexer _TxType;
    public class TxTypeIndexer {
      private ibo11ae obj;
      internal TxTypeIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of transaction types.</summary>
      public InvstatementTxTypes this[int index] {
        get {
          try {
            InvstatementTxTypes retVal = (InvstatementTxTypes)obj.al(index);
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public TxTypeDescriptionIndexer TxTypeDescription {
      get {return _TxTypeDescription;}
      set {_TxTypeDescription = value;}
    }
    private TxTypeDescriptionIndexer _TxTypeDescription;
    public class TxTypeDescriptionIndexer {
      private ibo11ae obj;
      internal TxTypeDescriptionIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of type descriptions.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.at(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public TxUnitPriceIndexer TxUnitPrice {
      get {return _TxUnitPrice;}
      set {_TxUnitPrice = value;}
    }
    private TxUnitPriceIndexer _TxUnitPrice;
    public class TxUnitPriceIndexer {
      private ibo11ae obj;
      internal TxUnitPriceIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of unit prices.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.h(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public TxUnitsIndexer TxUnits {
      get {return _TxUnits;}
      set {_TxUnits = value;}
    }
    private TxUnitsIndexer _TxUnits;
    public class TxUnitsIndexer {
      private ibo11ae obj;
      internal TxUnitsIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of unit counts.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.t(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    /// <summary>The number of positions in the statement.</summary>
    [Description("The number of positions in the statement.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(0)]
    [Category("InvStatement")]
    [Browsable(true)]
    public int PosCount {
      get {
        int retVal = obj.ap();
        return retVal;
      }
    }
    public PosAggregateIndexer PosAggregate {
      get {return _PosAggregate;}
      set {_PosAggregate = value;}
    }
    private PosAggregateIndexer _PosAggregate;
    public class PosAggregateIndexer {
      private ibo11ae obj;
      internal PosAggregateIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of position aggregates.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.c(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public PosDatePriceAsOfIndexer PosDatePriceAsOf {
      get {return _PosDatePriceAsOf;}
      set {_PosDatePriceAsOf = value;}
    }
    private PosDatePriceAsOfIndexer _PosDatePriceAsOf;
    public class PosDatePriceAsOfIndexer {
      private ibo11ae obj;
      internal PosDatePriceAsOfIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of dates of the position prices.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.w(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public PosHeldInAccountIndexer PosHeldInAccount {
      get {return _PosHeldInAccount;}
      set {_PosHeldInAccount = value;}
    }
    private PosHeldInAccountIndexer _PosHeldInAccount;
    public class PosHeldInAccountIndexer {
      private ibo11ae obj;
      internal PosHeldInAccountIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of sub-accounts holding the positions.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.a2(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public PosMarketValueIndexer PosMarketValue {
      get {return _PosMarketValue;}
      set {_PosMarketValue = value;}
    }
    private PosMarketValueIndexer _PosMarketValue;
    public class PosMarketValueIndexer {
      private ibo11ae obj;
      internal PosMarketValueIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of market values.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.ax(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public PosMemoIndexer PosMemo {
      get {return _PosMemo;}
      set {_PosMemo = value;}
    }
    private PosMemoIndexer _PosMemo;
    public class PosMemoIndexer {
      private ibo11ae obj;
      internal PosMemoIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of position memos.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.p(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public PosPositionTypeIndexer PosPositionType {
      get {return _PosPositionType;}
      set {_PosPositionType = value;}
    }
    private PosPositionTypeIndexer _PosPositionType;
    public class PosPositionTypeIndexer {
      private ibo11ae obj;
      internal PosPositionTypeIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of position kinds (long or short).</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.ah(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public PosSecurityIdIndexer PosSecurityId {
      get {return _PosSecurityId;}
      set {_PosSecurityId = value;}
    }
    private PosSecurityIdIndexer _PosSecurityId;
    public class PosSecurityIdIndexer {
      private ibo11ae obj;
      internal PosSecurityIdIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of security ids (type:id).</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.aq(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public PosTypeIndexer PosType {
      get {return _PosType;}
      set {_PosType = value;}
    }
    private PosTypeIndexer _PosType;
    public class PosTypeIndexer {
      private ibo11ae obj;
      internal PosTypeIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of position types.</summary>
      public InvstatementPosTypes this[int index] {
        get {
          try {
            InvstatementPosTypes retVal = (InvstatementPosTypes)obj.ar(index);
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public PosTypeDescriptionIndexer PosTypeDescription {
      get {return _PosTypeDescription;}
      set {_PosTypeDescription = value;}
    }
    private PosTypeDescriptionIndexer _PosTypeDescription;
    public class PosTypeDescriptionIndexer {
      private ibo11ae obj;
      internal PosTypeDescriptionIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of position type descriptions.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.j(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public PosUnitPriceIndexer PosUnitPrice {
      get {return _PosUnitPrice;}
      set {_PosUnitPrice = value;}
    }
    private PosUnitPriceIndexer _PosUnitPrice;
    public class PosUnitPriceIndexer {
      private ibo11ae obj;
      internal PosUnitPriceIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of unit prices.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.l(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public PosUnitsIndexer PosUnits {
      get {return _PosUnits;}
      set {_PosUnits = value;}
    }
    private PosUnitsIndexer _PosUnits;
    public class PosUnitsIndexer {
      private ibo11ae obj;
      internal PosUnitsIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of unit counts.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.an(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    /// <summary>The number of open orders in the statement.</summary>
    [Description("The number of open orders in the statement.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(0)]
    [Category("InvStatement")]
    [Browsable(true)]
    public int OOCount {
      get {
        int retVal = obj.x();
        return retVal;
      }
    }
    public OOAggregateIndexer OOAggregate {
      get {return _OOAggregate;}
      set {_OOAggregate = value;}
    }
    private OOAggregateIndexer _OOAggregate;
    public class OOAggregateIndexer {
      private ibo11ae obj;
      internal OOAggregateIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of open order aggregates.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.b(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public OOBuyTypeIndexer OOBuyType {
      get {return _OOBuyType;}
      set {_OOBuyType = value;}
    }
    private OOBuyTypeIndexer _OOBuyType;
    public class OOBuyTypeIndexer {
      private ibo11ae obj;
      internal OOBuyTypeIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of buy types.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.ai(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public OODatePlacedIndexer OODatePlaced {
      get {return _OODatePlaced;}
      set {_OODatePlaced = value;}
    }
    private OODatePlacedIndexer _OODatePlaced;
    public class OODatePlacedIndexer {
      private ibo11ae obj;
      internal OODatePlacedIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of dates the orders were placed.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.av(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public OODurationIndexer OODuration {
      get {return _OODuration;}
      set {_OODuration = value;}
    }
    private OODurationIndexer _OODuration;
    public class OODurationIndexer {
      private ibo11ae obj;
      internal OODurationIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of order durations.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.aa(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public OOFITIDIndexer OOFITID {
      get {return _OOFITID;}
      set {_OOFITID = value;}
    }
    private OOFITIDIndexer _OOFITID;
    public class OOFITIDIndexer {
      private ibo11ae obj;
      internal OOFITIDIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of open order ids.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.ae(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public OOMemoIndexer OOMemo {
      get {return _OOMemo;}
      set {_OOMemo = value;}
    }
    private OOMemoIndexer _OOMemo;
    public class OOMemoIndexer {
      private ibo11ae obj;
      internal OOMemoIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of open order memos.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.am(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public OORestrictionIndexer OORestriction {
      get {return _OORestriction;}
      set {_OORestriction = value;}
    }
    private OORestrictionIndexer _OORestriction;
    public class OORestrictionIndexer {
      private ibo11ae obj;
      internal OORestrictionIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of order restrictions.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.v(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public OOSecurityIdIndexer OOSecurityId {
      get {return _OOSecurityId;}
      set {_OOSecurityId = value;}
    }
    private OOSecurityIdIndexer _OOSecurityId;
    public class OOSecurityIdIndexer {
      private ibo11ae obj;
      internal OOSecurityIdIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of security ids (type:id).</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.r(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public OOSellTypeIndexer OOSellType {
      get {return _OOSellType;}
      set {_OOSellType = value;}
    }
    private OOSellTypeIndexer _OOSellType;
    public class OOSellTypeIndexer {
      private ibo11ae obj;
      internal OOSellTypeIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of sell types.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.ao(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public OOSubAccountIndexer OOSubAccount {
      get {return _OOSubAccount;}
      set {_OOSubAccount = value;}
    }
    private OOSubAccountIndexer _OOSubAccount;
    public class OOSubAccountIndexer {
      private ibo11ae obj;
      internal OOSubAccountIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of sub-accounts.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.au(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public OOTypeIndexer OOType {
      get {return _OOType;}
      set {_OOType = value;}
    }
    private OOTypeIndexer _OOType;
    public class OOTypeIndexer {
      private ibo11ae obj;
      internal OOTypeIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of open order types.</summary>
      public InvstatementOOTypes this[int index] {
        get {
          try {
            InvstatementOOTypes retVal = (InvstatementOOTypes)obj.a0(index);
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public OOTypeDescriptionIndexer OOTypeDescription {
      get {return _OOTypeDescription;}
      set {_OOTypeDescription = value;}
    }
    private OOTypeDescriptionIndexer _OOTypeDescription;
    public class OOTypeDescriptionIndexer {
      private ibo11ae obj;
      internal OOTypeDescriptionIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of open order type descriptions.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.ap(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public OOUnitsIndexer OOUnits {
      get {return _OOUnits;}
      set {_OOUnits = value;}
    }
    private OOUnitsIndexer _OOUnits;
    public class OOUnitsIndexer {
      private ibo11ae obj;
      internal OOUnitsIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of unit counts.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.ac(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public OOUnitTypeIndexer OOUnitType {
      get {return _OOUnitType;}
      set {_OOUnitType = value;}
    }
    private OOUnitTypeIndexer _OOUnitType;
    public class OOUnitTypeIndexer {
      private ibo11ae obj;
      internal OOUnitTypeIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of unit types.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.y(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    /// <summary>The number of balances in the balance list.</summary>
    [Description("The number of balances in the balance list.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(0)]
    [Category("InvStatement")]
    [Browsable(true)]
    public int BalCount {
      get {
        int retVal = obj.p();
        return retVal;
      }
    }
    public BalAggregateIndexer BalAggregate {
      get {return _BalAggregate;}
      set {_BalAggregate = value;}
    }
    private BalAggregateIndexer _BalAggregate;
    public class BalAggregateIndexer {
      private ibo11ae obj;
      internal BalAggregateIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of balance aggregates.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.ag(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    /// <summary>The number of securities in the security list.</summary>
    [Description("The number of securities in the security list.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(0)]
    [Category("InvStatement")]
    [Browsable(true)]
    public int SecCount {
      get {
        int retVal = obj.am();
        return retVal;
      }
    }
    public SecAggregateIndexer SecAggregate {
      get {return _SecAggregate;}
      set {_SecAggregate = value;}
    }
    private SecAggregateIndexer _SecAggregate;
    public class SecAggregateIndexer {
      private ibo11ae obj;
      internal SecAggregateIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of security aggregates.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.f(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public SecAssetClassIndexer SecAssetClass {
      get {return _SecAssetClass;}
      set {_SecAssetClass = value;}
    }
    private SecAssetClassIndexer _SecAssetClass;
    public class SecAssetClassIndexer {
      private ibo11ae obj;
      internal SecAssetClassIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of asset classes.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.x(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public SecFIIdIndexer SecFIId {
      get {return _SecFIId;}
      set {_SecFIId = value;}
    }
    private SecFIIdIndexer _SecFIId;
    public class SecFIIdIndexer {
      private ibo11ae obj;
      internal SecFIIdIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of the institution's ids for the securities.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.ak(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public SecMemoIndexer SecMemo {
      get {return _SecMemo;}
      set {_SecMemo = value;}
    }
    private SecMemoIndexer _SecMemo;
    public class SecMemoIndexer {
      private ibo11ae obj;
      internal SecMemoIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of security memos.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.@as(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public SecNameIndexer SecName {
      get {return _SecName;}
      set {_SecName = value;}
    }
    private SecNameIndexer _SecName;
    public class SecNameIndexer {
      private ibo11ae obj;
      internal SecNameIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of security names.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.n(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public SecSecurityIdIndexer SecSecurityId {
      get {return _SecSecurityId;}
      set {_SecSecurityId = value;}
    }
    private SecSecurityIdIndexer _SecSecurityId;
    public class SecSecurityIdIndexer {
      private ibo11ae obj;
      internal SecSecurityIdIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of security ids (type:id).</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.ad(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public SecTickerIndexer SecTicker {
      get {return _SecTicker;}
      set {_SecTicker = value;}
    }
    private SecTickerIndexer _SecTicker;
    public class SecTickerIndexer {
      private ibo11ae obj;
      internal SecTickerIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of ticker symbols.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.az(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public SecTypeIndexer SecType {
      get {return _SecType;}
      set {_SecType = value;}
    }
    private SecTypeIndexer _SecType;
    public class SecTypeIndexer {
      private ibo11ae obj;
      internal SecTypeIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of security types.</summary>
      public InvstatementSecTypes this[int index] {
        get {
          try {
            InvstatementSecTypes retVal = (InvstatementSecTypes)obj.m(index);
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public SecTypeDescriptionIndexer SecTypeDescription {
      get {return _SecTypeDescription;}
      set {_SecTypeDescription = value;}
    }
    private SecTypeDescriptionIndexer _SecTypeDescription;
    public class SecTypeDescriptionIndexer {
      private ibo11ae obj;
      internal SecTypeDescriptionIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of security type descriptions.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.aj(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public SecUnitPriceIndexer SecUnitPrice {
      get {return _SecUnitPrice;}
      set {_SecUnitPrice = value;}
    }
    private SecUnitPriceIndexer _SecUnitPrice;
    public class SecUnitPriceIndexer {
      private ibo11ae obj;
      internal SecUnitPriceIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of unit prices.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.ab(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    public SecYieldIndexer SecYield {
      get {return _SecYield;}
      set {_SecYield = value;}
    }
    private SecYieldIndexer _SecYield;
    public class SecYieldIndexer {
      private ibo11ae obj;
      internal SecYieldIndexer(Object obj) {
        this.obj = (ibo11ae)obj;
      }
      /// <summary>Array of yields.</summary>
      public string this[int index] {
        get {
          try {
            String retVal = ibo11n.a(obj.a1(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXInvstatementException(e);
          }
        }
      }
    }
    #endregion
    /// <summary>Stores a configuration value.</summary>
    /// <param name='configurationString'>A string specifying the configuration value.</param>
    public string Config(string configurationString) {
      try {
        // The string is passed to the core as is. The core's reply is returned, and core errors
        // are wrapped.
        String retVal = ibo11n.a(obj.aw(ibo11n.a(configurationString)));
        return retVal;
      } catch (ibo11bp e) {
        throw new IBizOFXInvstatementException(e);
      }
    }
    /// <summary>Sends a Statement request to an OFX server; the server response is stored with the component.</summary>
    public void GetStatement() {
      try {
        // Blocks until the server replies or the request fails. Events may fire on this thread, or
        // through InvokeThrough, during the call, and the response replaces the Tx* and balance
        // values.
        obj.aj();
      } catch (ibo11bp e) {
        throw new IBizOFXInvstatementException(e);
      }
    }
    /// <summary>Writes the OFX data to a file.</summary>
    /// <param name='fileName'>The name of the file to write.</param>
    public void WriteOFXDataFile(string fileName) {
      try {
        // Saves the statement data held by the component.
        obj.g((ibo11n.a(fileName)));
      } catch (ibo11bp e) {
        throw new IBizOFXInvstatementException(e);
      }
    }
    /// <summary>Reads the OFX data from a file.</summary>
    /// <param name='fileName'>The name of the file to read.</param>
    public void ReadOFXDataFile(string fileName) {
      try {
        // Loads statement data from a file instead of from the server. The balance and Tx*
        // properties then read from that data.
        obj.n((ibo11n.a(fileName)));
      } catch (ibo11bp e) {
        throw new IBizOFXInvstatementException(e);
      }
    }
  }
}
/*
 * Wraps an internal engine object of type ibo11h in a Windows Forms Component that downloads OFX
 * bank statements and reports the results. The constructor creates the engine, seeds it with empty
 * strings, zeros, a timeout of 60 and a store name of "MY", and then runs license validation.
 * Every property and method forwards to that one engine, converting strings through ibo11n and
 * byte arrays through ibo11b, and rethrows engine ibo11bp exceptions as
 * IBizOFXBankstatementException. The engine calls back through the ibo11bm and ibo11ak interface
 * methods, which build event-args objects and raise the public events, optionally marshalled onto
 * a control's thread. Transaction fields are read through nested indexer classes that all hold the
 * same engine reference.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Web;
using System.Windows.Forms;
using System.Drawing.Design;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.IBizOFX {
    #region EventArg Classes

    ///<summary>
    ///   Used in the <see cref="Bankstatement.OnConnectionStatus">OnConnectionStatus</see> event of the <see cref="Bankstatement">Bankstatement</see> class.
    /// 
    ///<remarks> This event is fired to indicate changes in connection state.  </remarks>
    /// </summary>
    public class BankstatementConnectionStatusEventArgs : EventArgs {

        ///<summary>The type of connection event that has occurred.</summary>
        public string ConnectionEvent { get { return _ConnectionEvent; } }
        /// <summary>
        /// Backing field filled by the component's connection-status callback before any handler
        /// runs; it is internal, so handlers can only read the value.
        /// </summary>
        internal string _ConnectionEvent;
        ///<summary>Status code indicating the success or failure (and reason for failure) of the event.</summary>
        public int StatusCode { get { return _StatusCode; } }
        /// <summary>
        /// Set from the engine's statusCode argument without translation.
        /// </summary>
        internal int _StatusCode;
        ///<summary>The description of the event.</summary>
        public string Description { get { return _Description; } }
        /// <summary>
        /// Converted from the engine's ibo11n value through ibo11n.a before the event is raised.
        /// </summary>
        internal string _Description;

        /// <summary>
        /// Left empty because the raising code assigns every backing field directly after
        /// construction.
        /// </summary>
        public BankstatementConnectionStatusEventArgs() {
        }

    }

    ///<summary>
    ///   Used in the <see cref="Bankstatement.OnError">OnError</see> event of the <see cref="Bankstatement">Bankstatement</see> class.
    /// 
    ///<remarks> Information about errors during data delivery.  </remarks>
    /// </summary>
    public class BankstatementErrorEventArgs : EventArgs {

        ///<summary>The error code.</summary>
        public int ErrorCode { get { return _ErrorCode; } }
        /// <summary>
        /// Filled by the component's private error raiser from the engine's errorCode argument.
        /// </summary>
        internal int _ErrorCode;
        ///<summary>The description of the error.</summary>
        public string Description { get { return _Description; } }
        /// <summary>
        /// Converted from the engine's ibo11n description through ibo11n.a.
        /// </summary>
        internal string _Description;

        /// <summary>
        /// Left empty; the error raiser sets both fields right after constructing the object.
        /// </summary>
        public BankstatementErrorEventArgs() {
        }

    }

    ///<summary>
    ///   Used in the <see cref="Bankstatement.OnSSLServerAuthentication">OnSSLServerAuthentication</see> event of the <see cref="Bankstatement">Bankstatement</see> class.
    /// 
    ///<remarks> Fired after the server presents its certificate to the client. 
    /// 
    /// The parameters Status, CertSubject, and CertIssuer give information about the server certificate.  
    /// To allow a certificate that cannot be validated the Accept parameter can be set to True.
    /// </remarks>
    /// </summary>
    public class BankstatementSSLServerAuthenticationEventArgs : EventArgs {

        ///<summary>The certificate presented by the server (PEM/base64 encoded).</summary>
        public string CertEncoded { get { return CertEncodedB == null ? null : System.Text.Encoding.UTF8.GetString(CertEncodedB); } }
        /// <summary>
        /// Raw certificate bytes from the engine; CertEncoded decodes them as UTF-8 on each read
        /// and returns null when this is null.
        /// </summary>
        public byte[] CertEncodedB { get { return _CertEncodedB; } }
        /// <summary>
        /// Holds the same array the engine passed to the callback, not a separate buffer built
        /// here.
        /// </summary>
        internal byte[] _CertEncodedB;
        ///<summary>The subject of the certificate presented by the server.</summary>
        public string CertSubject { get { return _CertSubject; } }
        /// <summary>
        /// Converted from the engine's ibo11n value before the handler runs.
        /// </summary>
        internal string _CertSubject;
        ///<summary>The issuer of the certificate presented by the server.</summary>
        public string CertIssuer { get { return _CertIssuer; } }
        /// <summary>
        /// Converted from the engine's ibo11n value before the handler runs.
        /// </summary>
        internal string _CertIssuer;
        ///<summary>The validation status of the certificate.</summary>
        public string Status { get { return _Status; } }
        /// <summary>
        /// Converted from the engine's ibo11n value before the handler runs.
        /// </summary>
        internal string _Status;
        ///<summary>Set this parameter to TRUE to accept an unverifiable certificate.</summary>
        public bool Accept { get { return _Accept; } set { _Accept = value; } }
        /// <summary>
        /// Seeded from accept[0], so a handler sees the engine's current decision and may keep it
        /// or override it.
        /// </summary>
        internal bool _Accept;

        /// <summary>
        /// Left empty; the SSL authentication callback fills every field, including the initial
        /// Accept value.
        /// </summary>
        public BankstatementSSLServerAuthenticationEventArgs() {
        }

    }

    ///<summary>
    ///   Used in the <see cref="Bankstatement.OnSSLStatus">OnSSLStatus</see> event of the <see cref="Bankstatement">Bankstatement</see> class.
    /// 
    ///<remarks> Shows the progress of the secure connection.  </remarks>
    /// </summary>
    public class BankstatementSSLStatusEventArgs : EventArgs {

        ///<summary>The status message.</summary>
        public string Message { get { return _Message; } }
        /// <summary>
        /// Converted from the engine's ibo11n message before the handler runs.
        /// </summary>
        internal string _Message;

        /// <summary>
        /// Left empty; the SSL status callback sets the message after construction.
        /// </summary>
        public BankstatementSSLStatusEventArgs() {
        }

    }

    #endregion

    /// <summary>
    ///   The Bankstatement component is used to download bank account statements from OFX servers.
    /// </summary>
    ///
    /// <remarks>
    ///    Field and values sent to the server must be set before calling <see cref="Bankstatement.GetStatement">GetStatement</see>.
    ///    There are also methods for saving and loading data: <see cref="Bankstatement.WriteOFXDataFile">WriteOFXDataFile</see> and <see cref="Bankstatement.ReadOFXDataFile">ReadOFXDataFile</see>.
    /// </remarks>
    ///
    [DefaultEvent("OnSSLStatus")]
    [LicenseProvider(typeof(nsoftware.IBizOFX.BankstatementExtraValues))]
    public class Bankstatement : Component, ibo11bm {
      /// <summary>
      /// Engine instance created once in the constructor, shared by every indexer object and
      /// released in MyDispose; each property reads or writes through it.
      /// </summary>
      internal ibo11h obj;
      /// <summary>
      /// License object returned by LicenseManager.Validate on the non-web path; it stays null on
      /// the other paths and MyDispose disposes it if present.
      /// </summary>
      private License lob;
      /// <summary>
      /// Backing field of InvokeThrough; when it is null, events are raised on whatever thread the
      /// engine calls back on.
      /// </summary>
      private Control invoker;
  
  #region HttpContext interface
  
    /// <summary>
    /// Static key passed to LicenseManager.LockContext and UnlockContext, so only code holding this
    /// same object can unlock the temporary license context.
    /// </summary>
    private static object licenseManagerLock = new object();
  
    /// <summary>
    /// Returns HttpContext.Current, which is null outside an ASP.NET request; GetHttpContext wraps
    /// this call so that any failure in it is caught there.
    /// </summary>
    private static object GetHttpContextBase() {
      object ctx = HttpContext.Current;
      return ctx;
    }
  
    /// <summary>
    /// Swallows any exception and returns null, so callers only have to test for null.
    /// </summary>
    private static object GetHttpContext() {
      try {
        return GetHttpContextBase();
      }
      catch { }
      return null;
    }
  
    private static Boolean FromLocalHostBase() {
      object ctx = GetHttpContext();
      if (ctx != null) {
        try {
          HttpContext httpContext = (HttpContext)ctx;
          // Only the first entry of AddressList is compared, so a client that matches a different
          // local address does not count as local here.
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
    /// Second guard that turns any exception escaping FromLocalHostBase into false, so the
    /// constructor's license branch never throws from this check.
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
    /// Chains to the full constructor with no container and no init string, which leads to the
    /// license-manager path.
    /// </summary>
    public Bankstatement() : this(null, null)
    {
    }
  
    /// <summary>
    /// The (string) cast selects the (IContainer, string) overload for the null argument.
    /// </summary>
    public Bankstatement(IContainer container) : this(container, (string)null) {
    }
  
    /// <summary>
    /// Chains with no container; a non-null initstr takes the ibo11a4 branch instead of
    /// LicenseManager.
    /// </summary>
    public Bankstatement(string initstr) : this(null, initstr) 
    {
    }
  
    /// <summary>
    /// Builds the engine and seeds it first, then validates the license, so the properties are
    /// usable even when validation later throws.
    /// </summary>
    public Bankstatement(IContainer container, string initstr) {
      String initString = initstr;
      // Registering with the container means disposing the container also disposes this component.
      if (container != null) container.Add(this);
      try {
        // The indexers are created after the engine because each one captures this engine
        // reference in its constructor.
        obj = new ibo11h(this, this);
        TxAggregate = new TxAggregateIndexer(obj);
        TxAmount = new TxAmountIndexer(obj);
        TxCheckNumber = new TxCheckNumberIndexer(obj);
        TxDate = new TxDateIndexer(obj);
        TxDatePosted = new TxDatePostedIndexer(obj);
        TxFITID = new TxFITIDIndexer(obj);
        TxMemo = new TxMemoIndexer(obj);
        TxPayeeName = new TxPayeeNameIndexer(obj);
        TxType = new TxTypeIndexer(obj);
        TxTypeDescription = new TxTypeDescriptionIndexer(obj);
        
        // Seeds defaults through the same engine calls the setters use: AccountId "", AccountType
        // 0, BankId, FIId, FIOrganization, FIUrl, OFXAppId, OFXAppVersion, OFXPassword and OFXUser
        // "". These values match the DefaultValue attributes on those properties.
        obj.e((ibo11n.a("")));
        obj.e(((int)(0)));
        obj.a((ibo11n.a("")));
        obj.s((ibo11n.a("")));
        obj.m((ibo11n.a("")));
        obj.u((ibo11n.a("")));
        obj.w((ibo11n.a("")));
        obj.h((ibo11n.a("")));
        obj.k((ibo11n.a("")));
        obj.v((ibo11n.a("")));
        // Same call as the Timeout setter, which gives the default of 60 declared on that
        // property.
        obj.a6(60);
        ((ibo11m)obj).n((ibo11b3.b(ibo11n.a("MY"))));
        // Following the setters: SSLCertStorePassword "", SSLCertStoreType 0, SSLCertSubject "",
        // EndDate "" and StartDate "".
        obj.ap((ibo11n.a("")));
        obj.bg(((int)(0)));
        obj.p((ibo11n.a("")));
        obj.b((ibo11n.a("")));
        obj.c((ibo11n.a("")));
      
      } catch (ibo11bp) {
      }
      
      // An explicit init string goes to ibo11a4.a together with the class type, and LicenseManager
      // is not consulted on this branch.
      if (initString != null) {
        ibo11a4.a(11, typeof(Bankstatement), initString);
      }
      else if (!FromLocalHost()) {
        // Inside an ASP.NET request at runtime, validation runs under a temporary ibo11cg license
        // context; otherwise the current context is used directly.
        if (GetHttpContext() != null &&
            LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
          LicenseContext ctx, newctx = new ibo11cg();
          int DrmFlagValue = 0;
          // Locking on the LicenseManager type serialises the swap, validate and restore sequence,
          // so two threads cannot interleave their context changes.
          lock (typeof(LicenseManager)) {
            ctx = LicenseManager.CurrentContext;
            try {
              LicenseManager.CurrentContext = newctx;
              LicenseManager.LockContext(licenseManagerLock);
              LicenseManager.Validate(typeof(Bankstatement), this);
            }
            catch (Exception) {
              // A failed validation falls back to the ibo11a4.a overload that takes DrmFlagValue
              // by reference, instead of letting the exception escape the constructor.
              ibo11a4.a(11, typeof(Bankstatement), ref DrmFlagValue);
            }
            finally {
              // The context is unlocked before CurrentContext is restored, because LicenseManager
              // refuses to change CurrentContext while it is locked.
              LicenseManager.UnlockContext(licenseManagerLock);
              LicenseManager.CurrentContext = ctx;
            }
          }
        }
        else
          lob = LicenseManager.Validate(typeof(Bankstatement), this);
      }
    }
  #endregion

      #region Dispose
      
      /// <summary>
      /// Disposes the license first and clears the field so a repeated call skips it, then disposes
      /// the engine.
      /// </summary>
      private void MyDispose() {
        if (lob != null) {
          lob.Dispose();
          lob = null;
        }
        obj.Dispose();
      }

      /// <summary>
      /// The finally block makes base Component disposal run even when MyDispose throws.
      /// </summary>
      protected override void Dispose(bool disposing) {
        try {
          MyDispose();
        } finally {
          base.Dispose(disposing);
        }
      }
      #endregion

    /// <summary>
    /// Exists only so the designer can show AboutBankstatementTypeEditor; the getter always returns
    /// "" and the setter discards its value.
    /// </summary>
    [Editor(typeof(AboutBankstatementTypeEditor), typeof(UITypeEditor))]
    [ParenthesizePropertyName(true)]
    public string About {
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
      // Returns the control, if any, that the event raisers marshal through.
      get {
        return invoker;
      }
      // Takes effect from the next callback onward; raisers read invoker each time they fire.
      set {
        invoker = value;
      }
    }

      #region Events

    ///<summary>Fired to indicate changes in connection state.</summary>
    public delegate void OnConnectionStatusHandler(object sender, BankstatementConnectionStatusEventArgs e);
    /// <summary>
    /// Raised from the ibo11bm.b callback below.
    /// </summary>
    [Description("Fired to indicate changes in connection state.")]
    public event OnConnectionStatusHandler OnConnectionStatus;

    /// <summary>
    /// Builds the args only when a handler is attached. Across threads, it posts with BeginInvoke
    /// and then waits until the UI thread has finished the handler before returning to the engine.
    /// </summary>
    void ibo11bm.b(ibo11n connectionEvent, int statusCode, ibo11n description) {
      if (OnConnectionStatus != null) {
        BankstatementConnectionStatusEventArgs e = new BankstatementConnectionStatusEventArgs();
        e._ConnectionEvent = ibo11n.a(connectionEvent);
        e._StatusCode = statusCode;
        e._Description = ibo11n.a(description);
        try {
          if (invoker != null && invoker.InvokeRequired) {
            IAsyncResult result = invoker.BeginInvoke(OnConnectionStatus, new object[]{this, e} );
            // Monitor.Wait must be called while holding the lock; the 10 ms timeout lets the loop
            // recheck IsCompleted even when nothing pulses this object.
            lock (this) {
              while (!result.IsCompleted) {
                System.Threading.Monitor.Wait(this, 10);
              }
            }
            // EndInvoke rethrows any exception the handler threw on the control's thread, so it
            // reaches the same catch as a direct call.
            invoker.EndInvoke(result);
          } else {
            OnConnectionStatus(this, e);
          }
        } catch (Exception exc) {
          ibo11bp ep = new ibo11bp(exc);
          // A handler's exception is wrapped in ibo11bp and thrown back into the engine unless
          // obj.co() returns true, in which case it is dropped.
          if (!obj.co())
            throw ep;
        }
      }
    }

    ///<summary>Information about errors during data delivery.</summary>
    public delegate void OnErrorHandler(object sender, BankstatementErrorEventArgs e);
    /// <summary>
    /// Raised from the private raiser below, which follows the same dispatch rules as
    /// OnConnectionStatus.
    /// </summary>
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;

    /// <summary>
    /// Private raiser for OnError; when no handler is attached it does nothing.
    /// </summary>
    private void __ncf96c239aaa971e54d61130d(int errorCode, ibo11n description) {
      if (OnError != null) {
        BankstatementErrorEventArgs e = new BankstatementErrorEventArgs();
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
    public delegate void OnSSLServerAuthenticationHandler(object sender, BankstatementSSLServerAuthenticationEventArgs e);
    /// <summary>
    /// Raised from the ibo11ak.u callback below.
    /// </summary>
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

    /// <summary>
    /// The engine passes accept as a one-element array so the handler's decision can flow back to
    /// the caller through accept[0].
    /// </summary>
    void ibo11ak.u(byte[] certEncoded, ibo11n certSubject, ibo11n certIssuer, ibo11n status, bool[] accept) {
      if (OnSSLServerAuthentication != null) {
        BankstatementSSLServerAuthenticationEventArgs e = new BankstatementSSLServerAuthenticationEventArgs();
        e._CertEncodedB = certEncoded;
        e._CertSubject = ibo11n.a(certSubject);
        e._CertIssuer = ibo11n.a(certIssuer);
        e._Status = ibo11n.a(status);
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
        // Runs only when dispatch returns normally or co() suppressed the exception; when the
        // wrapped exception is thrown, accept[0] keeps the engine's value.
        accept[0] = e._Accept;
      }
    }

    ///<summary>Shows the progress of the secure connection.</summary>
    public delegate void OnSSLStatusHandler(object sender, BankstatementSSLStatusEventArgs e);
    /// <summary>
    /// Raised from the ibo11ak.t callback below.
    /// </summary>
    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus;

    /// <summary>
    /// Same dispatch as the other raisers, carrying only a message string.
    /// </summary>
    void ibo11ak.t(ibo11n message) {
      if (OnSSLStatus != null) {
        BankstatementSSLStatusEventArgs e = new BankstatementSSLStatusEventArgs();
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
    [Category("BankStatement")]
    [Browsable(true)]
    public string AccountId {
      // The getter calls obj.x and does not catch, so an ibo11bp from the engine would reach the
      // caller unwrapped; this holds for every getter that is not an indexer.
      get {
        String retVal = ibo11n.a(obj.x());
        return retVal;
      }
      // Setters convert through ibo11n.a and turn an engine ibo11bp into
      // IBizOFXBankstatementException; every settable property follows this pattern.
      set {
        try {
          obj.e((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>Indicates the type of bank account.</summary>
    [Description("Indicates the type of bank account.")]
    [DefaultValue(0)]
    [Category("BankStatement")]
    [Browsable(true)]
    public BankstatementAccountTypes AccountType {
      get {
        // Unchecked enum cast, so an engine integer with no matching BankstatementAccountTypes
        // member still comes back as that number.
        BankstatementAccountTypes retVal = (BankstatementAccountTypes)obj.k();
        return retVal;
      }
      set {
        try {
          // Calls obj.e with an int, the integer overload of the engine call AccountId uses with a
          // string.
          obj.e((int)value);
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>Amount of the available balance.</summary>
    [Description("Amount of the available balance.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("BankStatement")]
    [Browsable(true)]
    public string AvailableBalance {
      // Read-only and excluded from designer serialization; the value comes from the engine
      // through obj.ab.
      get {
        String retVal = ibo11n.a(obj.ab());
        return retVal;
      }
    }
    /// <summary>Date of the available balance.</summary>
    [Description("Date of the available balance.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("BankStatement")]
    [Browsable(true)]
    public string AvailableBalanceDate {
      // Read-only; obj.v with no argument is a separate engine member from the string overload
      // used by the OFXUser setter.
      get {
        String retVal = ibo11n.a(obj.v());
        return retVal;
      }
    }
    /// <summary>Number that identifies the bank.</summary>
    [Description("Number that identifies the bank.")]
    [DefaultValue("")]
    [Category("BankStatement")]
    [Browsable(true)]
    public string BankId {
      // Reads through obj.n with no argument; the constructor seeds the value with "" through
      // obj.a.
      get {
        String retVal = ibo11n.a(obj.n());
        return retVal;
      }
      set {
        try {
          obj.a((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>Financial institution identifier.</summary>
    [Description("Financial institution identifier.")]
    [DefaultValue("")]
    [Category("BankStatement")]
    [Browsable(true)]
    public string FIId {
      // Read through obj.a3 and written through obj.s.
      get {
        String retVal = ibo11n.a(obj.a3());
        return retVal;
      }
      set {
        try {
          obj.s((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>Financial institution organization name.</summary>
    [Description("Financial institution organization name.")]
    [DefaultValue("")]
    [Category("BankStatement")]
    [Browsable(true)]
    public string FIOrganization {
      // The getter calls the engine member named as, escaped with @ because as is a C# keyword.
      get {
        String retVal = ibo11n.a(obj.@as());
        return retVal;
      }
      set {
        try {
          obj.m((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>Financial institution URL.</summary>
    [Description("Financial institution URL.")]
    [DefaultValue("")]
    [Category("BankStatement")]
    [Browsable(true)]
    public string FIUrl {
      // Read through obj.a1 and written through obj.u.
      get {
        String retVal = ibo11n.a(obj.a1());
        return retVal;
      }
      set {
        try {
          obj.u((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>OFX application identifier.</summary>
    [Description("OFX application identifier.")]
    [DefaultValue("")]
    [Category("BankStatement")]
    [Browsable(true)]
    public string OFXAppId {
      // Read through obj.a2 and written through obj.w.
      get {
        String retVal = ibo11n.a(obj.a2());
        return retVal;
      }
      set {
        try {
          obj.w((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>OFX application version.</summary>
    [Description("OFX application version.")]
    [DefaultValue("")]
    [Category("BankStatement")]
    [Browsable(true)]
    public string OFXAppVersion {
      // Read through obj.ay and written through obj.h.
      get {
        String retVal = ibo11n.a(obj.ay());
        return retVal;
      }
      set {
        try {
          obj.h((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>User's password.</summary>
    [Description("User's password.")]
    [DefaultValue("")]
    [Category("BankStatement")]
    [Browsable(true)]
    public string OFXPassword {
      // Returns the stored password as a plain string through obj.a0.
      get {
        String retVal = ibo11n.a(obj.a0());
        return retVal;
      }
      set {
        try {
          obj.k((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>User's id.</summary>
    [Description("User's id.")]
    [DefaultValue("")]
    [Category("BankStatement")]
    [Browsable(true)]
    public string OFXUser {
      // Read through obj.aw with no argument; the string overload of aw is the one Config uses.
      get {
        String retVal = ibo11n.a(obj.aw());
        return retVal;
      }
      set {
        try {
          obj.v((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>A timeout for the component.</summary>
    [Description("A timeout for the component.")]
    [DefaultValue(60)]
    [Category("BankStatement")]
    [Browsable(true)]
    public int Timeout {
      // Reads back whatever was last written through obj.a6, starting with the 60 set in the
      // constructor.
      get {
        int retVal = obj.a7();
        return retVal;
      }
      set {
        try {
          obj.a6(value);
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.</summary>
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("BankStatement")]
    [Browsable(false)]
    public byte[] SSLAcceptServerCertB {
      // Byte view of the same engine value that SSLAcceptServerCert exposes as a string.
      get {
        byte[] retVal = obj.by();
        return retVal;
      }
      // Casts to ibo11m to reach that interface's f member, which takes a byte array.
      set {
        try {
          ((ibo11m)obj).f(value);
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.</summary>
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(true)]
    public string SSLAcceptServerCert {
      // String view that converts the engine's bytes through ibo11b.a, in both directions.
      get {
        String retVal = ibo11b.a(obj.by());
        return retVal;
      }
      set {
        try {
          ((ibo11m)obj).f(ibo11b.a((value)));
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>
    /// Passes the array, offset and length unchanged to obj.c, so only that slice of the caller's
    /// buffer is supplied.
    /// </summary>
    public void SetSSLAcceptServerCert(byte[] value, int offset, int length) {
      try {
        obj.c(value, offset, length);
      } catch (ibo11bp e) {
        throw new IBizOFXBankstatementException(e);
      }
    }
    /// <summary>The SSL certificate (PEM/base64 encoded).</summary>
    [Description("The SSL certificate (PEM/base64 encoded).")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("SSL")]
    [Browsable(false)]
    public byte[] SSLCertEncodedB {
      // Byte view of the client certificate that SSLCertEncoded exposes as a string.
      get {
        byte[] retVal = obj.b3();
        return retVal;
      }
      set {
        try {
          ((ibo11m)obj).d(value);
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>The SSL certificate (PEM/base64 encoded).</summary>
    [Description("The SSL certificate (PEM/base64 encoded).")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string SSLCertEncoded {
      // Converts through ibo11b.a like SSLAcceptServerCert; both share the engine's b3 value with
      // SSLCertEncodedB.
      get {
        String retVal = ibo11b.a(obj.b3());
        return retVal;
      }
      set {
        try {
          ((ibo11m)obj).d(ibo11b.a((value)));
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>
    /// Slice overload; passes the array, offset and length to ibo11m.a.
    /// </summary>
    public void SetSSLCertEncoded(byte[] value, int offset, int length) {
      try {
        ((ibo11m)obj).a(value, offset, length);
      } catch (ibo11bp e) {
        throw new IBizOFXBankstatementException(e);
      }
    }
    /// <summary>The name of the certificate store for the client certificate.</summary>
    [Description("The name of the certificate store for the client certificate.")]
    [Category("SSL")]
    [Browsable(false)]
    public byte[] SSLCertStoreB {
      // Byte view of the store name, which starts as "MY" after the constructor's call to
      // ibo11m.n.
      get {
        byte[] retVal = obj.o();
        return retVal;
      }
      set {
        try {
          ((ibo11m)obj).n(value);
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>The name of the certificate store for the client certificate.</summary>
    [Description("The name of the certificate store for the client certificate.")]
    [Browsable(true)]
    public string SSLCertStore {
      // String view of the same store name, converted through ibo11b.a.
      get {
        String retVal = ibo11b.a(obj.o());
        return retVal;
      }
      set {
        try {
          ((ibo11m)obj).n(ibo11b.a((value)));
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>
    /// Passes the array, offset and length to obj.b, which takes them as three arguments, unlike
    /// EndDate's single-string obj.b.
    /// </summary>
    public void SetSSLCertStore(byte[] value, int offset, int length) {
      try {
        obj.b(value, offset, length);
      } catch (ibo11bp e) {
        throw new IBizOFXBankstatementException(e);
      }
    }
    /// <summary>The password for the certificate store (if any).</summary>
    [Description("The password for the certificate store (if any).")]
    [DefaultValue("")]
    [Category("SSL")]
    [Browsable(true)]
    public string SSLCertStorePassword {
      // Read through obj.ar and written through obj.ap; the constructor seeds it with "".
      get {
        String retVal = ibo11n.a(obj.ar());
        return retVal;
      }
      set {
        try {
          obj.ap((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>The type of certificate store for the client certificate.</summary>
    [Description("The type of certificate store for the client certificate.")]
    [DefaultValue(0)]
    [Category("BankStatement")]
    [Browsable(true)]
    public BankstatementSSLCertStoreTypes SSLCertStoreType {
      // Unchecked cast from the engine integer, as with AccountType; the constructor seeds it with
      // 0 through obj.bg.
      get {
        BankstatementSSLCertStoreTypes retVal = (BankstatementSSLCertStoreTypes)obj.aq();
        return retVal;
      }
      set {
        try {
          obj.bg((int)value);
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>The subject of the certificate used for client authentication.</summary>
    [Description("The subject of the certificate used for client authentication.")]
    [DefaultValue("")]
    [Category("SSL")]
    [Browsable(true)]
    public string SSLCertSubject {
      // Read through obj.q and written through obj.p; the constructor seeds it with "".
      get {
        String retVal = ibo11n.a(obj.q());
        return retVal;
      }
      set {
        try {
          obj.p((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>The server certificate for the last established connection.</summary>
    [Description("The server certificate for the last established connection.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("BankStatement")]
    [Browsable(false)]
    public byte[] SSLServerCertB {
      // Read-only; comes from the engine through obj.ca.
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
      // String form of the same bytes as SSLServerCertB, converted through ibo11b.a.
      get {
        String retVal = ibo11b.a(obj.ca());
        return retVal;
      }
    }
    /// <summary>The verification status of the server certificate for the last established connection.</summary>
    [Description("The verification status of the server certificate for the last established connection.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("BankStatement")]
    [Browsable(true)]
    public string SSLServerCertStatus {
      // Read-only; the status text comes from obj.b6.
      get {
        String retVal = ibo11n.a(obj.b6());
        return retVal;
      }
    }
    /// <summary>Default currency for this statement.</summary>
    [Description("Default currency for this statement.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("BankStatement")]
    [Browsable(true)]
    public string DefaultCurrency {
      // Read-only; comes from obj.p with no argument, a separate engine member from the string
      // overload used by SSLCertSubject.
      get {
        String retVal = ibo11n.a(obj.p());
        return retVal;
      }
    }
    /// <summary>End date of statement requested.</summary>
    [Description("End date of statement requested.")]
    [DefaultValue("")]
    [Category("BankStatement")]
    [Browsable(true)]
    public string EndDate {
      // Stored as given; this wrapper applies no date format check before passing the string to
      // obj.b.
      get {
        String retVal = ibo11n.a(obj.i());
        return retVal;
      }
      set {
        try {
          obj.b((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    /// <summary>Amount of the ledger balance.</summary>
    [Description("Amount of the ledger balance.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("BankStatement")]
    [Browsable(true)]
    public string LedgerBalance {
      // Read-only; comes from obj.w with no argument.
      get {
        String retVal = ibo11n.a(obj.w());
        return retVal;
      }
    }
    /// <summary>Date of the ledger balance.</summary>
    [Description("Date of the ledger balance.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Category("BankStatement")]
    [Browsable(true)]
    public string LedgerBalanceDate {
      // Read-only; comes from obj.t.
      get {
        String retVal = ibo11n.a(obj.t());
        return retVal;
      }
    }
    /// <summary>Start date of requested transaction list.</summary>
    [Description("Start date of requested transaction list.")]
    [DefaultValue("")]
    [Category("BankStatement")]
    [Browsable(true)]
    public string StartDate {
      // Stored as given and passed to obj.c, like EndDate; the constructor seeds it with "".
      get {
        String retVal = ibo11n.a(obj.aa());
        return retVal;
      }
      set {
        try {
          obj.c((ibo11n.a(value)));
        } catch (ibo11bp e) {
          throw new IBizOFXBankstatementException(e);
        }
      }
    }
    
    #region Indexers
    /// <summary>
    /// The constructor assigns this property; the setter replaces the indexer object wholesale.
    /// </summary>
    public TxAggregateIndexer TxAggregate {
      get {return _TxAggregate;}
      set {_TxAggregate = value;}
    }
    /// <summary>
    /// Backing field that the TxAggregate property reads and writes.
    /// </summary>
    private TxAggregateIndexer _TxAggregate;
    /// <summary>
    /// Indexer over the engine; each read goes to obj.l(index) with no caching in this class.
    /// </summary>
    public class TxAggregateIndexer {
      private ibo11h obj;
      /// <summary>
      /// The argument is typed object and cast to ibo11h, so anything else throws
      /// InvalidCastException at construction.
      /// </summary>
      internal TxAggregateIndexer(Object obj) {
        this.obj = (ibo11h)obj;
      }
      /// <summary>Array of transaction aggregates.</summary>
      public string this[int index] {
        // The index goes to the engine unchanged; an ibo11bp raised for it becomes
        // IBizOFXBankstatementException.
        get {
          try {
            String retVal = ibo11n.a(obj.l(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXBankstatementException(e);
          }
        }
      }
    }
    /// <summary>
    /// The constructor assigns this property; the setter replaces the indexer object.
    /// </summary>
    public TxAmountIndexer TxAmount {
      get {return _TxAmount;}
      set {_TxAmount = value;}
    }
    /// <summary>
    /// Backing field that the TxAmount property reads and writes.
    /// </summary>
    private TxAmountIndexer _TxAmount;
    /// <summary>
    /// Each read calls obj.m(index) and converts the result through ibo11n.a.
    /// </summary>
    public class TxAmountIndexer {
      private ibo11h obj;
      /// <summary>
      /// Casts the shared engine reference, as TxAggregateIndexer does.
      /// </summary>
      internal TxAmountIndexer(Object obj) {
        this.obj = (ibo11h)obj;
      }
      /// <summary>Array of transaction amounts.</summary>
      public string this[int index] {
        // Engine errors are rethrown as IBizOFXBankstatementException, the same as in the other Tx
        // indexers.
        get {
          try {
            String retVal = ibo11n.a(obj.m(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXBankstatementException(e);
          }
        }
      }
    }
    /// <summary>
    /// The constructor assigns this property; the setter replaces the indexer object.
    /// </summary>
    public TxCheckNumberIndexer TxCheckNumber {
      get {return _TxCheckNumber;}
      set {_TxCheckNumber = value;}
    }
    /// <summary>
    /// Backing field that the TxCheckNumber property reads and writes.
    /// </summary>
    private TxCheckNumberIndexer _TxCheckNumber;
    /// <summary>
    /// Each read calls the integer overload obj.b(index), not the string overload EndDate uses.
    /// </summary>
    public class TxCheckNumberIndexer {
      private ibo11h obj;
      /// <summary>
      /// Casts the shared engine reference, as TxAggregateIndexer does.
      /// </summary>
      internal TxCheckNumberIndexer(Object obj) {
        this.obj = (ibo11h)obj;
      }
      /// <summary>Array of check numbers.</summary>
      public string this[int index] {
        // Engine errors are rethrown as IBizOFXBankstatementException.
        get {
          try {
            String retVal = ibo11n.a(obj.b(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXBankstatementException(e);
          }
        }
      }
    }
    /// <summary>The number of transaction aggregates in the response.</summary>
    [Description("The number of transaction aggregates in the response.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(0)]
    [Category("BankStatement")]
    [Browsable(true)]
    public int TxCount {
      // Each read calls obj.u with no argument and nothing is cached, so it reflects the engine's
      // current state.
      get {
        int retVal = obj.u();
        return retVal;
      }
    }
    /// <summary>
    /// The constructor assigns this property; the setter replaces the indexer object.
    /// </summary>
    public TxDateIndexer TxDate {
      get {return _TxDate;}
      set {_TxDate = value;}
    }
    /// <summary>
    /// Backing field that the TxDate property reads and writes.
    /// </summary>
    private TxDateIndexer _TxDate;
    /// <summary>
    /// Each read calls obj.f(index) and converts the result through ibo11n.a.
    /// </summary>
    public class TxDateIndexer {
      private ibo11h obj;
      /// <summary>
      /// Casts the shared engine reference, as TxAggregateIndexer does.
      /// </summary>
      internal TxDateIndexer(Object obj) {
        this.obj = (ibo11h)obj;
      }
      /// <summary>Array of transaction dates.</summary>
      public string this[int index] {
        // Engine errors are rethrown as IBizOFXBankstatementException.
        get {
          try {
            String retVal = ibo11n.a(obj.f(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXBankstatementException(e);
          }
        }
      }
    }
    /// <summary>
    /// The constructor assigns this property; the setter replaces the indexer object.
    /// </summary>
    public TxDatePostedIndexer TxDatePosted {
      get {return _TxDatePosted;}
      set {_TxDatePosted = value;}
    }
    /// <summary>
    /// Backing field that the TxDatePosted property reads and writes.
    /// </summary>
    private TxDatePostedIndexer _TxDatePosted;
    /// <summary>
    /// Each read calls the integer overload obj.n(index), distinct from the string overload
    /// ReadOFXDataFile uses.
    /// </summary>
    public class TxDatePostedIndexer {
      private ibo11h obj;
      /// <summary>
      /// Casts the shared engine reference, as TxAggregateIndexer does.
      /// </summary>
      internal TxDatePostedIndexer(Object obj) {
        this.obj = (ibo11h)obj;
      }
      /// <summary>Array of dates where transactions were posted to the account.</summary>
      public string this[int index] {
        // Engine errors are rethrown as IBizOFXBankstatementException.
        get {
          try {
            String retVal = ibo11n.a(obj.n(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXBankstatementException(e);
          }
        }
      }
    }
    /// <summary>
    /// The constructor assigns this property; the setter replaces the indexer object.
    /// </summary>
    public TxFITIDIndexer TxFITID {
      get {return _TxFITID;}
      set {_TxFITID = value;}
    }
    /// <summary>
    /// Backing field that the TxFITID property reads and writes.
    /// </summary>
    private TxFITIDIndexer _TxFITID;
    /// <summary>
    /// Each read calls the integer overload obj.h(index).
    /// </summary>
    public class TxFITIDIndexer {
      private ibo11h obj;
      /// <summary>
      /// Casts the shared engine reference, as TxAggregateIndexer does.
      /// </summary>
      internal TxFITIDIndexer(Object obj) {
        this.obj = (ibo11h)obj;
      }
      /// <summary>Array of transaction ids.</summary>
      public string this[int index] {
        // Engine errors are rethrown as IBizOFXBankstatementException.
        get {
          try {
            String retVal = ibo11n.a(obj.h(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXBankstatementException(e);
          }
        }
      }
    }
    /// <summary>
    /// The constructor assigns this property; the setter replaces the indexer object.
    /// </summary>
    public TxMemoIndexer TxMemo {
      get {return _TxMemo;}
      set {_TxMemo = value;}
    }
    /// <summary>
    /// Backing field that the TxMemo property reads and writes.
    /// </summary>
    private TxMemoIndexer _TxMemo;
    /// <summary>
    /// Each read calls the integer overload obj.d(index).
    /// </summary>
    public class TxMemoIndexer {
      private ibo11h obj;
      /// <summary>
      /// Casts the shared engine reference, as TxAggregateIndexer does.
      /// </summary>
      internal TxMemoIndexer(Object obj) {
        this.obj = (ibo11h)obj;
      }
      /// <summary>Array of transaction memos.</summary>
      public string this[int index] {
        // Engine errors are rethrown as IBizOFXBankstatementException.
        get {
          try {
            String retVal = ibo11n.a(obj.d(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXBankstatementException(e);
          }
        }
      }
    }
    /// <summary>
    /// The constructor assigns this property; the setter replaces the indexer object.
    /// </summary>
    public TxPayeeNameIndexer TxPayeeName {
      get {return _TxPayeeName;}
      set {_TxPayeeName = value;}
    }
    /// <summary>
    /// Backing field that the TxPayeeName property reads and writes.
    /// </summary>
    private TxPayeeNameIndexer _TxPayeeName;
    /// <summary>
    /// Each read calls the integer overload obj.o(index).
    /// </summary>
    public class TxPayeeNameIndexer {
      private ibo11h obj;
      /// <summary>
      /// Casts the shared engine reference, as TxAggregateIndexer does.
      /// </summary>
      internal TxPayeeNameIndexer(Object obj) {
        this.obj = (ibo11h)obj;
      }
      /// <summary>Array of payee names.</summary>
      public string this[int index] {
        // Engine errors are rethrown as IBizOFXBankstatementException.
        get {
          try {
            String retVal = ibo11n.a(obj.o(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXBankstatementException(e);
          }
        }
      }
    }
    /// <summary>
    /// The constructor assigns this property; the setter replaces the indexer object.
    /// </summary>
    public TxTypeIndexer TxType {
      get {return _TxType;}
      set {_TxType = value;}
    }
    /// <summary>
    /// Backing field that the TxType property reads and writes.
    /// </summary>
    private TxTypeIndexer _TxType;
    /// <summary>
    /// The only Tx indexer that returns an enum instead of a string.
    /// </summary>
    public class TxTypeIndexer {
      private ibo11h obj;
      /// <summary>
      /// Casts the shared engine reference, as TxAggregateIndexer does.
      /// </summary>
      internal TxTypeIndexer(Object obj) {
        this.obj = (ibo11h)obj;
      }
      /// <summary>Array of transaction types.</summary>
      public BankstatementTxTypes this[int index] {
        // Unchecked cast of obj.j(index) to BankstatementTxTypes, so an unmatched integer still
        // comes back as that number.
        get {
          try {
            BankstatementTxTypes retVal = (BankstatementTxTypes)obj.j(index);
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXBankstatementException(e);
          }
        }
      }
    }
    /// <summary>
    /// The constructor assigns this property; the setter replaces the indexer object.
    /// </summary>
    public TxTypeDescriptionIndexer TxTypeDescription {
      get {return _TxTypeDescription;}
      set {_TxTypeDescription = value;}
    }
    /// <summary>
    /// Backing field that the TxTypeDescription property reads and writes.
    /// </summary>
    private TxTypeDescriptionIndexer _TxTypeDescription;
    /// <summary>
    /// Each read calls the integer overload obj.c(index), distinct from the string overload
    /// StartDate uses.
    /// </summary>
    public class TxTypeDescriptionIndexer {
      private ibo11h obj;
      /// <summary>
      /// Casts the shared engine reference, as TxAggregateIndexer does.
      /// </summary>
      internal TxTypeDescriptionIndexer(Object obj) {
        this.obj = (ibo11h)obj;
      }
      /// <summary>Array of type descriptions.</summary>
      public string this[int index] {
        // Engine errors are rethrown as IBizOFXBankstatementException.
        get {
          try {
            String retVal = ibo11n.a(obj.c(index));
            return retVal;
          } catch (ibo11bp e) {
            throw new IBizOFXBankstatementException(e);
          }
        }
      }
    }
    #endregion
    /// <summary>Stores a configuration value.</summary>
    /// <param name='configurationString'>A string specifying the configuration value.</param>
    public string Config(string configurationString) {
      // Passes the whole string to the engine's aw overload and returns its reply converted back
      // through ibo11n.a.
      try {
        String retVal = ibo11n.a(obj.aw(ibo11n.a(configurationString)));
        return retVal;
      } catch (ibo11bp e) {
        throw new IBizOFXBankstatementException(e);
      }
    }
    /// <summary>Sends a Statement request to an OFX server; the server response is stored with the component.</summary>
    public void GetStatement() {
      // Runs the request through obj.y using the values currently set on the properties;
      // afterwards the balance properties and Tx indexers read whatever the engine then holds.
      try {
        obj.y();
      } catch (ibo11bp e) {
        throw new IBizOFXBankstatementException(e);
      }
    }
    /// <summary>Writes the OFX data to a file.</summary>
    /// <param name='fileName'>The name of the file to write.</param>
    public void WriteOFXDataFile(string fileName) {
      // The file name goes to obj.g through ibo11n.a; engine failures are rethrown as
      // IBizOFXBankstatementException.
      try {
        obj.g((ibo11n.a(fileName)));
      } catch (ibo11bp e) {
        throw new IBizOFXBankstatementException(e);
      }
    }
    /// <summary>Reads the OFX data from a file.</summary>
    /// <param name='fileName'>The name of the file to read.</param>
    public void ReadOFXDataFile(string fileName) {
      try {
        // Calls the string overload obj.n, separate from the integer overload TxDatePosted uses
        // and from the ibo11m.n byte overload.
        obj.n((ibo11n.a(fileName)));
      } catch (ibo11bp e) {
        throw new IBizOFXBankstatementException(e);
      }
    }
  }
}

namespace nsoftware.IBizOFX {
  using nsoftware.core;
  using nsoftware.core.j2cs;
  using j2cs = nsoftware.core.j2cs;
  using System;
  using System.Windows.Forms;
  
  
  using System.ComponentModel;
  using System.Net;
  using System.Drawing.Design;
  
  /// <summary>
  ///   The Fiprofile component is able to retrieve a financial institution's profile through OFX.
  /// </summary>
  /// <remarks>
  ///   <para> Fiprofile is able to retrieve a financial institution's profile through OFX.</para> <para>Before issuing a request the caller <b>must</b> set:     <ul><li> <b>FIId</b> - Fid of the Financial Institution, in addition  <b>OFXUser</b> and  <b>OFXPassword</b> can be set.</li>     <li> <b>FIOrganization</b> - "Org" value for the Financial Institution.</li>     <li> <b>FIUrl</b> - URL for the Financial Institution's OFX service.</li>     <li> <b>OFXAppId</b> - "AppID" used in the OFX message.</li>     <li> <b>OFXAppVersion</b> - "AppVer" used in the OFX message.</li></ul>              To submit the request the caller simply issues <b>GetProfile</b>.              When the GetProfile method completes, the financial institution profile is avaialable, and <b>WriteOFXDataFile</b> may be used to write this data to a .ofx file for local use.        
  ///   <table width="80%"><tr align="left"><td><p><b>Note:</b> The component can  communicate securely using TLS 1.0 or SSL 3.0. To use this feature Internet handler must be set to "nsoftware" before calling GetProfile.</p></td></tr></table></para>
  /// </remarks>
  [DefaultEvent("OnSSLStatus")]
  [LicenseProvider(typeof(nsoftware.IBizOFX.FiprofileExtraValues))]
  public class Fiprofile : Component, ibo11cp {
    
    #region Constructors
    private static readonly object licenseManagerLock = new Object();

    internal ibo11ar obj;

    private License lob = null;  // Run-time license holder

    /// <summary>
    /// HttpContext is touched only inside this method, so a failure to load System.Web, which
    /// happens when the method is compiled, appears as an exception at the call site in
    /// GetHttpContext.
    /// </summary>
    private static Object GetHttpContextBase() {
      object objHTTPCurrenBase = System.Web.HttpContext.Current;
      return objHTTPCurrenBase;
    }

    private static Object GetHttpContext() {
      // Any failure, including System.Web being unavailable, is reported as "no HTTP context"
      // (null).
      try { return GetHttpContextBase(); } catch { return null; }
    }

    /// <summary>
    /// This returns true only when a current HTTP request exists and its client address is local by
    /// one of the two tests below. Without an HTTP context it is always false.
    /// </summary>
    private static bool FromLocalHostBase() {
      object objHttp = GetHttpContext();
      if (objHttp != null) {
        try {
          System.Web.HttpContext objCurHttp = (System.Web.HttpContext)objHttp;
          // Only the first address that DNS returns for this host name is compared. A request
          // arriving on any other local address of the machine does not match this test.
          string localMachineAddress = 
            System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
          // UserHostAddress is compared as text, so the two values must have exactly the same form
          // to match.
          if (objCurHttp.Request.UserHostAddress.Equals(localMachineAddress)) { 
            return true;
          }
          else if (objCurHttp.Request.UserHostAddress.StartsWith("127.0.0.")) {
            return true;
          }
        } catch (Exception) {}
      }
      return false;
    }

    private static bool FromLocalHost() {
      // This is a second guard, so that nothing thrown while evaluating the local-host test can
      // escape into the constructor.
      try { return FromLocalHostBase(); } catch { return false; }
    }

    public Fiprofile() : this(null, null) { }
    public Fiprofile(IContainer container) : this(container, null) { }
    public Fiprofile(String initstr) : this(null, initstr) { }


    public Fiprofile(IContainer container, String initstr)  {
      // The init string is captured here and checked after the core object is configured, so
      // licensing runs on a fully built instance.
      String defaultInitstr = initstr;
      if (container != null) {
        // Adding the component to the container lets the container dispose it along with the form
        // or owner.
        container.Add(this);
      }
      
      try {
        // The wrapped object is created first because every indexer below is bound to this same
        // instance. A new obj would leave existing indexers reading the old one.
        this.obj = new ibo11ar(this, this);
        MessageSetAggregate 
	  = new MessageSetAggregateIndexer(this.obj);
        MessageSetLanguage 
	  = new MessageSetLanguageIndexer(this.obj);
        MessageSetName 
	  = new MessageSetNameIndexer(this.obj);
        MessageSetRecovery 
	  = new MessageSetRecoveryIndexer(this.obj);
        MessageSetRefresh 
	  = new MessageSetRefreshIndexer(this.obj);
        MessageSetSecurityLevel 
	  = new MessageSetSecurityLevelIndexer(this.obj);
        MessageSetServiceProvider 
	  = new MessageSetServiceProviderIndexer(this.obj);
        MessageSetSignOnRealm 
	  = new MessageSetSignOnRealmIndexer(this.obj);
        MessageSetSyncMode 
	  = new MessageSetSyncModeIndexer(this.obj);
        MessageSetTransportSecurity 
	  = new MessageSetTransportSecurityIndexer(this.obj);
        MessageSetURL 
	  = new MessageSetURLIndexer(this.obj);
        MessageSetVersion 
	  = new MessageSetVersionIndexer(this.obj);
        SignOnCaseSensitive 
	  = new SignOnCaseSensitiveIndexer(this.obj);
        SignOnCharType 
	  = new SignOnCharTypeIndexer(this.obj);
        SignOnFirstPINChange 
	  = new SignOnFirstPINChangeIndexer(this.obj);
        SignOnInfoAggregate 
	  = new SignOnInfoAggregateIndexer(this.obj);
        SignOnMaxPwdLength 
	  = new SignOnMaxPwdLengthIndexer(this.obj);
        SignOnMinPwdLength 
	  = new SignOnMinPwdLengthIndexer(this.obj);
        SignOnPINChange 
	  = new SignOnPINChangeIndexer(this.obj);
        SignOnRealm 
	  = new SignOnRealmIndexer(this.obj);
        SignOnSpaces 
	  = new SignOnSpacesIndexer(this.obj);
        SignOnSpecial 
	  = new SignOnSpecialIndexer(this.obj);
        // These calls store the defaults that the DefaultValue attributes below advertise, so the
        // designer's reset and serialization logic agree with the real state. Examples are 0 for
        // ClientRouting, 60 for Timeout and "20000101000000" for LastUpdate.
        this.obj.n(0);
        this.obj.s(j2cs.ibo11n.a(""));
        this.obj.m(j2cs.ibo11n.a(""));
        this.obj.u(j2cs.ibo11n.a(""));
        this.obj.w(j2cs.ibo11n.a(""));
        this.obj.h(j2cs.ibo11n.a(""));
        this.obj.k(j2cs.ibo11n.a(""));
        this.obj.v(j2cs.ibo11n.a(""));
        // This stores 60 seconds, matching DefaultValue(60) on Timeout.
        this.obj.a6(60);
        ((ibo11m)this.obj).n(ibo11b3.b(j2cs.ibo11n.a("MY")));
        this.obj.ap(j2cs.ibo11n.a(""));
        this.obj.bg(0);
        this.obj.p(j2cs.ibo11n.a(""));
        // This value matches DefaultValue("20000101000000") on LastUpdate, so a fresh component
        // reports the same value the designer treats as default.
        this.obj.a(j2cs.ibo11n.a("20000101000000"));
      }
      catch (ibo11bp) {
        // ignore it.
      }

      // Initiate runtime licensing from the init string if one was given
      if (defaultInitstr != null) {
        // When an init string is supplied, licensing uses it alone, and neither the local-host
        // check nor LicenseManager is consulted.
        core.ibo11a4.a(43, typeof(nsoftware.IBizOFX.Fiprofile), defaultInitstr);
      }
      else {
        // Requests judged to come from this machine return before any license check, so lob stays
        // null for them.
        if (FromLocalHost()) {
          return;
        }
        // The custom context is used only when an HTTP context exists and the manager is in
        // runtime mode. At design time, or outside a web request, the plain Validate below is
        // used.
        if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
          // LicenseManager.CurrentContext is process-wide state. Locking on the LicenseManager
          // type makes the swap, the validation and the restore one unit, so two components built
          // at once on different threads cannot overwrite each other's context.
          lock (typeof(LicenseManager)) {
            // The previous context is saved before anything changes so the finally block can put
            // it back whether Validate succeeds or throws.
            LicenseContext prevCtx = LicenseManager.CurrentContext;
            try {
              LicenseManager.CurrentContext = new core.ibo11cg();
              // LockContext and UnlockContext must receive the same object. Using the static
              // licenseManagerLock for both keeps them paired across every instance.
              LicenseManager.LockContext(licenseManagerLock);
              // On this web runtime path the returned license is not kept in lob, so MyDispose has
              // nothing to release for it.
              LicenseManager.Validate(typeof(nsoftware.IBizOFX.Fiprofile), this);
            } catch (Exception) {
              // When validation under the custom context fails, the exception is swallowed and
              // ibo11a4.a is called with the ref key instead. The constructor then finishes
              // normally; whatever the call writes into tmpRuntimeKey is not read afterwards.
              int tmpRuntimeKey = 0;
              core.ibo11a4.a(43, typeof(nsoftware.IBizOFX.Fiprofile), ref tmpRuntimeKey);
            } finally { 
              LicenseManager.UnlockContext(licenseManagerLock);
              LicenseManager.CurrentContext = prevCtx;
            }
          }
        } else {
          // This path covers non-web hosts and design time. Validate throws on failure, and that
          // exception leaves the constructor. On success the license is held in lob so MyDispose
          // can release it.
          lob = LicenseManager.Validate(typeof(nsoftware.IBizOFX.Fiprofile), this);
        }
      }
    }
    
    /// <summary>
    /// lob is released at most once, because it is set to null after disposal. obj.Dispose is
    /// called on every call to MyDispose.
    /// </summary>
    private void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
      this.obj.Dispose();
    }
    #endregion
    
    /// <summary>
    /// base.Dispose runs even if releasing the license or the core object throws, so the
    /// Component's own cleanup and Disposed notification are not skipped.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose();
      } finally {
        base.Dispose(disposing);
      }
    }
    
    #region Properties
    
    [ParenthesizePropertyName(true), 
    EditorAttribute(typeof(nsoftware.IBizOFX.AboutFiprofileTypeEditor), typeof(UITypeEditor))]
    public String About {
      // About always returns an empty string and its setter discards the value. The property
      // exists only to carry the designer editor attribute.
      get {
        String s = "";
        return s;
      }
      set {
      }
    }

    /// <summary>
    /// A null invoker means events are raised directly on whatever thread the core object calls
    /// from.
    /// </summary>
    private System.Windows.Forms.Control invoker = null;
    /// <summary>
    ///   If set to a valid Control, all event calls are synchronized through it.
    /// </summary>
    [Browsable(true),
     Description("If set to a valid Control, all event calls are synchronized through it.")]
    public  System.Windows.Forms.Control InvokeThrough {
      get { return invoker; }
      set { invoker = value; }
    }
    
    
    /// <summary>
    ///     Client routing capabilities of the Financial Institution.
    /// </summary>
    /// <remarks>
    ///   Possible values are:  
    /// <list>   <item>rcrNone (0) - No client routings are desired - this is the default.</item>   <item>rcrCustomer (1) - Provided based on the customer's request. Supported by 1.02 or greater.</item>   <item>rcrBank (2) - Provided based on what the bank requests. Supported by 1.02 or greater.</item>  </list>
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(0),
     Description("Client routing capabilities of the Financial Institution.")]
    public  FiprofileClientRoutings ClientRouting {
      get {
        // The stored int is cast to the enum without a range check, so an unnamed value comes back
        // as a bare number.
        FiprofileClientRoutings ret = (FiprofileClientRoutings)this.obj.k();
        return ret;
      }
      set {
        try {
          // The enum is passed as its int value. Any rejection of the value by obj is rethrown as
          // IBizOFXFiprofileException, the pattern every setter here follows.
          this.obj.n((int)value);
        }
        catch(ibo11bp e) {
          throw new IBizOFXFiprofileException(e);
        }
        
      }
    }
    
    /// <summary>
    ///     Financial institution identifier.
    /// </summary>
    /// <remarks>
    ///     This property specifies the client specific Id for the financial institution.   Typically this is the same as the FID.   For further information on determining what the SPId or FID of the 	  financial institution should be see OFX specification chapter 2.4.8.
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     Description("Financial institution identifier.")]
    public  String FIId {
      get {
        String ret = j2cs.ibo11n.a(this.obj.a3());
        return ret;
      }
      set {
        try {
          this.obj.s(j2cs.ibo11n.a(value));
        }
        catch(ibo11bp e) {
          throw new IBizOFXFiprofileException(e);
        }
        
      }
    }
    
    /// <summary>
    ///     Financial institution organization name.
    /// </summary>
    /// <remarks>
    ///     This property specifies this name of the organization providing the financial institution services.    This name is set by the financial institution and may vary from the common or commercial name of the financial 	  institution.
    ///     <p> 	This information will be returned by the FIProfile request if available from the financial institution. </p>
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     Description("Financial institution organization name.")]
    public  String FIOrganization {
      get {
        String ret = j2cs.ibo11n.a(this.obj.@as());
        return ret;
      }
      set {
        try {
          this.obj.m(j2cs.ibo11n.a(value));
        }
        catch(ibo11bp e) {
          throw new IBizOFXFiprofileException(e);
        }
        
      }
    }
    
    /// <summary>
    ///     Financial institution URL.
    /// </summary>
    /// <remarks>
    ///     This is the URL for receiving OFX requests by the financial institution. 
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     Description("Financial institution URL.")]
    public  String FIUrl {
      get {
        String ret = j2cs.ibo11n.a(this.obj.a1());
        return ret;
      }
      set {
        try {
          this.obj.u(j2cs.ibo11n.a(value));
        }
        catch(ibo11bp e) {
          throw new IBizOFXFiprofileException(e);
        }
        
      }
    }
    
    /// <summary>
    ///     OFX application identifier.
    /// </summary>
    /// <remarks>
    ///     This should match the value provided to the FI in subsequent OFX requests.  The value is used when the 	FI negotiates security with the client application.  
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     Description("OFX application identifier.")]
    public  String OFXAppId {
      get {
        String ret = j2cs.ibo11n.a(this.obj.a2());
        return ret;
      }
      set {
        try {
          this.obj.w(j2cs.ibo11n.a(value));
        }
        catch(ibo11bp e) {
          throw new IBizOFXFiprofileException(e);
        }
        
      }
    }
    
    /// <summary>
    ///     OFX application version.
    /// </summary>
    /// <remarks>
    ///     This should match the value provided to the FI in subsequent OFX requests. The value is used when the FI 	negotiates security with the client application.  
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     Description("OFX application version.")]
    public  String OFXAppVersion {
      get {
        String ret = j2cs.ibo11n.a(this.obj.ay());
        return ret;
      }
      set {
        try {
          this.obj.h(j2cs.ibo11n.a(value));
        }
        catch(ibo11bp e) {
          throw new IBizOFXFiprofileException(e);
        }
        
      }
    }
    
    /// <summary>
    ///     User's password.
    /// </summary>
    /// <remarks>
    ///     This identifies the user's password used with the financial institution. This can be overridden with 	SignOn.
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     Description("User's password.")]
    public  String OFXPassword {
      get {
        String ret = j2cs.ibo11n.a(this.obj.a0());
        return ret;
      }
      set {
        try {
          this.obj.k(j2cs.ibo11n.a(value));
        }
        catch(ibo11bp e) {
          throw new IBizOFXFiprofileException(e);
        }
        
      }
    }
    
    /// <summary>
    ///     User's id.
    /// </summary>
    /// <remarks>
    ///     This identifies the user's id used with the financial institution. This can be overridden with 	SignOn.
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     Description("User's id.")]
    public  String OFXUser {
      get {
        String ret = j2cs.ibo11n.a(this.obj.aw());
        return ret;
      }
      set {
        try {
          this.obj.v(j2cs.ibo11n.a(value));
        }
        catch(ibo11bp e) {
          throw new IBizOFXFiprofileException(e);
        }
        
      }
    }
    
    /// <summary>
    ///     A timeout for the component.
    /// </summary>
    /// <remarks>
    ///   A value of 0 indicates that no timeout should apply, and the component will block until an operation succeeds or an error occurs.  A positive value sets a timeout in seconds.  If the timeout expires, and the operation has not yet completed or failed, the component will fail with an error.  The events the component fires while waiting may be used to cancel the operation prior to the timeout expiring.  A negative value causes the component to wait for the operation to complete or fail.  The component will fire events while it is waiting.
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(60),
     Description("A timeout for the component.")]
    public  int Timeout {
      get {
        // Per the remarks, 0 means no timeout, a positive value is seconds, and a negative value
        // waits while events keep firing.
        int ret = this.obj.a7();
        return ret;
      }
      set {
        try {
          this.obj.a6(value);
        }
        catch(ibo11bp e) {
          throw new IBizOFXFiprofileException(e);
        }
        
      }
    }
    
    /// <summary>
    ///     Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
    /// </summary>
    /// <remarks>
    ///    This property is a PEM/base64 encoded certificate (OpenSSL supported format). The matching server certificate will be accepted unconditionally, without any further verification.    If this property is not set (default), the verification status of server certificate will be passed back to the application in the <b>status</b> parameter of the<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_SSLStatus.html" target = "_parent">OnSSLServerAuthentication</A> event.
    /// </remarks>
    [Browsable(false), Category("FIProfile"),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    public  byte[] SSLAcceptServerCertB {
      get {
        // The byte and string forms of this property read and write the same stored value through
        // by() and f(...). Setting either one replaces the other.
        byte[] ret = this.obj.by();
        return ret;
      }
      set {
        try {
          ((ibo11m)this.obj).f(value);
        }
        catch(ibo11bp e) {
          throw new IBizOFXFiprofileException(e);
        }
        
      }
    }
    
    /// <summary>
    ///     Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
    /// </summary>
    /// <remarks>
    ///    This property is a PEM/base64 encoded certificate (OpenSSL supported format). The matching server certificate will be accepted unconditionally, without any further verification.    If this property is not set (default), the verification status of server certificate will be passed back to the application in the <b>status</b> parameter of the<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_SSLStatus.html" target = "_parent">OnSSLServerAuthentication</A> event.
    /// </remarks>
    [Browsable(true),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    public  string SSLAcceptServerCert {
      get {
        // The string form is converted from the stored bytes on every read, so it always reflects
        // the latest byte value.
        string ret = j2cs.ibo11b.a(this.obj.by());
        return ret;
      }
      set {
        try {
          ((ibo11m)this.obj).f(j2cs.ibo11b.a(value));
        }
        catch(ibo11bp e) {
          throw new IBizOFXFiprofileException(e);
        }
        
      }
    }
    /// <summary>
    /// This sets the accepted certificate from part of a buffer. Offset and length are handed to
    /// obj unchecked here, so range errors come back as IBizOFXFiprofileException.
    /// </summary>
    public void SetSSLAcceptServerCert(byte[] value, int offset, int length) {
      try {
        ((ibo11m)this.obj).c(value, offset, length);
      }
      catch(ibo11bp e) {
        throw new IBizOFXFiprofileException(e);
      }
    }
    
    /// <summary>
    ///     The SSL certificate (PEM/base64 encoded).
    /// </summary>
    /// <remarks>
    ///     This is the certificate (PEM/base64 encoded).    It can be used to set a certificate for certain types of SSL authentication - see the<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#faq_SSLCertTypes.html" target = "_parent">SSLCertType </A> property for more information.    If the<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_SSLCertType.html" target = "_parent">SSLCertType</A> property is set and a matching certificate is found, SSLCertEncoded will be populated with the full certificate, including the public key.
    /// </remarks>
    [Browsable(false), Category("SSL"),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("The SSL certificate (PEM/base64 encoded).")]
    public  byte[] SSLCertEncodedB {
      get {
        // The byte and string forms share b3() as storage. Per the remarks, this is filled with
        // the full certificate when SSLCertType finds a match.
        byte[] ret = this.obj.b3();
        return ret;
      }
      set {
        try {
          ((ibo11m)this.obj).d(value);
        }
        catch(ibo11bp e) {
          throw new IBizOFXFiprofileException(e);
        }
        
      }
    }
    
    /// <summary>
    ///     The SSL certificate (PEM/base64 encoded).
    /// </summary>
    /// <remarks>
    ///     This is the certificate (PEM/base64 encoded).    It can be used to set a certificate for certain types of SSL authentication - see the<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#faq_SSLCertTypes.html" target = "_parent">SSLCertType </A> property for more information.    If the<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_SSLCertType.html" target = "_parent">SSLCertType</A> property is set and a matching certificate is found, SSLCertEncoded will be populated with the full certificate, including the public key.
    /// </remarks>
    [Browsable(false),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("The SSL certificate (PEM/base64 encoded).")]
    public  string SSLCertEncoded {
      get {
        string ret = j2cs.ibo11b.a(this.obj.b3());
        return ret;
      }
      set {
        try {
          ((ibo11m)this.obj).d(j2cs.ibo11b.a(value));
        }
        catch(ibo11bp e) {
          throw new IBizOFXFiprofileException(e);
        }
        
      }
    }
    /// <summary>
    /// This is the slice form of SSLCertEncoded; offset and length are checked only by obj.
    /// </summary>
    public void SetSSLCertEncoded(byte[] value, int offset, int length) {
      try {
        ((ibo11m)this.obj).a(value, offset, length);
      }
      catch(ibo11bp e) {
        throw new IBizOFXFiprofileException(e);
      }
    }
    
    /// <summary>
    ///     The name of the certificate store for the client certificate.
    /// </summary>
    /// <remarks>
    ///     The name of the certificate store for the client certificate. The<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_SSLCertStoreType.html" target = "_parent">SSLCertStoreType</A> property denotes the type of the certificate store  specified by<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_SSLCertStore.html" target = "_parent">SSLCertStore</A>. If the store is password protected, specify the password in<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_SSLCertStorePassword.html" target = "_parent">SSLCertStorePassword</A>.    <A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_SSLCertStore.html" target = "_parent">SSLCertStore</A> is used in conjunction with the<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_SSLCertType.html" target = "_parent">SSLCertType</A> and<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_SSLCertSubject.html" target = "_parent">SSLCertSubject</A> properties to specifacted. If multiple certificates with the same subject are found, the first one is used.    If the specified certificate is not found, an error is returned. The special value "*" means that all certificates present in the certificate store specified by<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_SSLCertStore.html" target = "_parent">SSLCertStore</A> will be tried until the server accepts one.
    /// </remarks>
    [Browsable(false), Category("SSL"),
     Description("The name of the certificate store for the client certificate.")]
    public  byte[] SSLCertStoreB {
      get {
        // SSLCertStoreB and SSLCertStore share one stored value. Per the remarks, how it is read,
        // as a name, a path or a blob, depends on SSLCertStoreType.
        byte[] ret = this.obj.o();
        return ret;
      }
      set {
        try {
          ((ibo11m)this.obj).n(value);
        }
        catch(ibo11bp e) {
          throw new IBizOFXFiprofileException(e);
        }
        
      }
    }
    
    /// <summary>
    ///     The name of the certificate store for the client certificate.
    /// </summary>
    /// <remarks>
    ///     The name of the certificate store for the client certificate. The<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_SSLCertStoreType.html" target = "_parent">SSLCertStoreType</A> property denotes the type of the certificate store  specified by<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_SSLCertStore.html" target = "_parent">SSLCertStore</A>. If the store is password protected, specify the password in<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_SSLCertStorePassword.html" target = "_parent">SSLCertStorePassword</A>.    <A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_SSLCertStore.html" target = "_parent">SSLCertStore</A> is used in conjunction with the<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_SSLCertType.html" target = "_parent">SSLCertType</A> and<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_SSLCertSubject.html" target = "_parent">SSLCertSubject</A> properties to specifacted. If multiple certificates with the same subject are found, the first one is used.    If the specified certificate is not found, an error is returned. The special value "*" means that all certificates present in the certificate store specified by<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_SSLCertStore.html" target = "_parent">SSLCertStore</A> will be tried until the server accepts one.
    /// </remarks>
    [Browsable(true),
     Description("The name of the certificate store for the client certificate.")]
    public  string SSLCertStore {
      get {
        string ret = j2cs.ibo11b.a(this.obj.o());
        return ret;
      }
      set {
        try {
          ((ibo11m)this.obj).n(j2cs.ibo11b.a(value));
        }
        catch(ibo11bp e) {
          throw new IBizOFXFiprofileException(e);
        }
        
      }
    }
    /// <summary>
    /// This is the slice form of SSLCertStore, useful for blob store types where the store is raw
    /// bytes.
    /// </summary>
    public void SetSSLCertStore(byte[] value, int offset, int length) {
      try {
        ((ibo11m)this.obj).b(value, offset, length);
      }
      catch(ibo11bp e) {
        throw new IBizOFXFiprofileException(e);
      }
    }
    
    /// <summary>
    ///     The password for the certificate store (if any).
    /// </summary>
    /// <remarks>
    ///     The password for the certificate store (if any).    This is used if the certificate store is password protected.
    /// </remarks>
    [Browsable(true), Category("SSL"),
     DefaultValue(""),
     Description("The password for the certificate store (if any).")]
    public  String SSLCertStorePassword {
      get {
        String ret = j2cs.ibo11n.a(this.obj.ar());
        return ret;
      }
      set {
        try {
          this.obj.ap(j2cs.ibo11n.a(value));
        }
        catch(ibo11bp e) {
          throw new IBizOFXFiprofileException(e);
        }
        
      }
    }

    /// <summary>
    ///     The type of certificate store for the client certificate.
    /// </summary>
    /// <remarks>
    ///     Use this property to set the certificate store type for client authentication. Possible values are   <list type="table">    <item><description><code>cstUser</code> (0, default)</description></item>     <item><description><code>cstMachine</code> (1)</description></item>    <item><description><code>cstPFXFile</code> (2)</description></item>    <item><description><code>cstPFXBlob</code> (3)</description></item>     <item><description><code>cstJKSFile</code> (4)</description></item>    <item><description><code>cstJKSBlob</code> (5)</description></item>     <item><description><code>cstPEMKeyFile</code> (6)</description></item>    <item><description><code>cstPEMKeyBlob</code> (7)</description></item>    <item><description><code>cstPublicKeyFile</code> (8)</description></item>    <item><description><code>cstPublicKeyBlob</code> (9)</description></item>    <item><description><code>cstSSHPublicKeyBlob</code> (10)</description></item>    <item><description><code>cstP7BFile</code> (11)</description></item>    <item><description><code>cstP7BBlob</code> (12)</description></item>    <item><description><code>cstSSHPublicKeyFile</code> (13)</description></item>    <item><description><code>cstPPK</code> (14)</description></item>    <item><description><code>cstPPKFile</code> (15)</description></item>    <item><description><code>cstXMLFile</code> (16)</description></item>    <item><description><code>cstXMLBlob</code> (17)</description></item>    <item><description><code>cstJWKFile</code> (18)</description></item>    <item><description><code>cstJWKBlob</code> (19)</description></item>    <item><description><code>cstSecurityKeyFile</code> (20)</description></item>    <item><description><code>cstSecurityKeyBlob</code> (21)</description></item>    <item><description><code>cstBCFKSFile</code> (22)</description></item>    <item><description><code>cstBCFKSBlob</code> (23)</description></item>    <item><description><code>cstPKCS11</code> (24)</description></item>    </list> 
    ///   The type determines the type of the store used for certificate lookup. <A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_SSLCertStore.html" target = "_parent">SSLCertStore</A> holds the name of the store, (path or blob) depending on the value of this property.
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(0),
     Description("The type of certificate store for the client certificate.")]
    public  FiprofileSSLCertStoreTypes SSLCertStoreType {
      get {
        // The value is cast without checking, as with ClientRouting. It should be set before the
        // store and subject are used.
        FiprofileSSLCertStoreTypes ret = (FiprofileSSLCertStoreTypes)this.obj.aq();
        return ret;
      }
      set {
        try {
          this.obj.bg((int)value);
        }
        catch(ibo11bp e) {
          throw new IBizOFXFiprofileException(e);
        }
        
      }
    }
    
    /// <summary>
    ///     The subject of the certificate used for client authentication.
    /// </summary>
    /// <remarks>
    ///     The subject of the certificate used for client authentication.    The format of the subject follows LDAP DN specification. The following attributes are   recognized: CN, O, OU, C, ST, L, E. The values that contain space(s) or comma(s) musqt be enclosed with single quotes.     The values of the attributes (including single quote) can be escaped with a backslash.     If a value contains a double quote character, then the whole value must be put in double quotes, rather than single quotes.    The certificate subject can be set to* (asterisk) - in this case the first certificate      in the selected store will be chosen.    Usually the subject of the client certificate and the private key should be available.    However, if the certificate is selected from the "MY" certificate store    and SSLCertStore is not set, then the subject can be set to an empty string.    In such case the first certificate from the "MY" certificate store    will be selected. The property must be set before an SSL connection is initiated.
    /// </remarks>
    [Browsable(true), Category("SSL"),
     DefaultValue(""),
     Description("The subject of the certificate used for client authentication.")]
    public  String SSLCertSubject {
      get {
        // Per the remarks, "*" picks the first certificate in the store. An empty subject works
        // only with the "MY" store that the constructor sets by default.
        String ret = j2cs.ibo11n.a(this.obj.q());
        return ret;
      }
      set {
        try {
          this.obj.p(j2cs.ibo11n.a(value));
        }
        catch(ibo11bp e) {
          throw new IBizOFXFiprofileException(e);
        }
        
      }
    }
    
    /// <summary>
    ///     The server certificate for the last established connection.
    /// </summary>
    /// <remarks>
    ///     This is the server certificate for the last established connection. It is available in    the<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_OnSSLStatus.html" target = "_parent">OnSSLStatus</A> event with a    <code>statusCode</code> = 1 or in the<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_OnSSLServerAuthentication.html" target = "_parent">OnSSLServerAuthentication</A> event.
    /// </remarks>
    [Browsable(false), Category("FIProfile"),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("The server certificate for the last established connection.")]
    public  byte[] SSLServerCertB {
      get {
        // These are read-only; they hold data from the last connection and stay at their previous
        // value until a new connection is made.
        byte[] ret = this.obj.ca();
        return ret;
      }
    }
    
    /// <summary>
    ///     The server certificate for the last established connection.
    /// </summary>
    /// <remarks>
    ///     This is the server certificate for the last established connection. It is available in    the<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_OnSSLStatus.html" target = "_parent">OnSSLStatus</A> event with a    <code>statusCode</code> = 1 or in the<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_OnSSLServerAuthentication.html" target = "_parent">OnSSLServerAuthentication</A> event.
    /// </remarks>
    [Browsable(true),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("The server certificate for the last established connection.")]
    public  string SSLServerCert {
      get {
        string ret = j2cs.ibo11b.a(this.obj.ca());
        return ret;
      }
    }
    
    /// <summary>
    ///     The verification status of the server certificate for the last established connection.
    /// </summary>
    /// <remarks>
    ///     In the client role or connection, this is the verification status of the server certificate for the last established connection.    It is available in the<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_OnSSLStatus.html" target = "_parent">OnSSLStatus</A> event with a    <code>statusCode</code> = 2 and in the<A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_OnSSLServerAuthentication.html" target = "_parent">OnSSLServerAuthentication</A> event.    In the server role or connection, it is the verification status of the client certificate for the last established connection.    If no client certificate was sent from the client side of the connection, this is empty.    The status is available in the <A HREF="RELATIVE_PATH_TO_HTML_DOCS/fiprofile.html#ssl_OnSSLClientAuthentication.html" target = "_parent">OnSSLClientAuthentication</A> event.
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("The verification status of the server certificate for the last established connection.")]
    public  String SSLServerCertStatus {
      get {
        // Per the remarks, this is empty when no certificate was exchanged.
        String ret = j2cs.ibo11n.a(this.obj.b6());
        return ret;
      }
    }
    
    /// <summary>
    ///     Street address.
    /// </summary>
    /// <remarks>
    ///     This property specifies a client streed address of the financial institution for determining the server	identifier to be used in subsequent requests.  The streer address is normally included in the FIProfile response.  
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("Street address.")]
    public  String FIAddress1 {
      get {
        // The FI fields below are read-only and are filled from a GetProfile response or from
        // ReadOFXDataFile. Before either call they hold the empty default.
        String ret = j2cs.ibo11n.a(this.obj.v());
        return ret;
      }
    }
    
    /// <summary>
    ///     Street address.
    /// </summary>
    /// <remarks>
    ///     Street address.
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("Street address.")]
    public  String FIAddress2 {
      get {
        String ret = j2cs.ibo11n.a(this.obj.x());
        return ret;
      }
    }
    
    /// <summary>
    ///     Street address.
    /// </summary>
    /// <remarks>
    ///     Street address.
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("Street address.")]
    public  String FIAddress3 {
      get {
        String ret = j2cs.ibo11n.a(this.obj.w());
        return ret;
      }
    }
    
    /// <summary>
    ///     City.
    /// </summary>
    /// <remarks>
    ///     City.
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("City.")]
    public  String FICity {
      get {
        String ret = j2cs.ibo11n.a(this.obj.af());
        return ret;
      }
    }
    
    /// <summary>
    ///     Country.
    /// </summary>
    /// <remarks>
    ///     Country ("USA" for United States of America).
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("Country.")]
    public  String FICountry {
      get {
        String ret = j2cs.ibo11n.a(this.obj.i());
        return ret;
      }
    }
    
    /// <summary>
    ///     Phone number for Customer Service.
    /// </summary>
    /// <remarks>
    ///     Phone number for Customer Service.
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("Phone number for Customer Service.")]
    public  String FICustomerServicePhone {
      get {
        String ret = j2cs.ibo11n.a(this.obj.aa());
        return ret;
      }
    }
    
    /// <summary>
    ///     Email address for contacting the Financial Institution.
    /// </summary>
    /// <remarks>
    ///     Email address for contacting the Financial Institution.   This information is optional and also initially entered by the FI.  It may 	differ from the support mail attribute in the message set aggregate.
    ///     <p>This information is returned by the FIProfile request if available from the financial institution.</p>
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("Email address for contacting the Financial Institution.")]
    public  String FIEmailAddress {
      get {
        String ret = j2cs.ibo11n.a(this.obj.y());
        return ret;
      }
    }
    
    /// <summary>
    ///     Home web page for general information about the Financial Institution.
    /// </summary>
    /// <remarks>
    ///     Home web page for general information about the Financial Institution.
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("Home web page for general information about the Financial Institution.")]
    public  String FIHomePage {
      get {
        String ret = j2cs.ibo11n.a(this.obj.ad());
        return ret;
      }
    }
    
    /// <summary>
    ///     Name.
    /// </summary>
    /// <remarks>
    ///     Name used by the FI to identify itself.   This is the name of the organization providing the financial 	services; it does not mean the platform or application being used to access these services.
    ///     <p>This information is returned by the FIProfile request if available from the financial institution.</p>
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("Name.")]
    public  String FIName {
      get {
        String ret = j2cs.ibo11n.a(this.obj.aj());
        return ret;
      }
    }
    
    /// <summary>
    ///     Postal Code.
    /// </summary>
    /// <remarks>
    ///     Postal Code.
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("Postal Code.")]
    public  String FIPostalCode {
      get {
        String ret = j2cs.ibo11n.a(this.obj.p());
        return ret;
      }
    }
    
    /// <summary>
    ///     The date the current profile was posted.
    /// </summary>
    /// <remarks>
    ///     The date the current profile was posted.
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("The date the current profile was posted.")]
    public  String FIProfileDate {
      get {
        String ret = j2cs.ibo11n.a(this.obj.n());
        return ret;
      }
    }
    
    /// <summary>
    ///     State.
    /// </summary>
    /// <remarks>
    ///     State.
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("State.")]
    public  String FIState {
      get {
        String ret = j2cs.ibo11n.a(this.obj.u());
        return ret;
      }
    }
    
    /// <summary>
    ///     Phone number for Technical Support.
    /// </summary>
    /// <remarks>
    ///     Phone number for Technical Support.
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(""),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("Phone number for Technical Support.")]
    public  String FITechSupportPhone {
      get {
        String ret = j2cs.ibo11n.a(this.obj.ae());
        return ret;
      }
    }
    
    /// <summary>
    ///     Date and time of the client's last profile update.
    /// </summary>
    /// <remarks>
    ///     Date and time of the client's last profile update.   This should be set to the DtProfUp of the last profile update (from  a previous FIProfile request).   The financial institution can use this value to determine what changes have been made to the client's profile since the last 	update.   See OFX specification 2.4.8.3.
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue("20000101000000"),
     Description("Date and time of the client's last profile update.")]
    public  String LastUpdate {
      get {
        // LastUpdate is sent to the FI so it can report only changes made since this time. Per the
        // remarks, it should be set to the profile date from a previous response.
        String ret = j2cs.ibo11n.a(this.obj.ab());
        return ret;
      }
      set {
        try {
          this.obj.a(j2cs.ibo11n.a(value));
        }
        catch(ibo11bp e) {
          throw new IBizOFXFiprofileException(e);
        }
        
      }
    }
    
    /// <summary>
    /// Each indexer class wraps the shared core object and forwards the index unchanged. Bounds are
    /// enforced only by obj, and its errors are rethrown as IBizOFXFiprofileException.
    /// </summary>
    public class MessageSetAggregateIndexer {
      private ibo11ar obj;
      internal MessageSetAggregateIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public String this[int index] {
        get {
          try {
            return j2cs.ibo11n.a(this.obj.l(index));
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private MessageSetAggregateIndexer
      _MessageSetAggregate;
    
    public MessageSetAggregateIndexer
    MessageSetAggregate {
      get {
        return _MessageSetAggregate;
      }
      // Assigning here replaces the indexer bound in the constructor. An indexer created over a
      // different core object would read that object instead.
      set {
        _MessageSetAggregate = value;
      }
    }
    
    public class MessageSetLanguageIndexer {
      private ibo11ar obj;
      internal MessageSetLanguageIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public String this[int index] {
        get {
          try {
            return j2cs.ibo11n.a(this.obj.f(index));
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private MessageSetLanguageIndexer
      _MessageSetLanguage;
    
    public MessageSetLanguageIndexer
    MessageSetLanguage {
      get {
        return _MessageSetLanguage;
      }
      set {
        _MessageSetLanguage = value;
      }
    }
    
    public class MessageSetNameIndexer {
      private ibo11ar obj;
      internal MessageSetNameIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public String this[int index] {
        get {
          try {
            return j2cs.ibo11n.a(this.obj.m(index));
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private MessageSetNameIndexer
      _MessageSetName;
    
    public MessageSetNameIndexer
    MessageSetName {
      get {
        return _MessageSetName;
      }
      set {
        _MessageSetName = value;
      }
    }
    
    public class MessageSetRecoveryIndexer {
      private ibo11ar obj;
      internal MessageSetRecoveryIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public bool this[int index] {
        get {
          try {
            return this.obj.s(index);
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private MessageSetRecoveryIndexer
      _MessageSetRecovery;
    
    public MessageSetRecoveryIndexer
    MessageSetRecovery {
      get {
        return _MessageSetRecovery;
      }
      set {
        _MessageSetRecovery = value;
      }
    }
    
    public class MessageSetRefreshIndexer {
      private ibo11ar obj;
      internal MessageSetRefreshIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public bool this[int index] {
        get {
          try {
            return this.obj.aa(index);
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private MessageSetRefreshIndexer
      _MessageSetRefresh;
    
    public MessageSetRefreshIndexer
    MessageSetRefresh {
      get {
        return _MessageSetRefresh;
      }
      set {
        _MessageSetRefresh = value;
      }
    }
    
    public class MessageSetSecurityLevelIndexer {
      private ibo11ar obj;
      internal MessageSetSecurityLevelIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public nsoftware.IBizOFX.FiprofileMessageSetSecurityLevels this[int index] {
        get {
          try {
            // The int from obj is cast to the enum without a range check.
            return (nsoftware.IBizOFX.FiprofileMessageSetSecurityLevels)this.obj.y(index);
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private MessageSetSecurityLevelIndexer
      _MessageSetSecurityLevel;
    
    public MessageSetSecurityLevelIndexer
    MessageSetSecurityLevel {
      get {
        return _MessageSetSecurityLevel;
      }
      set {
        _MessageSetSecurityLevel = value;
      }
    }
    
    public class MessageSetServiceProviderIndexer {
      private ibo11ar obj;
      internal MessageSetServiceProviderIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public String this[int index] {
        get {
          try {
            return j2cs.ibo11n.a(this.obj.e(index));
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private MessageSetServiceProviderIndexer
      _MessageSetServiceProvider;
    
    public MessageSetServiceProviderIndexer
    MessageSetServiceProvider {
      get {
        return _MessageSetServiceProvider;
      }
      set {
        _MessageSetServiceProvider = value;
      }
    }
    
    public class MessageSetSignOnRealmIndexer {
      private ibo11ar obj;
      internal MessageSetSignOnRealmIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public String this[int index] {
        get {
          try {
            return j2cs.ibo11n.a(this.obj.c(index));
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private MessageSetSignOnRealmIndexer
      _MessageSetSignOnRealm;
    
    public MessageSetSignOnRealmIndexer
    MessageSetSignOnRealm {
      get {
        return _MessageSetSignOnRealm;
      }
      set {
        _MessageSetSignOnRealm = value;
      }
    }
    
    public class MessageSetSyncModeIndexer {
      private ibo11ar obj;
      internal MessageSetSyncModeIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public String this[int index] {
        get {
          try {
            return j2cs.ibo11n.a(this.obj.o(index));
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private MessageSetSyncModeIndexer
      _MessageSetSyncMode;
    
    public MessageSetSyncModeIndexer
    MessageSetSyncMode {
      get {
        return _MessageSetSyncMode;
      }
      set {
        _MessageSetSyncMode = value;
      }
    }
    
    public class MessageSetTransportSecurityIndexer {
      private ibo11ar obj;
      internal MessageSetTransportSecurityIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public bool this[int index] {
        get {
          try {
            return this.obj.r(index);
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private MessageSetTransportSecurityIndexer
      _MessageSetTransportSecurity;
    
    public MessageSetTransportSecurityIndexer
    MessageSetTransportSecurity {
      get {
        return _MessageSetTransportSecurity;
      }
      set {
        _MessageSetTransportSecurity = value;
      }
    }
    
    public class MessageSetURLIndexer {
      private ibo11ar obj;
      internal MessageSetURLIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public String this[int index] {
        get {
          try {
            return j2cs.ibo11n.a(this.obj.x(index));
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private MessageSetURLIndexer
      _MessageSetURL;
    
    public MessageSetURLIndexer
    MessageSetURL {
      get {
        return _MessageSetURL;
      }
      set {
        _MessageSetURL = value;
      }
    }
    
    public class MessageSetVersionIndexer {
      private ibo11ar obj;
      internal MessageSetVersionIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public String this[int index] {
        get {
          try {
            return j2cs.ibo11n.a(this.obj.u(index));
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private MessageSetVersionIndexer
      _MessageSetVersion;
    
    public MessageSetVersionIndexer
    MessageSetVersion {
      get {
        return _MessageSetVersion;
      }
      set {
        _MessageSetVersion = value;
      }
    }
    
    /// <summary>
    ///     Number of message sets described in this response.
    /// </summary>
    /// <remarks>
    ///     Number of message sets described in this response.
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(0),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("Number of message sets described in this response.")]
    public  int MessageSetCount {
      get {
        // This count reflects the last response read, and 0 before any profile is loaded.
        int ret = this.obj.ag();
        return ret;
      }
    }
    
    public class SignOnCaseSensitiveIndexer {
      private ibo11ar obj;
      internal SignOnCaseSensitiveIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public bool this[int index] {
        get {
          try {
            return this.obj.d(index);
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private SignOnCaseSensitiveIndexer
      _SignOnCaseSensitive;
    
    public SignOnCaseSensitiveIndexer
    SignOnCaseSensitive {
      get {
        return _SignOnCaseSensitive;
      }
      set {
        _SignOnCaseSensitive = value;
      }
    }
    
    public class SignOnCharTypeIndexer {
      private ibo11ar obj;
      internal SignOnCharTypeIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public nsoftware.IBizOFX.FiprofileSignOnCharTypes this[int index] {
        get {
          try {
            // The enum cast is unchecked, as for MessageSetSecurityLevel.
            return (nsoftware.IBizOFX.FiprofileSignOnCharTypes)this.obj.ab(index);
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private SignOnCharTypeIndexer
      _SignOnCharType;
    
    public SignOnCharTypeIndexer
    SignOnCharType {
      get {
        return _SignOnCharType;
      }
      set {
        _SignOnCharType = value;
      }
    }
    
    public class SignOnFirstPINChangeIndexer {
      private ibo11ar obj;
      internal SignOnFirstPINChangeIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public bool this[int index] {
        get {
          try {
            return this.obj.t(index);
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private SignOnFirstPINChangeIndexer
      _SignOnFirstPINChange;
    
    public SignOnFirstPINChangeIndexer
    SignOnFirstPINChange {
      get {
        return _SignOnFirstPINChange;
      }
      set {
        _SignOnFirstPINChange = value;
      }
    }
    
    public class SignOnInfoAggregateIndexer {
      private ibo11ar obj;
      internal SignOnInfoAggregateIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public String this[int index] {
        get {
          try {
            return j2cs.ibo11n.a(this.obj.v(index));
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private SignOnInfoAggregateIndexer
      _SignOnInfoAggregate;
    
    public SignOnInfoAggregateIndexer
    SignOnInfoAggregate {
      get {
        return _SignOnInfoAggregate;
      }
      set {
        _SignOnInfoAggregate = value;
      }
    }
    
    /// <summary>
    ///     Number of SignOn aggregates in this response.
    /// </summary>
    /// <remarks>
    ///     Number of SignOn aggregates in this response.
    /// </remarks>
    [Browsable(true), Category("FIProfile"),
     DefaultValue(0),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
     Description("Number of SignOn aggregates in this response.")]
    public  int SignOnInfoCount {
      get {
        // This count reflects the last response read, and 0 before any profile is loaded.
        int ret = this.obj.t();
        return ret;
      }
    }
    
    public class SignOnMaxPwdLengthIndexer {
      private ibo11ar obj;
      internal SignOnMaxPwdLengthIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public int this[int index] {
        get {
          try {
            return this.obj.h(index);
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private SignOnMaxPwdLengthIndexer
      _SignOnMaxPwdLength;
    
    public SignOnMaxPwdLengthIndexer
    SignOnMaxPwdLength {
      get {
        return _SignOnMaxPwdLength;
      }
      set {
        _SignOnMaxPwdLength = value;
      }
    }
    
    public class SignOnMinPwdLengthIndexer {
      private ibo11ar obj;
      internal SignOnMinPwdLengthIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public int this[int index] {
        get {
          try {
            return this.obj.q(index);
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private SignOnMinPwdLengthIndexer
      _SignOnMinPwdLength;
    
    public SignOnMinPwdLengthIndexer
    SignOnMinPwdLength {
      get {
        return _SignOnMinPwdLength;
      }
      set {
        _SignOnMinPwdLength = value;
      }
    }
    
    public class SignOnPINChangeIndexer {
      private ibo11ar obj;
      internal SignOnPINChangeIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public bool this[int index] {
        get {
          try {
            return this.obj.z(index);
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private SignOnPINChangeIndexer
      _SignOnPINChange;
    
    public SignOnPINChangeIndexer
    SignOnPINChange {
      get {
        return _SignOnPINChange;
      }
      set {
        _SignOnPINChange = value;
      }
    }
    
    public class SignOnRealmIndexer {
      private ibo11ar obj;
      internal SignOnRealmIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public String this[int index] {
        get {
          try {
            return j2cs.ibo11n.a(this.obj.j(index));
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private SignOnRealmIndexer
      _SignOnRealm;
    
    public SignOnRealmIndexer
    SignOnRealm {
      get {
        return _SignOnRealm;
      }
      set {
        _SignOnRealm = value;
      }
    }
    
    public class SignOnSpacesIndexer {
      private ibo11ar obj;
      internal SignOnSpacesIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public bool this[int index] {
        get {
          try {
            return this.obj.w(index);
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private SignOnSpacesIndexer
      _SignOnSpaces;
    
    public SignOnSpacesIndexer
    SignOnSpaces {
      get {
        return _SignOnSpaces;
      }
      set {
        _SignOnSpaces = value;
      }
    }
    
    public class SignOnSpecialIndexer {
      private ibo11ar obj;
      internal SignOnSpecialIndexer(Object obj) {
        this.obj = (ibo11ar)obj;
      }
      public bool this[int index] {
        get {
          try {
            return this.obj.p(index);
          } catch(ibo11bp exc) {
            throw new IBizOFXFiprofileException(exc);
          }
        }
      }
    }
    private SignOnSpecialIndexer
      _SignOnSpecial;
    
    public SignOnSpecialIndexer
    SignOnSpecial {
      get {
        return _SignOnSpecial;
      }
      set {
        _SignOnSpecial = value;
      }
    }
    
    #endregion 

    #region Public Methods
    /// <summary>
    ///   Invokes the component's configuration system, used for advanced configuration settings. For more information, please read the ActiveX configuration reference to this component.
    /// </summary>
    public string Config(String configurationString) {
      try {
        // The configuration string goes to obj as is, and the returned text is the setting's
        // value. Unknown settings come back as IBizOFXFiprofileException.
        return j2cs.ibo11n.a(this.obj.aw(j2cs.ibo11n.a(configurationString)));
      }
      catch(ibo11bp exc) {
        throw new IBizOFXFiprofileException(exc);
      }
    }
    
    /// <summary>
    ///   Get the requested Financial Institution profile.
    /// </summary>
    public void GetProfile() {
      try {
        // This is a blocking call, governed by Timeout. Events fire during it, and the FI and
        // message set properties are refreshed when it returns.
        this.obj.ah();
      }
      catch(ibo11bp exc) {
        throw new IBizOFXFiprofileException(exc);
      }
    }
    
    /// <summary>
    ///   Write OFX data to file as an OFX message
    /// </summary>
    public void WriteOFXDataFile(String fileName) {
      try {
        // This writes the profile currently held, so it should follow GetProfile or
        // ReadOFXDataFile.
        this.obj.g(j2cs.ibo11n.a(fileName));
      }
      catch(ibo11bp exc) {
        throw new IBizOFXFiprofileException(exc);
      }
    }
    
    /// <summary>
    ///   Reads OFX data from the given file
    /// </summary>
    public void ReadOFXDataFile(String fileName) {
      try {
        // This loads the profile properties from a file instead of the network, replacing what is
        // held.
        this.obj.n(j2cs.ibo11n.a(fileName));
      }
      catch(ibo11bp exc) {
        throw new IBizOFXFiprofileException(exc);
      }
    }
    #endregion
    
    #region Events
    
    public delegate void OnConnectionStatusHandler(System.Object sender, FiprofileConnectionStatusEventArgs e);
    /// <summary>
    ///   Fired to indicate changes in connection state.
    /// </summary>
    [Description("Fired to indicate changes in connection state.")]
    public event OnConnectionStatusHandler OnConnectionStatus;
    void ibo11cp.d(j2cs.ibo11n connectionEvent, int statusCode, j2cs.ibo11n description) {
      if (OnConnectionStatus != null) {
        FiprofileConnectionStatusEventArgs e = new FiprofileConnectionStatusEventArgs();
        e._ConnectionEvent = j2cs.ibo11n.a(connectionEvent);
        e._StatusCode = statusCode;
        e._Description = j2cs.ibo11n.a(description);
        
        try {
          if (invoker != null && invoker.InvokeRequired) {
            // When InvokeThrough is a control whose thread differs from the caller's, the handler
            // is queued to the control's thread and this thread waits for it to finish before
            // continuing.
            IAsyncResult ar = invoker.BeginInvoke(OnConnectionStatus, new Object[]{this, e});
            Object obj = this;
            while (!ar.IsCompleted)
              lock (obj) System.Threading.Monitor.Wait(obj, 10);
            // EndInvoke surfaces any exception thrown by the handler on the control's thread, so
            // it reaches the catch below just as a direct call would.
            invoker.EndInvoke(ar);
          }
          else
            this.OnConnectionStatus(this, e);
        } catch(Exception oe) {
          // Handler exceptions are wrapped in ibo11bp. They are rethrown only when obj.co()
          // returns false; otherwise they are swallowed and the operation continues.
          ibo11bp exc = new ibo11bp(oe);
          if (!this.obj.co())
            throw exc;
        }
      }
      
    }
    
    public delegate void OnErrorHandler(System.Object sender, FiprofileErrorEventArgs e);
    /// <summary>
    ///   Information about errors during data delivery.
    /// </summary>
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;
    private void FireOnError(int errorCode, j2cs.ibo11n description)
    {
      if (OnError != null)
      {
        FiprofileErrorEventArgs e = new FiprofileErrorEventArgs();
        e._ErrorCode = errorCode;
        e._Description = j2cs.ibo11n.a(description);
        
        try {
          if (invoker != null && invoker.InvokeRequired) {
            // This uses the same marshalling as OnConnectionStatus: the call is queued to the
            // control's thread and this thread waits for completion before EndInvoke.
            IAsyncResult ar = invoker.BeginInvoke(OnError, new Object[]{this, e});
            Object obj = this;
            while (!ar.IsCompleted)
              lock (obj) System.Threading.Monitor.Wait(obj, 10);
            invoker.EndInvoke(ar);
          }
          else
            this.OnError(this, e);
        } catch(Exception oe) {
          // An exception from the error handler is rethrown only when obj.co() returns false.
          ibo11bp exc = new ibo11bp(oe);
          if (!this.obj.co())
            throw exc;
        }
      }
      
    }
    
    public delegate void OnSSLServerAuthenticationHandler(System.Object sender, FiprofileSSLServerAuthenticationEventArgs e);
    /// <summary>
    ///   Fired after the server presents its certificate to the client.
    /// </summary>
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
    void ibo11ak.u(byte[] certEncoded, j2cs.ibo11n certSubject, j2cs.ibo11n certIssuer, j2cs.ibo11n status, bool[] accept) {
      if (OnSSLServerAuthentication != null) {
        FiprofileSSLServerAuthenticationEventArgs e = new FiprofileSSLServerAuthenticationEventArgs();
        e._CertEncodedB = certEncoded;
        e._CertSubject = j2cs.ibo11n.a(certSubject);
        e._CertIssuer = j2cs.ibo11n.a(certIssuer);
        e._Status = j2cs.ibo11n.a(status);
        // Accept starts from the value the caller supplied. A handler that leaves Accept alone
        // therefore keeps the caller's decision instead of forcing true.
        e._Accept = accept[0];
        
        try {
          if (invoker != null && invoker.InvokeRequired) {
            // The event args object is shared with the marshalled handler, so an Accept change
            // made on the control's thread is visible here after EndInvoke.
            IAsyncResult ar = invoker.BeginInvoke(OnSSLServerAuthentication, new Object[]{this, e});
            Object obj = this;
            while (!ar.IsCompleted)
              lock (obj) System.Threading.Monitor.Wait(obj, 10);
            invoker.EndInvoke(ar);
          }
          else
            this.OnSSLServerAuthentication(this, e);
        } catch(Exception oe) {
          ibo11bp exc = new ibo11bp(oe);
          if (!this.obj.co())
            throw exc;
        }
        // The handler's choice travels back through the one-element array the caller passed. This
        // copy runs even when a handler exception was swallowed above. With no subscribers,
        // accept[0] is left untouched.
        accept[0] = e._Accept;
      }
      
    }
    
    public delegate void OnSSLStatusHandler(System.Object sender, FiprofileSSLStatusEventArgs e);
    /// <summary>
    ///   Shows the progress of the secure connection.
    /// </summary>
    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus;
    void ibo11ak.t(j2cs.ibo11n message) {
      if (OnSSLStatus != null) {
        FiprofileSSLStatusEventArgs e = new FiprofileSSLStatusEventArgs();
        e._Message = j2cs.ibo11n.a(message);
        
        try {
          if (invoker != null && invoker.InvokeRequired) {
            // This uses the same marshalling and exception rules as the other events.
            IAsyncResult ar = invoker.BeginInvoke(OnSSLStatus, new Object[]{this, e});
            Object obj = this;
            while (!ar.IsCompleted)
              lock (obj) System.Threading.Monitor.Wait(obj, 10);
            invoker.EndInvoke(ar);
          }
          else
            this.OnSSLStatus(this, e);
        } catch(Exception oe) {
          ibo11bp exc = new ibo11bp(oe);
          if (!this.obj.co())
            throw exc;
        }
      }
      
    }
    
    #endregion
  } // end of Fiprofile class
  #region Event Handling Classes
  
  /// <summary>
  ///   The arguments of the OnConnectionStatus event.
  /// </summary>
  public class FiprofileConnectionStatusEventArgs : EventArgs {
    internal String _ConnectionEvent;
    /// <summary>
    ///   A text description of the current connection event.  Typical values are "Connected" and "Disconnected".
    /// </summary>
    public String ConnectionEvent { get { return _ConnectionEvent; } }
    
    internal int _StatusCode;
    /// <summary>
    ///   A numeric code corresponding to the event.  This code will be 0 for success or an error code if there is a problem.
    /// </summary>
    public int StatusCode { get { return _StatusCode; } }
    
    internal String _Description;
    /// <summary>
    ///   A description of the status code when it is an error.
    /// </summary>
    public String Description { get { return _Description; } }
    
  }
  
  /// <summary>
  ///   The arguments of the OnError event.
  /// </summary>
  public class FiprofileErrorEventArgs : EventArgs {
    internal int _ErrorCode;
    /// <summary>
    ///   The error code.
    /// </summary>
    public int ErrorCode { get { return _ErrorCode; } }
    
    internal String _Description;
    /// <summary>
    ///   The error description.
    /// </summary>
    public String Description { get { return _Description; } }
    
  }
  
  /// <summary>
  ///   The arguments of the OnSSLServerAuthentication event.
  /// </summary>
  public class FiprofileSSLServerAuthenticationEventArgs : EventArgs {
    /// <summary>
    /// The array starts empty, so CertEncodedB is never null unless the caller passed null.
    /// </summary>
    internal byte[] _CertEncodedB = {};
    /// <summary>
    ///   The certificate presented by the server.
    /// </summary>
    public byte[] CertEncodedB { get { return _CertEncodedB; } }
    
    /// <summary>
    ///   The certificate presented by the server, as a string.
    /// </summary>
    public String CertEncoded { get { return j2cs.ibo11b.a(_CertEncodedB); } }
    
    internal String _CertIssuer;
    /// <summary>
    ///   The issuer of the certificate.
    /// </summary>
    public String CertIssuer { get { return _CertIssuer; } }
    
    internal String _CertSubject;
    /// <summary>
    ///   The subject of the certificate presented by the server.
    /// </summary>
    public String CertSubject { get { return _CertSubject; } }
    
    internal String _Status;
    /// <summary>
    ///   Describes the status the client component has adjudicated the server certificate to have.
    /// </summary>
    public String Status { get { return _Status; } }
    
    /// <summary>
    /// Accept defaults to true, but the raising code overwrites it with the caller's value before
    /// the handler runs.
    /// </summary>
    internal bool _Accept = true;
    /// <summary>
    ///   If set to false in your OnSSLServerAuthentication event, the secure channel will be closed.
    /// </summary>
    public bool Accept {
      get { return _Accept; }
      set { _Accept = value; }
    }
    
  }
  
  /// <summary>
  ///   The arguments of the OnSSLStatus event.
  /// </summary>
  public class FiprofileSSLStatusEventArgs : EventArgs {
    internal String _Message;
    /// <summary>
    ///   Shows the progress of the secure connection.
    /// </summary>
    public String Message { get { return _Message; } }
    
  }
  

  #endregion

}

using System;
using System.ComponentModel;
using System.Web;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.IBizOFX {

    /// <summary>
    ///   The Invstatement component reads investment account statements from OFX data files, with
    ///   the members the program calls: <see cref="Invstatement.ReadOFXDataFile">ReadOFXDataFile</see>,
    ///   the transactions (Tx*) and the account.
    /// </summary>
    [LicenseProvider(typeof(nsoftware.IBizOFX.InvstatementExtraValues))]
    public class Invstatement : Component {
      /// <summary>
      /// Holds all statement state. Every property, indexer and method of this class reads or
      /// writes through it.
      /// </summary>
      internal ibo11ae obj;
      /// <summary>
      /// Set only on the plain LicenseManager.Validate path. It is released in MyDispose.
      /// </summary>
      private License lob;
  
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
    /// Setup order matters. The core object and the indexers are created first, so later property
    /// access never meets a null obj. Next come the defaults, then the license check.
    /// </summary>
    public Invstatement(string initstr) {
      String initString = initstr;
      try {
        // This object is passed twice, as the core's owner and context.
        obj = new ibo11ae(this, this);
        // Every indexer wraps the same obj. They read the current response, not a copy of it.
        TxDate = new TxDateIndexer(obj);
        TxFITID = new TxFITIDIndexer(obj);
        TxMemo = new TxMemoIndexer(obj);
        TxName = new TxNameIndexer(obj);
        TxTotal = new TxTotalIndexer(obj);
        TxTypeDescription = new TxTypeDescriptionIndexer(obj);
        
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
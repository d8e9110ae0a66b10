/*
 * Exposes a credit-card statement component in which every public property, indexer and method
 * forwards to one inner object held in obj. Strings and byte arrays are converted through ibo11n.a
 * or ibo11b.a, and ibo11bp failures from setters and methods are rethrown as
 * IBizOFXCcstatementException. Callbacks from obj arrive through the interface methods c, u and t
 * (plus FireError); each copies its arguments into an event-args object and raises the matching
 * public event, marshalled onto the InvokeThrough control's thread when needed. The constructor
 * builds obj, attaches the nine Tx* indexers to it, assigns starting values, and then runs license
 * validation. Dispose releases the license and then obj.
 */
using System; 
using System.ComponentModel;
using System.Windows.Forms;
using System.Net; 
using System.Threading; 
using nsoftware.core;
using nsoftware.core.j2cs ;

namespace nsoftware.IBizOFX {
	/// <summary>
	/// Makes OnSSLStatus the event a designer selects by default and names CcstatementExtraValues
	/// as the license provider that LicenseManager.Validate consults for this type.
	/// </summary>
	[DefaultEvent("OnSSLStatus")]
	[LicenseProvider(typeof(CcstatementExtraValues))]
	public class Ccstatement : System.ComponentModel.Component, nsoftware.core.ibo11bo {
		/// <summary>
		/// Shared by every property, method and Tx* indexer. It is created once in the constructor
		/// and released in MyDispose, so nothing replaces it during the component's life.
		/// </summary>
		internal nsoftware.core.ibo11a3 obj;
		/// <summary>
		/// Set only by the non-web branch of the constructor from LicenseManager.Validate and left
		/// null otherwise, which is why MyDispose tests it before disposing.
		/// </summary>
		private System.ComponentModel.License lob;
		/// <summary>
		/// Key passed to both LockContext and UnlockContext; LicenseManager only unlocks with the
		/// same object that locked it, so this must stay one static instance.
		/// </summary>
		private static readonly object licenseManagerLock = new object();
		
		#region Nested types 
		
		/// <summary> 
		/// Represents a handler for the OnConnectionStatus event. Use this type when writing event handler delegates. 
		/// </summary> 
		public delegate void OnConnectionStatusHandler(object sender, CcstatementConnectionStatusEventArgs e);

		/// <summary> 
		/// Represents a handler for the OnError event. Use this type when writing event handler delegates. 
		/// </summary> 
		public delegate void OnErrorHandler(object sender, CcstatementErrorEventArgs e);

		/// <summary> 
		/// Represents a handler for the OnSSLServerAuthentication event. Use this type when writing event handler delegates. 
		/// </summary> 
		public delegate void OnSSLServerAuthenticationHandler(object sender, CcstatementSSLServerAuthenticationEventArgs e);

		/// <summary> 
		/// Represents a handler for the OnSSLStatus event. Use this type when writing event handler delegates. 
		/// </summary> 
		public delegate void OnSSLStatusHandler(object sender, CcstatementSSLStatusEventArgs e); 

		#endregion 
		/// <summary>
		/// Callback through which obj reports connection state. With no subscriber it returns at
		/// once, so no event-args object is built.
		/// </summary>
		void nsoftware.core.ibo11bo.c(nsoftware.core.j2cs.ibo11n connectionEvent, int statusCode, nsoftware.core.j2cs.ibo11n description) { 
			if (connectionStatusHandler != null) { 
				CcstatementConnectionStatusEventArgs e = new CcstatementConnectionStatusEventArgs(); 
				// Converts the two ibo11n values to .NET strings so handlers only ever see string,
				// not the inner type.
				e._ConnectionEvent = nsoftware.core.j2cs.ibo11n.a(connectionEvent);
				e._StatusCode = statusCode; 
				e._Description = nsoftware.core.j2cs.ibo11n.a(description);
				try { 
					// When the handler must run on the control's thread, BeginInvoke queues it
					// there and this thread waits; otherwise the handler runs synchronously on the
					// calling thread.
					if (invoker != null && invoker.InvokeRequired) { 
						IAsyncResult r = invoker.BeginInvoke(connectionStatusHandler, new object[] {this, e}); 
						while (!r.IsCompleted) lock (this) Monitor.Wait(this, 10); 
						// EndInvoke rethrows any exception the handler threw on the UI thread, so
						// it reaches the same catch as a direct call.
						invoker.EndInvoke(r); 
					} 
					else { 
						connectionStatusHandler(this, e); 
					}
				} 
				catch (Exception ex) {
					// Wraps a handler's exception in ibo11bp. It is thrown back into obj only when
					// obj.co() returns false; otherwise the handler's failure is dropped.
					ibo11bp ex2 = new ibo11bp(ex);
					if (!obj.co()) { 
						throw(ex2); 
					}
				} 
			}
		}
		 
		/// <summary>
		/// Raises OnError with the code and converted description, using the same marshalling and
		/// exception rules as the connection-status callback.
		/// </summary>
		void FireError(int errorCode, nsoftware.core.j2cs.ibo11n description) { 
			if (errorHandler != null) { 
				CcstatementErrorEventArgs e = new CcstatementErrorEventArgs(); 
				e._ErrorCode = errorCode; 
				e._Description = nsoftware.core.j2cs.ibo11n.a(description);
				try { 
					if (invoker != null && invoker.InvokeRequired) { 
						IAsyncResult r = invoker.BeginInvoke(errorHandler, new object[] {this, e}); 
						while (!r.IsCompleted) lock (this) Monitor.Wait(this, 10); 
						invoker.EndInvoke(r); 
					} 
					else { 
						errorHandler(this, e); 
					}
				} 
				catch (Exception ex) {
					ibo11bp ex2 = new ibo11bp(ex);
					if (!obj.co()) { 
						throw(ex2); 
					}
				} 
			}
		}
		 
		/// <summary>
		/// Lets handlers decide whether the server certificate is accepted. accept is a one-element
		/// array that obj passes in and reads back, which works as an in/out parameter.
		/// </summary>
		void nsoftware.core.ibo11ak.u(byte[] certEncoded, nsoftware.core.j2cs.ibo11n certSubject, nsoftware.core.j2cs.ibo11n certIssuer, nsoftware.core.j2cs.ibo11n status, bool[] accept) { 
			if (sslServerAuthenticationHandler != null) { 
				CcstatementSSLServerAuthenticationEventArgs e = new CcstatementSSLServerAuthenticationEventArgs(); 
				e._CertEncodedB = certEncoded;
				e._CertSubject = nsoftware.core.j2cs.ibo11n.a(certSubject);
				e._CertIssuer = nsoftware.core.j2cs.ibo11n.a(certIssuer);
				e._Status = nsoftware.core.j2cs.ibo11n.a(status);
				// Seeds the handler with obj's current decision, so a handler that does not touch
				// _Accept leaves it unchanged.
				e._Accept = accept[0]; 
				try { 
					if (invoker != null && invoker.InvokeRequired) { 
						IAsyncResult r = invoker.BeginInvoke(sslServerAuthenticationHandler, new object[] {this, e}); 
						while (!r.IsCompleted) lock (this) Monitor.Wait(this, 10); 
						invoker.EndInvoke(r); 
					} 
					else { 
						sslServerAuthenticationHandler(this, e); 
					}
				} 
				catch (Exception ex) {
					ibo11bp ex2 = new ibo11bp(ex);
					if (!obj.co()) { 
						throw(ex2); 
					}
				} 
				// Copies the handler's choice back for obj. This line is reached only when the
				// handler succeeded or its exception was swallowed; if ex2 is thrown, accept[0]
				// keeps its incoming value.
				accept[0] = e._Accept; 
			}
		}
		 
		/// <summary>
		/// Relays progress messages from obj to OnSSLStatus as plain strings.
		/// </summary>
		void nsoftware.core.ibo11ak.t(nsoftware.core.j2cs.ibo11n message) { 
			if (sslStatusHandler != null) { 
				CcstatementSSLStatusEventArgs e = new CcstatementSSLStatusEventArgs(); 
				e._Message = nsoftware.core.j2cs.ibo11n.a(message);
				try { 
					if (invoker != null && invoker.InvokeRequired) { 
						IAsyncResult r = invoker.BeginInvoke(sslStatusHandler, new object[] {this, e}); 
						while (!r.IsCompleted) lock (this) Monitor.Wait(this, 10); 
						invoker.EndInvoke(r); 
					} 
					else { 
						sslStatusHandler(this, e); 
					}
				} 
				catch (Exception ex) {
					ibo11bp ex2 = new ibo11bp(ex);
					if (!obj.co()) { 
						throw(ex2); 
					}
				} 
			}
		}
		
		#region TxAggregateIndexer
		
		/// <summary>
		/// Read-only indexer over one per-transaction field of obj. Index checking is left to
		/// obj.h; only an ibo11bp from it is turned into IBizOFXCcstatementException, and any other
		/// exception passes unchanged.
		/// </summary>
		public class TxAggregateIndexer {
			nsoftware.core.ibo11a3 obj;
			
			internal TxAggregateIndexer(object obj) {
				this.obj = (nsoftware.core.ibo11a3) obj;
			}
			
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ibo11n.a(obj.h(index));
					} catch (nsoftware.core.ibo11bp ex) {
						throw new IBizOFXCcstatementException (ex);
					}
				}
			}
		}
		
		/// <summary>
		/// Filled in the constructor; the public setter can replace it, and setting null makes
		/// every later TxAggregate[i] throw NullReferenceException.
		/// </summary>
		private TxAggregateIndexer _TxAggregate;
		
		public TxAggregateIndexer TxAggregate {
			get { return _TxAggregate; }
			set { _TxAggregate = value; }
		}
		#endregion 
		
		#region TxAmountIndexer
		
		/// <summary>
		/// Same pattern as TxAggregateIndexer, reading from obj.j. Amounts come back as strings
		/// exactly as obj formats them, with no numeric parsing here.
		/// </summary>
		public class TxAmountIndexer {
			nsoftware.core.ibo11a3 obj;
			
			internal TxAmountIndexer(object obj) {
				this.obj = (nsoftware.core.ibo11a3) obj;
			}
			
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ibo11n.a(obj.j(index));
					} catch (nsoftware.core.ibo11bp ex) {
						throw new IBizOFXCcstatementException (ex);
					}
				}
			}
		}
		
		private TxAmountIndexer _TxAmount;
		
		public TxAmountIndexer TxAmount {
			get { return _TxAmount; }
			set { _TxAmount = value; }
		}
		#endregion 
		
		#region TxDateIndexer
		
		/// <summary>
		/// Reads obj.d for the requested transaction; the returned date text is not parsed or
		/// checked.
		/// </summary>
		public class TxDateIndexer {
			nsoftware.core.ibo11a3 obj;
			
			internal TxDateIndexer(object obj) {
				this.obj = (nsoftware.core.ibo11a3) obj;
			}
			
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ibo11n.a(obj.d(index));
					} catch (nsoftware.core.ibo11bp ex) {
						throw new IBizOFXCcstatementException (ex);
					}
				}
			}
		}
		
		private TxDateIndexer _TxDate;
		
		public TxDateIndexer TxDate {
			get { return _TxDate; }
			set { _TxDate = value; }
		}
		#endregion 
		
		#region TxDatePostedIndexer
		
		/// <summary>
		/// Reads obj.l, which is separate from the obj.d member behind TxDate.
		/// </summary>
		public class TxDatePostedIndexer {
			nsoftware.core.ibo11a3 obj;
			
			internal TxDatePostedIndexer(object obj) {
				this.obj = (nsoftware.core.ibo11a3) obj;
			}
			
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ibo11n.a(obj.l(index));
					} catch (nsoftware.core.ibo11bp ex) {
						throw new IBizOFXCcstatementException (ex);
					}
				}
			}
		}
		
		private TxDatePostedIndexer _TxDatePosted;
		
		public TxDatePostedIndexer TxDatePosted {
			get { return _TxDatePosted; }
			set { _TxDatePosted = value; }
		}
		#endregion 
		
		#region TxFITIDIndexer
		
		/// <summary>
		/// Reads obj.e per transaction index.
		/// </summary>
		public class TxFITIDIndexer {
			nsoftware.core.ibo11a3 obj;
			
			internal TxFITIDIndexer(object obj) {
				this.obj = (nsoftware.core.ibo11a3) obj;
			}
			
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ibo11n.a(obj.e(index));
					} catch (nsoftware.core.ibo11bp ex) {
						throw new IBizOFXCcstatementException (ex);
					}
				}
			}
		}
		
		private TxFITIDIndexer _TxFITID;
		
		public TxFITIDIndexer TxFITID {
			get { return _TxFITID; }
			set { _TxFITID = value; }
		}
		#endregion 
		
		#region TxMemoIndexer
		
		/// <summary>
		/// Reads obj.c(int). obj.c also has a string overload used by CardNumber and a (byte[],
		/// int, int) overload used by SetSSLAcceptServerCert, so the argument types decide which
		/// member runs.
		/// </summary>
		public class TxMemoIndexer {
			nsoftware.core.ibo11a3 obj;
			
			internal TxMemoIndexer(object obj) {
				this.obj = (nsoftware.core.ibo11a3) obj;
			}
			
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ibo11n.a(obj.c(index));
					} catch (nsoftware.core.ibo11bp ex) {
						throw new IBizOFXCcstatementException (ex);
					}
				}
			}
		}
		
		private TxMemoIndexer _TxMemo;
		
		public TxMemoIndexer TxMemo {
			get { return _TxMemo; }
			set { _TxMemo = value; }
		}
		#endregion 
		
		#region TxPayeeNameIndexer
		
		/// <summary>
		/// Reads obj.m(int). The string overload obj.m sets FIOrganization.
		/// </summary>
		public class TxPayeeNameIndexer {
			nsoftware.core.ibo11a3 obj;
			
			internal TxPayeeNameIndexer(object obj) {
				this.obj = (nsoftware.core.ibo11a3) obj;
			}
			
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ibo11n.a(obj.m(index));
					} catch (nsoftware.core.ibo11bp ex) {
						throw new IBizOFXCcstatementException (ex);
					}
				}
			}
		}
		
		private TxPayeeNameIndexer _TxPayeeName;
		
		public TxPayeeNameIndexer TxPayeeName {
			get { return _TxPayeeName; }
			set { _TxPayeeName = value; }
		}
		#endregion 
		
		#region TxTypeIndexer
		
		/// <summary>
		/// Exposes each transaction's type as a CcstatementTxTypes value rather than a string.
		/// </summary>
		public class TxTypeIndexer {
			nsoftware.core.ibo11a3 obj;
			
			internal TxTypeIndexer(object obj) {
				this.obj = (nsoftware.core.ibo11a3) obj;
			}
			
			public CcstatementTxTypes this[int index] {
				get {
					try {
						// A C# enum cast does not validate, so an integer from obj.f with no
						// matching CcstatementTxTypes member comes back as an undefined enum value
						// instead of failing.
						return (CcstatementTxTypes) obj.f(index);
					} catch (nsoftware.core.ibo11bp ex) {
						throw new IBizOFXCcstatementException (ex);
					}
				}
			}
		}
		
		private TxTypeIndexer _TxType;
		
		public TxTypeIndexer TxType {
			get { return _TxType; }
			set { _TxType = value; }
		}
		#endregion 
		
		#region TxTypeDescriptionIndexer
		
		/// <summary>
		/// Reads obj.b(int); the string overload obj.b sets StartDate.
		/// </summary>
		public class TxTypeDescriptionIndexer {
			nsoftware.core.ibo11a3 obj;
			
			internal TxTypeDescriptionIndexer(object obj) {
				this.obj = (nsoftware.core.ibo11a3) obj;
			}
			
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ibo11n.a(obj.b(index));
					} catch (nsoftware.core.ibo11bp ex) {
						throw new IBizOFXCcstatementException (ex);
					}
				}
			}
		}
		
		private TxTypeDescriptionIndexer _TxTypeDescription;
		
		public TxTypeDescriptionIndexer TxTypeDescription {
			get { return _TxTypeDescription; }
			set { _TxTypeDescription = value; }
		}
		#endregion 
		
		
		/// <summary>
		/// Each shorter constructor passes null for the missing container or init string into the
		/// full constructor.
		/// </summary>
		public Ccstatement() : this((System.ComponentModel.IContainer) null, (string) null) { }
 		 
		public Ccstatement(System.ComponentModel.IContainer container) : this(container, (string) null) { }
 		 
		public Ccstatement(string initstr) : this((System.ComponentModel.IContainer) null, initstr) { }
 		 
		/// <summary>
		/// Order matters here: obj must exist before the indexers and initial values use it, and
		/// license checks run only after setup.
		/// </summary>
		public Ccstatement(System.ComponentModel.IContainer container, string initstr) {
			string _initstr = initstr; 
			if (container != null) {
				// Registering with the container lets the container's Dispose also dispose this
				// component.
				container.Add(this);
			}
			
			try {
				// The component is passed twice to obj's constructor, and obj later calls back
				// into it through the ibo11bo and ibo11ak interface methods shown above.
				obj = new nsoftware.core.ibo11a3(this, this); 
				
				// Initialize collections
				TxAggregate = new Ccstatement.TxAggregateIndexer(obj);
				// Every indexer wraps the same obj instance, so all Tx* collections read from one
				// shared state.
				TxAmount = new Ccstatement.TxAmountIndexer(obj);
				TxDate = new Ccstatement.TxDateIndexer(obj);
				TxDatePosted = new Ccstatement.TxDatePostedIndexer(obj);
				TxFITID = new Ccstatement.TxFITIDIndexer(obj);
				TxMemo = new Ccstatement.TxMemoIndexer(obj);
				TxPayeeName = new Ccstatement.TxPayeeNameIndexer(obj);
				TxType = new Ccstatement.TxTypeIndexer(obj);
				TxTypeDescription = new Ccstatement.TxTypeDescriptionIndexer(obj);
				
				// Initialize properties
				obj.c(ibo11n.a(""));
				obj.s(ibo11n.a(""));
				obj.m(ibo11n.a(""));
				obj.u(ibo11n.a(""));
				obj.w(ibo11n.a(""));
				obj.h(ibo11n.a(""));
				obj.k(ibo11n.a(""));
				obj.v(ibo11n.a(""));
				// a6 is the Timeout setter, giving 60, which agrees with Timeout's
				// DefaultValue(60).
				obj.a6(60);
				// Same path as the SSLCertStore setter, giving the store name its starting value.
				obj.n(ibo11b3.b(ibo11n.a("MY")));
				obj.ap(ibo11n.a(""));
				obj.bg(0);
				obj.p(ibo11n.a(""));
				obj.a(ibo11n.a(""));
				obj.b(ibo11n.a(""));
			}
			catch (nsoftware.core.ibo11bp ex) {
			}
			// A supplied init string goes to ibo11a4.a with code 12 instead of LicenseManager.
			// Without one, validation is skipped when FromLocalHost reports a local request.
			if (_initstr != null) { 
				nsoftware.core.ibo11a4.a(12, typeof(nsoftware.IBizOFX.Ccstatement), _initstr);
			} 
			else if (!FromLocalHost()) {
				// Under ASP.NET at run time, validation is done against a temporary ibo11cg
				// context instead of the current one.
				if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
					// Locking on the LicenseManager type keeps two components built at once from
					// interleaving the swap and restore of the process-wide CurrentContext.
					lock (typeof (System.ComponentModel.LicenseManager)) {
						LicenseContext tmp_context = System.ComponentModel.LicenseManager.CurrentContext;
						try {
							System.ComponentModel.LicenseManager.CurrentContext = new ibo11cg();
							System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
							System.ComponentModel.LicenseManager.Validate(typeof(nsoftware.IBizOFX.Ccstatement), this);
						}
						catch (Exception ex) {
							// A failed web validation is handed to ibo11a4.a with a zeroed
							// reference argument instead of being rethrown.
							int k_internal = 0;
							nsoftware.core.ibo11a4.a(12, typeof(nsoftware.IBizOFX.Ccstatement), ref k_internal);
						}
						finally {
							// Runs even after a failure, so the context is always unlocked first
							// and then set back to the saved one.
							System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
							System.ComponentModel.LicenseManager.CurrentContext = tmp_context;
						}
					}
				}
				else {
					// Outside a web request, or at design time, Validate throws LicenseException
					// when no license is granted, so construction fails; the license it returns is
					// kept in lob.
					lob = System.ComponentModel.LicenseManager.Validate(typeof(nsoftware.IBizOFX.Ccstatement), this);
				}
			}
		} 
		
		/// <summary>
		/// Releases the license first and clears lob, so a second call skips it; obj.Dispose is
		/// called on every call.
		/// </summary>
		void MyDispose() { 
			if (lob != null) { 
				lob.Dispose(); 
				lob = null; 
			} 
			obj.Dispose(); 
		} 
		
		/// <summary>
		/// The finally block makes the base Component dispose even if MyDispose throws.
		/// </summary>
		protected override void Dispose(bool disposing) { 
			try { 
				MyDispose(); 
			}
			finally { 
				base.Dispose(disposing); 
			} 
		}

		/// <summary>
		/// Attaches the AboutCcstatementTypeEditor designer editor. The setter discards every
		/// value, so the getter's result never changes.
		/// </summary>
		[EditorAttribute(typeof(AboutCcstatementTypeEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[ParenthesizePropertyName(true)]
		public string About {
	 		get {
				string s_ = "";
				return s_;
			}
			set {}
		}

		#region Events
		/// <summary>
		/// Synchronized add/remove accessors lock on this instance. The firing methods read the
		/// handler field without that lock, using whichever delegate is stored at that moment.
		/// </summary>
		[DescriptionAttribute("Fired to indicate changes in connection state.")] 
		public event OnConnectionStatusHandler OnConnectionStatus {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { connectionStatusHandler += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { connectionStatusHandler -= value; }
		}

		[DescriptionAttribute("Information about errors during data delivery.")] 
		public event OnErrorHandler OnError {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { errorHandler += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { errorHandler -= value; }
		}

		[DescriptionAttribute("Fired after the server presents its certificate to the client.")] 
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { sslServerAuthenticationHandler += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { sslServerAuthenticationHandler -= value; }
		}

		[DescriptionAttribute("Shows the progress of the secure connection.")] 
		public event OnSSLStatusHandler OnSSLStatus {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { sslStatusHandler += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { sslStatusHandler -= value; }
		}
		#endregion 
		
		/// <summary> 
		/// If set to a valid Control, all event calls are synchronized through it. 
		/// </summary> 
		[Description("If set to a valid Control, all event calls are synchronized through it."),
		 Browsable(true)]
		public System.Windows.Forms.Control InvokeThrough {
			get {
				return invoker;
			} 
			set {
				invoker = value;
			} 
		}
		
		/// <summary>
		/// Backing field for InvokeThrough and read by all four firing methods. The handler fields
		/// below hold the delegates combined by the event accessors.
		/// </summary>
		private System.Windows.Forms.Control invoker;
		 private OnConnectionStatusHandler connectionStatusHandler; 
		 private OnErrorHandler errorHandler; 
		 private OnSSLServerAuthenticationHandler sslServerAuthenticationHandler; 
		 private OnSSLStatusHandler sslStatusHandler; 
		
		/// <summary>
		/// Returns HttpContext.Current, which is null when no ASP.NET request is active on this
		/// thread.
		/// </summary>
		private static object GetHttpContextBase() { 
			object context;
			context = System.Web.HttpContext.Current; 
			return context; 
		}
		
		/// <summary>
		/// Any exception becomes null, so callers treat a failure the same as having no web
		/// context.
		/// </summary>
		private static object GetHttpContext() {
			try { 
				return GetHttpContextBase(); 
			} 
			catch { 
				return null; 
			} 
		}
		
		private static bool FromLocalHostBase() {
			object context;
			context = GetHttpContext(); 
			if ((context != null)) {
				try {
					System.Web.HttpContext httpContext;
					string localAddress; 
					httpContext = (System.Web.HttpContext) context; 
					// Only AddressList[0] is compared, so other addresses of the same host are
					// treated as remote.
					localAddress = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString(); 
					if (httpContext.Request.UserHostAddress.Equals(localAddress)) { 
						return true; 
					} 
					if (httpContext.Request.UserHostAddress.StartsWith("127.0.0.")) { 
						return true; 
					}
				}
				catch (Exception ex) {
				} 
			}
			// Reached when there is no context, no match, or an exception in the lookup.
			return false; 
		} 
		
		/// <summary>
		/// Wraps FromLocalHostBase so any leftover exception also yields false.
		/// </summary>
		private static bool FromLocalHost() { 
			try { 
				return FromLocalHostBase(); 
			} catch { 
				return false; 
			} 
		} 
		
		/// <summary> 
		/// Amount of the available balance. 
		/// </summary> 
		[Category("CCStatement"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Description("Amount of the available balance."),
		 DefaultValue(""),
		 Browsable(true)] 
		public string AvailableBalance {
			// Read-only getter. Unlike the setters, getters have no try/catch, so any exception
			// from obj reaches the caller unwrapped.
			get {
				string retVal = nsoftware.core.j2cs.ibo11n.a(obj.y());
				return retVal; 
			}
		}

		
		/// <summary> 
		/// Date of the available balance. 
		/// </summary> 
		[Category("CCStatement"),
		 Description("Date of the available balance."),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 DefaultValue(""),
		 Browsable(true)] 
		public string AvailableBalanceDate {
			// Read-only; the date string comes from obj.u() without parsing.
			get {
				string retVal = nsoftware.core.j2cs.ibo11n.a(obj.u());
				return retVal; 
			}
		}

		
		/// <summary> 
		/// Credit card number. 
		/// </summary> 
		[Category("CCStatement"),
		 Description("Credit card number."),
		 DefaultValue(""),
		 Browsable(true)] 
		public string CardNumber {
			// Getter and setter use different obj members: k() reads and c(string) writes. The
			// constructor sets the starting value with the same c call.
			get {
				string retVal = nsoftware.core.j2cs.ibo11n.a(obj.k());
				return retVal; 
			}
			set {
				try {
					obj.c(ibo11n.a(value));
				}
				catch (ibo11bp ex) {
					throw new IBizOFXCcstatementException (ex); 
				} 
			}
		}

		
		/// <summary> 
		/// Financial institution identifier. 
		/// </summary> 
		[Category("CCStatement"),
		 Description("Financial institution identifier."),
		 DefaultValue(""),
		 Browsable(true)] 
		public string FIId {
			// Reads through a3() and writes through s(string).
			get {
				string retVal = nsoftware.core.j2cs.ibo11n.a(obj.a3());
				return retVal; 
			}
			set {
				try {
					obj.s(ibo11n.a(value));
				}
				catch (ibo11bp ex) {
					throw new IBizOFXCcstatementException (ex); 
				} 
			}
		}

		
		/// <summary> 
		/// Financial institution organization name. 
		/// </summary> 
		[Category("CCStatement"),
		 Description("Financial institution organization name."),
		 DefaultValue(""),
		 Browsable(true)] 
		public string FIOrganization {
			// Reads through @as(); the @ is needed because as is a C# keyword.
			get {
				string retVal = nsoftware.core.j2cs.ibo11n.a(obj.@as());
				return retVal; 
			}
			set {
				try {
					obj.m(ibo11n.a(value));
				}
				catch (ibo11bp ex) {
					throw new IBizOFXCcstatementException (ex); 
				} 
			}
		}

		
		/// <summary> 
		/// Financial institution URL. 
		/// </summary> 
		[Category("CCStatement"),
		 Description("Financial institution URL."),
		 DefaultValue(""),
		 Browsable(true)] 
		public string FIUrl {
			// Reads a1() and writes u(string), matching the constructor's u call.
			get {
				string retVal = nsoftware.core.j2cs.ibo11n.a(obj.a1());
				return retVal; 
			}
			set {
				try {
					obj.u(ibo11n.a(value));
				}
				catch (ibo11bp ex) {
					throw new IBizOFXCcstatementException (ex); 
				} 
			}
		}

		
		/// <summary> 
		/// OFX application identifier. 
		/// </summary> 
		[Category("CCStatement"),
		 Description("OFX application identifier."),
		 DefaultValue(""),
		 Browsable(true)] 
		public string OFXAppId {
			// Reads a2() and writes w(string).
			get {
				string retVal = nsoftware.core.j2cs.ibo11n.a(obj.a2());
				return retVal; 
			}
			set {
				try {
					obj.w(ibo11n.a(value));
				}
				catch (ibo11bp ex) {
					throw new IBizOFXCcstatementException (ex); 
				} 
			}
		}

		
		/// <summary> 
		/// OFX application version. 
		/// </summary> 
		[Category("CCStatement"),
		 Description("OFX application version."),
		 DefaultValue(""),
		 Browsable(true)] 
		public string OFXAppVersion {
			// Reads ay() and writes h(string); h(int) is the TxAggregate indexer's member.
			get {
				string retVal = nsoftware.core.j2cs.ibo11n.a(obj.ay());
				return retVal; 
			}
			set {
				try {
					obj.h(ibo11n.a(value));
				}
				catch (ibo11bp ex) {
					throw new IBizOFXCcstatementException (ex); 
				} 
			}
		}

		
		/// <summary> 
		/// User's password. 
		/// </summary> 
		[Category("CCStatement"),
		 Description("User's password."),
		 DefaultValue(""),
		 Browsable(true)] 
		public string OFXPassword {
			// Reads a0() and writes k(string); the getter returns the stored value as given.
			get {
				string retVal = nsoftware.core.j2cs.ibo11n.a(obj.a0());
				return retVal; 
			}
			set {
				try {
					obj.k(ibo11n.a(value));
				}
				catch (ibo11bp ex) {
					throw new IBizOFXCcstatementException (ex); 
				} 
			}
		}

		
		/// <summary> 
		/// User's id. 
		/// </summary> 
		[Category("CCStatement"),
		 Description("User's id."),
		 DefaultValue(""),
		 Browsable(true)] 
		public string OFXUser {
			// The getter uses aw() with no argument, while Config uses the aw(string) overload.
			get {
				string retVal = nsoftware.core.j2cs.ibo11n.a(obj.aw());
				return retVal; 
			}
			set {
				try {
					obj.v(ibo11n.a(value));
				}
				catch (ibo11bp ex) {
					throw new IBizOFXCcstatementException (ex); 
				} 
			}
		}

		
		/// <summary> 
		/// A timeout for the component. 
		/// </summary> 
		[Category("CCStatement"),
		 Description("A timeout for the component."),
		 DefaultValue(60),
		 Browsable(true)] 
		public int Timeout {
			// Stored by a6 and read by a7. The constructor sets 60, and range checks, if any,
			// happen inside obj.
			get {
				int retVal = obj.a7();
				return retVal; 
			}
			set {
				try {
					obj.a6(value);
				}
				catch (ibo11bp ex) {
					throw new IBizOFXCcstatementException (ex); 
				} 
			}
		}

		
		/// <summary> 
		/// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
		/// </summary> 
		[Category("CCStatement"),
		 Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate."),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Browsable(false)] 
		public byte[] SSLAcceptServerCertB {
			// Byte form of SSLAcceptServerCert; both read by() and write f(byte[]), so they share
			// one stored value.
			get {
				byte[] retVal = obj.by();
				return retVal; 
			}
			set {
				try {
					obj.f(value);
				}
				catch (ibo11bp ex) {
					throw new IBizOFXCcstatementException (ex); 
				} 
			}
		}

		/// <summary> 
		/// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
		/// </summary> 
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate."),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Browsable(true)] 
		public string SSLAcceptServerCert {
			// String view of the same bytes, converted with ibo11b.a in both directions.
			get {
				string retVal = nsoftware.core.j2cs.ibo11b.a(obj.by());
				return retVal; 
			}
			set {
				try {
					obj.f(ibo11b.a(value));
				}
				catch (ibo11bp ex) {
					throw new IBizOFXCcstatementException (ex); 
				} 
			}
		}

		/// <summary>
		/// Stores the slice of value starting at offset and length bytes long, so callers need not
		/// copy a sub-array first.
		/// </summary>
		public void SetSSLAcceptServerCert(byte[] value, int offset, int length) {
			try {
				obj.c(value, offset, length);
			}
			catch (ibo11bp ex) {
				throw new IBizOFXCcstatementException (ex); 
			}
		}

		
		/// <summary> 
		/// The SSL certificate (PEM/base64 encoded). 
		/// </summary> 
		[Category("SSL"),
		 Description("The SSL certificate (PEM/base64 encoded)."),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Browsable(false)] 
		public byte[] SSLCertEncodedB {
			// Byte form sharing b3()/d(byte[]) with SSLCertEncoded.
			get {
				byte[] retVal = obj.b3();
				return retVal; 
			}
			set {
				try {
					obj.d(value);
				}
				catch (ibo11bp ex) {
					throw new IBizOFXCcstatementException (ex); 
				} 
			}
		}

		/// <summary> 
		/// The SSL certificate (PEM/base64 encoded). 
		/// </summary> 
		[Description("The SSL certificate (PEM/base64 encoded)."),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Browsable(false)] 
		public string SSLCertEncoded {
			// String view of the same certificate bytes as SSLCertEncodedB.
			get {
				string retVal = nsoftware.core.j2cs.ibo11b.a(obj.b3());
				return retVal; 
			}
			set {
				try {
					obj.d(ibo11b.a(value));
				}
				catch (ibo11bp ex) {
					throw new IBizOFXCcstatementException (ex); 
				} 
			}
		}

		/// <summary>
		/// Slice setter for the certificate, through the three-argument a overload.
		/// </summary>
		public void SetSSLCertEncoded(byte[] value, int offset, int length) {
			try {
				obj.a(value, offset, length);
			}
			catch (ibo11bp ex) {
				throw new IBizOFXCcstatementException (ex); 
			}
		}

		
		/// <summary> 
		/// The name of the certificate store for the client certificate. 
		/// </summary> 
		[Category("SSL"),
		 Description("The name of the certificate store for the client certificate."),
		 Browsable(false)] 
		public byte[] SSLCertStoreB {
			// Byte form of the store name, sharing o()/n(byte[]) with SSLCertStore and the
			// constructor's starting value.
			get {
				byte[] retVal = obj.o();
				return retVal; 
			}
			set {
				try {
					obj.n(value);
				}
				catch (ibo11bp ex) {
					throw new IBizOFXCcstatementException (ex); 
				} 
			}
		}

		/// <summary> 
		/// The name of the certificate store for the client certificate. 
		/// </summary> 
		[Description("The name of the certificate store for the client certificate."),
		 Browsable(true)] 
		public string SSLCertStore {
			// String view of the store name, converted with ibo11b.a.
			get {
				string retVal = nsoftware.core.j2cs.ibo11b.a(obj.o());
				return retVal; 
			}
			set {
				try {
					obj.n(ibo11b.a(value));
				}
				catch (ibo11bp ex) {
					throw new IBizOFXCcstatementException (ex); 
				} 
			}
		}

		/// <summary>
		/// Slice setter for the store name, through the three-argument b overload.
		/// </summary>
		public void SetSSLCertStore(byte[] value, int offset, int length) {
			try {
				obj.b(value, offset, length);
			}
			catch (ibo11bp ex) {
				throw new IBizOFXCcstatementException (ex); 
			}
		}

		
		/// <summary> 
		/// The password for the certificate store (if any). 
		/// </summary> 
		[Category("SSL"),
		 Description("The password for the certificate store (if any)."),
		 DefaultValue(""),
		 Browsable(true)] 
		public string SSLCertStorePassword {
			// Read with ar() and written with ap(string); the constructor sets it empty.
			get {
				string retVal = nsoftware.core.j2cs.ibo11n.a(obj.ar());
				return retVal; 
			}
			set {
				try {
					obj.ap(ibo11n.a(value));
				}
				catch (ibo11bp ex) {
					throw new IBizOFXCcstatementException (ex); 
				} 
			}
		}

		
		/// <summary> 
		/// The type of certificate store for the client certificate. 
		/// </summary> 
		[Category("CCStatement"),
		 Description("The type of certificate store for the client certificate."),
		 DefaultValue(0),
		 Browsable(true)] 
		public CcstatementSSLCertStoreTypes SSLCertStoreType {
			// Casts the stored int to CcstatementSSLCertStoreTypes without validation, and the
			// setter passes the enum's int to bg unchecked.
			get {
				CcstatementSSLCertStoreTypes retVal = (CcstatementSSLCertStoreTypes)(obj.aq());
				return retVal; 
			}
			set {
				try {
					obj.bg((int) value);
				}
				catch (ibo11bp ex) {
					throw new IBizOFXCcstatementException (ex); 
				} 
			}
		}

		
		/// <summary> 
		/// The subject of the certificate used for client authentication. 
		/// </summary> 
		[Category("SSL"),
		 Description("The subject of the certificate used for client authentication."),
		 DefaultValue(""),
		 Browsable(true)] 
		public string SSLCertSubject {
			// Read with q() and written with p(string).
			get {
				string retVal = nsoftware.core.j2cs.ibo11n.a(obj.q());
				return retVal; 
			}
			set {
				try {
					obj.p(ibo11n.a(value));
				}
				catch (ibo11bp ex) {
					throw new IBizOFXCcstatementException (ex); 
				} 
			}
		}

		
		/// <summary> 
		/// The server certificate for the last established connection. 
		/// </summary> 
		[Category("CCStatement"),
		 Description("The server certificate for the last established connection."),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Browsable(false)] 
		public byte[] SSLServerCertB {
			// Read-only bytes from ca(); nothing here clears or sets them.
			get {
				byte[] retVal = obj.ca();
				return retVal; 
			}
		}

		/// <summary> 
		/// The server certificate for the last established connection. 
		/// </summary> 
		[Description("The server certificate for the last established connection."),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Browsable(true)] 
		public string SSLServerCert {
			// String view of the same ca() bytes.
			get {
				string retVal = nsoftware.core.j2cs.ibo11b.a(obj.ca());
				return retVal; 
			}
		}

		
		/// <summary> 
		/// The verification status of the server certificate for the last established connection.
		/// </summary> 
		[Category("CCStatement"),
		 Description("The verification status of the server certificate for the last established connection."),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 DefaultValue(""),
		 Browsable(true)] 
		public string SSLServerCertStatus {
			// Read-only status text from b6().
			get {
				string retVal = nsoftware.core.j2cs.ibo11n.a(obj.b6());
				return retVal; 
			}
		}

		
		/// <summary> 
		/// Default currency for this statement. 
		/// </summary> 
		[Category("CCStatement"),
		 Description("Default currency for this statement."),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 DefaultValue(""),
		 Browsable(true)] 
		public string DefaultCurrency {
			// Read-only. n() takes no arguments; the overloads n(byte[]) and n(string) serve
			// SSLCertStore and ReadOFXDataFile.
			get {
				string retVal = nsoftware.core.j2cs.ibo11n.a(obj.n());
				return retVal; 
			}
		}

		
		/// <summary> 
		/// End date of statement requested. 
		/// </summary> 
		[Category("CCStatement"),
		 Description("End date of statement requested."),
		 DefaultValue(""),
		 Browsable(true)] 
		public string EndDate {
			// Read with i() and written with a(string); a(byte[], int, int) is the certificate
			// slice setter.
			get {
				string retVal = nsoftware.core.j2cs.ibo11n.a(obj.i());
				return retVal; 
			}
			set {
				try {
					obj.a(ibo11n.a(value));
				}
				catch (ibo11bp ex) {
					throw new IBizOFXCcstatementException (ex); 
				} 
			}
		}

		
		/// <summary> 
		/// Amount of the ledger balance. 
		/// </summary> 
		[Category("CCStatement"),
		 Description("Amount of the ledger balance."),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 DefaultValue(""),
		 Browsable(true)] 
		public string LedgerBalance {
			get {
				string retVal = nsoftware.core.j2cs.ibo11n.a(obj.v());
				return retVal; 
			}
		}

		
		/// <summary> 
		/// Date of the ledger balance. 
		/// </summary> 
		[Category("CCStatement"),
		 Description("Date of the ledger balance."),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 DefaultValue(""),
		 Browsable(true)] 
		public string LedgerBalanceDate {
			get {
				string retVal = nsoftware.core.j2cs.ibo11n.a(obj.p());
				return retVal; 
			}
		}

		
		/// <summary> 
		/// Start date of requested transaction list. 
		/// </summary> 
		[Category("CCStatement"),
		 Description("Start date of requested transaction list."),
		 DefaultValue(""),
		 Browsable(true)] 
		public string StartDate {
			// Read with x() and written with b(string), which the constructor calls with an empty
			// value.
			get {
				string retVal = nsoftware.core.j2cs.ibo11n.a(obj.x());
				return retVal; 
			}
			set {
				try {
					obj.b(ibo11n.a(value));
				}
				catch (ibo11bp ex) {
					throw new IBizOFXCcstatementException (ex); 
				} 
			}
		}

		
		/// <summary> 
		/// The number of transaction aggregates in the response. 
		/// </summary> 
		[Category("CCStatement"),
		 Description("The number of transaction aggregates in the response."),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 DefaultValue(0),
		 Browsable(true)] 
		public int TxCount {
			// Read-only count from t(). The Tx* indexers take an int index and do not check it
			// against this count.
			get {
				int retVal = obj.t();
				return retVal; 
			}
		}

		/// <summary>
		/// Passes the whole string to obj.aw and returns obj's reply converted to a string; ibo11bp
		/// is rewrapped like the setters.
		/// </summary>
		public string Config(string configurationString) {
			try {
				string retVal = nsoftware.core.j2cs.ibo11n.a(obj.aw(ibo11n.a(configurationString)));
				return retVal; 
			}
			catch (ibo11bp ex) {
				throw new IBizOFXCcstatementException (ex); 
			}
		}

		
		/// <summary>
		/// Runs obj.w() on the calling thread. Any ibo11bp becomes IBizOFXCcstatementException,
		/// which carries its message and error code.
		/// </summary>
		public void GetStatement() {
			try {
				obj.w();
			}
			catch (ibo11bp ex) {
				throw new IBizOFXCcstatementException (ex); 
			} 
		}

		
		/// <summary>
		/// Passes the file name to obj.g; opening and writing the file happen inside obj.
		/// </summary>
		public void WriteOFXDataFile(string fileName) {
			try {
				obj.g(ibo11n.a(fileName));
			}
			catch (ibo11bp ex) {
				throw new IBizOFXCcstatementException (ex); 
			} 
		}

		
		/// <summary>
		/// Passes the file name to obj.n(string), the overload distinct from the SSLCertStore and
		/// DefaultCurrency members.
		/// </summary>
		public void ReadOFXDataFile(string fileName) {
			try {
				obj.n(ibo11n.a(fileName));
			}
			catch (ibo11bp ex) {
				throw new IBizOFXCcstatementException (ex); 
			} 
		}


   	}
}

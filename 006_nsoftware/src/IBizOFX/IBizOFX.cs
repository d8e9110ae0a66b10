/*
 * Provides Ofxaggregate, a component that wraps one internal ibo11c instance and forwards property
 * reads and writes, indexer lookups and Config calls to it, turning ibo11bp failures into
 * IBizOFXOfxaggregateException. The constructor creates that instance and three indexers that
 * share it, then runs a license check. Which path that check takes depends on whether an init
 * string was given, whether the request comes from the local host under ASP.NET, and the
 * LicenseManager usage mode. Paired LicenseProvider and UITypeEditor classes, keyed by the
 * constants 30 and 36, support the check and the About property. The rest declares public OFX
 * enums, plus internal native-layout structs and callback interfaces in nsoftware.core.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Security;
using System.Reflection;
using System.Net;
using System.Web;
using System.Runtime.CompilerServices;
using nsoftware.core;
using nsoftware.core.j2cs;
namespace nsoftware.IBizOFX{
/// <summary>
/// EditValue swallows any exception from the first key lookup, so the dialog always opens. If that
/// lookup leaves rt nonzero, ibo11a4.a(rt) replaces the key before ibo11ch shows it. It returns an
/// empty string so About stays empty, and the style is Modal only when both context and Instance
/// are non-null.
/// </summary>
[ComVisible(false)]
public class AboutOfxaggregateTypeEditor : UITypeEditor { public override System.Object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, System.Object value) { int rt = 0; System.String key = null; try { key = ibo11a4.a(30,null,ref rt,ref key,false); } catch (System.Exception) {} if (rt != 0) key = ibo11a4.a(rt); new ibo11ch(key).ShowDialog();  return "";}public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context){ if (context != null && context.Instance != null) return UITypeEditorEditStyle.Modal; return base.GetEditStyle(context);}}
/// <summary>
/// LicenseManager.Validate reaches this provider through the LicenseProvider attribute on
/// Ofxaggregate, and every call passes constant 30 to ibo11a4.
/// </summary>
internal class OfxaggregateExtraValues : System.ComponentModel.LicenseProvider { 
/// <summary>
/// A null context yields null. At runtime the saved key is used, or is fetched when none is saved
/// and there is no managed entry assembly. A present key gets "\0" appended before wrapping, and
/// ibo11a4.a is called even when lobj is null. Otherwise a key is fetched, with exceptions ignored,
/// and saved into the context, and an ibo11by(null) is returned.
/// </summary>
public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, System.Object instance, bool allowExceptions) {int rt = 0; ibo11by lobj = null; System.ComponentModel.License retObj = default(System.ComponentModel.License); if (context == null) retObj = (System.ComponentModel.License)lobj; else { if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) { System.String key = context.GetSavedLicenseKey(type, null); if (key == null && Assembly.GetEntryAssembly() == null) key = ibo11a4.a(30,type,ref rt); if (key != null) lobj = new ibo11by(ibo11b3.b(ibo11n.a(key + "\0"))); ibo11a4.a(30,type,(ibo11by)lobj); if (lobj != null)  { return lobj;} }  if (lobj == null) { System.String tlk = null; try { tlk = ibo11a4.a(30,type,ref rt); } catch (System.Exception) {} if (tlk != null) context.SetSavedLicenseKey(type, tlk); }  retObj = new ibo11by(null); }
 return retObj;
}
}
[DefaultEvent("OnXText")]
[LicenseProvider(typeof(OfxaggregateExtraValues))]
public class Ofxaggregate : System.ComponentModel.Component, nsoftware.core.ibo11cr { 
/// <summary>
/// One instance is shared by this component and all three indexers, so every view reads the same
/// state. The constructor creates it with this as both arguments.
/// </summary>
internal ibo11c obj;
/// <summary>
/// Set only on the non-web validation path, and released in MyDispose.
/// </summary>
private System.ComponentModel.License lob;
/// <summary>
/// Kept apart so that any failure reaching HttpContext.Current, including loading System.Web, is
/// raised inside GetHttpContext's try block.
/// </summary>
private static object GetHttpContextBase()
{
    object ctx = HttpContext.Current;
	return ctx;
}
/// <summary>
/// Returns null outside an ASP.NET request and on any failure, so callers need only a null test.
/// </summary>
private static object GetHttpContext() {
	try { 
		return GetHttpContextBase(); 
	} catch { 
		return null;
	}
} 
private static bool FromLocalHostBase() {
   object httpctx = GetHttpContext();
   System.Web.HttpContext httpcon;
   if (httpctx != null) {
       try {
           httpcon = (System.Web.HttpContext)httpctx;
           // Only AddressList[0] is compared. An empty list or a resolve failure throws into the
           // catch below, giving false.
           String localAdd = Dns.Resolve(Dns.GetHostName()).AddressList[0].ToString();
           if (httpcon.Request.UserHostAddress.Equals(localAdd))
              return true;
           if (httpcon.Request.UserHostAddress.StartsWith("127.0.0."))
              return true;
       }
       catch (Exception) {
       }
   }
   return false;
}
/// <summary>
/// Catches anything the base check lets escape, so licensing in the constructor never fails here.
/// </summary>
private static bool FromLocalHost() {
    try { return FromLocalHostBase(); } catch {}
    return false; 
} 
public Ofxaggregate() : this(null, null) {}
public Ofxaggregate(IContainer container) : this(container, null) {}
public Ofxaggregate(System.String initstr) : this(null, initstr) {}
/// <summary>
/// Steps run in order: join the container, build obj and the indexers, then license. An ibo11bp
/// during setup is swallowed, so licensing still runs.
/// </summary>
public Ofxaggregate(IContainer container, System.String initstr) 
  { 
System.String r0 = initstr;
if (container != null) container.Add(this);
try { obj = new ibo11c(this,this); this.Elements = new ElementsIndexer(obj);
this.Namespaces = new NamespacesIndexer(obj);
// These are the same calls the Aggregate and XPath setters make, so both start from the converted
// empty string.
this.Prefixes = new PrefixesIndexer(obj); obj.a(ibo11n.a("")); obj.j(ibo11n.a(""));  } catch (ibo11bp) {}

// An explicit init string goes straight to ibo11a4 with constant 30 and skips LicenseManager
// entirely.
if (r0 != null) {
     ibo11a4.a(30,typeof(Ofxaggregate),r0);
} else {
   // Requests judged local by FromLocalHost skip validation.
   if (!FromLocalHost())
   {
      // Under a web context at runtime, the process-wide LicenseManager context is swapped for an
      // ibo11cg. The type lock serializes instances doing this, and the license returned here is
      // discarded rather than kept in lob.
      if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
         lock (typeof(LicenseManager)) {
              LicenseContext licctx = LicenseManager.CurrentContext;
              try {
                      LicenseManager.CurrentContext = new ibo11cg();
                      LicenseManager.LockContext(licenseManagerLock);
                      LicenseManager.Validate(typeof(Ofxaggregate), this);
              } catch (Exception) {
                      int rt = 0;
                      // On validation failure this falls back to a direct key lookup instead of
                      // propagating the exception.
                      ibo11a4.a(30,typeof(Ofxaggregate),ref rt);
              } finally {
                      // Unlock must come before restoring, because LicenseManager refuses to
                      // change CurrentContext while the context is locked.
                      LicenseManager.UnlockContext(licenseManagerLock);
                      LicenseManager.CurrentContext = licctx;
              }
         }
      } else {
         // Outside the web path, Validate throws LicenseException when no valid license is
         // granted, so construction fails. The license it returns is kept for disposal.
         lob = LicenseManager.Validate(typeof(Ofxaggregate), this);
      }
   }
}
}
/// <summary>
/// lob is nulled after disposal so a repeated call won't dispose it again, while obj.Dispose runs
/// on every call.
/// </summary>
private void MyDispose() { if (lob != null) {lob.Dispose();lob = null;} obj.Dispose(); }
protected override void Dispose(bool disposing) {
// The finally block makes base.Dispose run even when MyDispose throws.
try { MyDispose(); } finally { base.Dispose(disposing); }
}
/// <summary>
/// The getter always returns "" and the setter ignores its value. The property exists to host the
/// About editor in a property grid.
/// </summary>
[ParenthesizePropertyName(true)][Editor(typeof(nsoftware.IBizOFX.AboutOfxaggregateTypeEditor), typeof(UITypeEditor))] public System.String About { get { System.String value = "";return value;} set {} }
private System.Windows.Forms.Control invoker;
[Description("If set to a valid Control, all event calls are synchronized through it.")]
[Browsable(true)]
public System.Windows.Forms.Control InvokeThrough {
	get { return this.invoker; }
	// Stored as given, with no check on the control.
	set { this.invoker = value; }
}
/// <summary>
/// Both directions convert through ibo11n.a. Only the setter wraps ibo11bp; getter exceptions pass
/// through unchanged.
/// </summary>
[Browsable(true)][DefaultValue("")][Category("OFXAggregate")][Description("The full text of the current aggregate.")]public System.String Aggregate { get { System.String value=ibo11n.a(obj.a());return value;} set{try{obj.a(ibo11n.a(value));}catch(ibo11bp err) {throw new IBizOFXOfxaggregateException(err);}} }
/// <summary>
/// Read-only and hidden from designer serialization, since the value comes from obj.v() at each
/// read.
/// </summary>
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][Browsable(false)][DefaultValue(0)][Category("OFXAggregate")][Description("Number of elements in the current element stack.")]public int ElementCount { get { int value = obj.v(); return value; } }
private ElementsIndexer _Elements;
/// <summary>
/// Settable, so assigning a different indexer changes what Elements reads without touching obj.
/// </summary>
public ElementsIndexer Elements { get { return _Elements; } set { _Elements = value; } }
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][Browsable(false)][DefaultValue(0)][Category("OFXAggregate")][Description("The number of namespaces in the current namespace stack.")]public int NamespaceCount { get { int value = obj.x(); return value; } }
private NamespacesIndexer _Namespaces;
public NamespacesIndexer Namespaces { get { return _Namespaces; } set { _Namespaces = value; } }
private PrefixesIndexer _Prefixes;
public PrefixesIndexer Prefixes { get { return _Prefixes; } set { _Prefixes = value; } }
/// <summary>
/// Like the other XPath-category getters, this reads obj on every access and does not wrap
/// exceptions.
/// </summary>
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][Browsable(true)][DefaultValue(0)][Category("XPath")][Description("Number of children for the current element.")]public int XChildren { get { int value = obj.ac(); return value; } }
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][Browsable(true)][DefaultValue("")][Category("XPath")][Description("The name of the current element.")]public System.String XElement { get { char[] value = obj.ad();return ibo11n.a(value);} }
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][Browsable(true)][DefaultValue("")][Category("XPath")][Description("The namespace of the current element.")]public System.String XNamespace { get { char[] value = obj.w();return ibo11n.a(value);} }
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][Browsable(true)][DefaultValue("")][Category("XPath")][Description("The parent of the current element.")]public System.String XParent { get { char[] value = obj.ae();return ibo11n.a(value);} }
/// <summary>
/// The only writable XPath-category property; its setter is the same obj.j call the constructor
/// makes with an empty string.
/// </summary>
[Browsable(true)][DefaultValue("")][Category("XPath")][Description("Provides a way to point to a specific element in the document.")]public System.String XPath { get { char[] value = obj.ah();return ibo11n.a(value);} set{try{obj.j(ibo11n.a(value));}catch(ibo11bp err) {throw new IBizOFXOfxaggregateException(err);}} }
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][Browsable(true)][DefaultValue("")][Category("XPath")][Description("The prefix of the current element.")]public System.String XPrefix { get { char[] value = obj.af();return ibo11n.a(value);} }
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][Browsable(true)][DefaultValue("")][Category("XPath")][Description("The text of the current element.")]public System.String XText { get { char[] value = obj.ab();return ibo11n.a(value);} }
/// <summary>
/// The index is passed unchecked to obj.d, so range errors come from obj, wrapped when they are
/// ibo11bp.
/// </summary>
public class ElementsIndexer { 
private ibo11c obj; 
/// <summary>
/// Takes object and casts, so any argument that is not an ibo11c throws InvalidCastException here.
/// </summary>
internal ElementsIndexer(object obj) { this.obj = (ibo11c)obj; } 
public System.String this[int index] { 
get { 
try { char[] value = obj.d(index); return ibo11n.a(value); } catch(ibo11bp err) {throw new IBizOFXOfxaggregateException(err);} 
} 
} 
}
/// <summary>
/// Same pattern as ElementsIndexer, but reads through obj.e.
/// </summary>
public class NamespacesIndexer { 
private ibo11c obj; 
internal NamespacesIndexer(object obj) { this.obj = (ibo11c)obj; } 
public System.String this[int index] { 
get { 
try { char[] value = obj.e(index); return ibo11n.a(value); } catch(ibo11bp err) {throw new IBizOFXOfxaggregateException(err);} 
} 
} 
}
/// <summary>
/// Same pattern as ElementsIndexer, but reads through obj.c.
/// </summary>
public class PrefixesIndexer { 
private ibo11c obj; 
internal PrefixesIndexer(object obj) { this.obj = (ibo11c)obj; } 
public System.String this[int index] { 
get { 
try { char[] value = obj.c(index); return ibo11n.a(value); } catch(ibo11bp err) {throw new IBizOFXOfxaggregateException(err);} 
} 
} 
}
/// <summary>
/// The request string is converted, passed to obj.aw and the reply converted back. Failures surface
/// as IBizOFXOfxaggregateException.
/// </summary>
public System.String Config(System.String configurationString) { 
try { System.String retVal;char[] value=(obj.aw(ibo11n.a(configurationString)));retVal=ibo11n.a(value); return retVal; } catch(ibo11bp err) {throw new IBizOFXOfxaggregateException(err);} }
/// <summary>
/// Static, so every instance locks and unlocks with the same object. UnlockContext accepts only the
/// object that LockContext received.
/// </summary>
private static readonly object licenseManagerLock = new System.Object(); }
/// <summary>
/// Same behaviour as AboutOfxaggregateTypeEditor, but with constant 36.
/// </summary>
[ComVisible(false)]
public class AboutInvstatementTypeEditor : UITypeEditor { public override System.Object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, System.Object value) { int rt = 0; System.String key = null; try { key = ibo11a4.a(36,null,ref rt,ref key,false); } catch (System.Exception) {} if (rt != 0) key = ibo11a4.a(rt); new ibo11ch(key).ShowDialog();  return "";}public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context){ if (context != null && context.Instance != null) return UITypeEditorEditStyle.Modal; return base.GetEditStyle(context);}}
/// <summary>
/// Mirrors OfxaggregateExtraValues step for step, with constant 36 in every ibo11a4 call.
/// </summary>
internal class InvstatementExtraValues : System.ComponentModel.LicenseProvider { 
public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, System.Object instance, bool allowExceptions) {int rt = 0; ibo11by lobj = null; System.ComponentModel.License retObj = default(System.ComponentModel.License); if (context == null) retObj = (System.ComponentModel.License)lobj; else { if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) { System.String key = context.GetSavedLicenseKey(type, null); if (key == null && Assembly.GetEntryAssembly() == null) key = ibo11a4.a(36,type,ref rt); if (key != null) lobj = new ibo11by(ibo11b3.b(ibo11n.a(key + "\0"))); ibo11a4.a(36,type,(ibo11by)lobj); if (lobj != null)  { return lobj;} }  if (lobj == null) { System.String tlk = null; try { tlk = ibo11a4.a(36,type,ref rt); } catch (System.Exception) {} if (tlk != null) context.SetSavedLicenseKey(type, tlk); }  retObj = new ibo11by(null); }
 return retObj;
}
}
/// <summary>
/// Values are explicit, so casting an int maps by number, not by declaration order.
/// </summary>
public enum BankstatementAccountTypes { atChecking = 0, atSavings = 1, atMoneyMarket = 2, atLineOfCredit = 3 }
public enum BankstatementSSLCertStoreTypes { sstUser = 0, sstMachine = 1, sstPFXFile = 2, sstPFXBlob = 3, sstPEMKey = 4 }
/// <summary>
/// Codes 16 through 254 have no name; casting such a number still succeeds but matches no member.
/// </summary>
public enum BankstatementTxTypes { ttCredit = 0, ttDebit = 1, ttInterest = 2, ttDividend = 3, ttFIFee = 4, ttServiceCharge = 5, ttDeposit = 6, ttATM = 7, ttPointOfSale = 8, ttTransfer = 9, ttCheck = 10, ttPayment = 11, ttCash = 12, ttDirectDeposit = 13, ttDirectDebit = 14, ttRepeatPayment = 15, ttOther = 255 }
public enum CcstatementSSLCertStoreTypes { sstUser = 0, sstMachine = 1, sstPFXFile = 2, sstPFXBlob = 3, sstPEMKey = 4 }
public enum CcstatementTxTypes { ttCredit = 0, ttDebit = 1, ttInterest = 2, ttDividend = 3, ttFIFee = 4, ttServiceCharge = 5, ttDeposit = 6, ttATM = 7, ttPointOfSale = 8, ttTransfer = 9, ttCheck = 10, ttPayment = 11, ttCash = 12, ttDirectDeposit = 13, ttDirectDebit = 14, ttRepeatPayment = 15, ttOther = 255 }
public enum FiprofileClientRoutings { crNone = 0, crService = 1, crMessageSet = 2 }
public enum FiprofileMessageSetSecurityLevels { msslNone = 0, msslType1 = 1 }
public enum FiprofileSSLCertStoreTypes { sstUser = 0, sstMachine = 1, sstPFXFile = 2, sstPFXBlob = 3, sstPEMKey = 4 }
public enum FiprofileSignOnCharTypes { sctAlphaOnly = 0, sctNumericOnly = 1, sctAlphaOrNumeric = 2, sctAlphaAndNumeric = 3, sctUnknown = 4 }
/// <summary>
/// Members run 0 through 10, and 255 is the catch-all.
/// </summary>
public enum InvstatementOOTypes { ootOOBUYDEBT = 0, ootOOBUYMF = 1, ootOOBUYOPT = 2, ootOOBUYOTHER = 3, ootOOBUYSTOCK = 4, ootOOSELLDEBT = 5, ootOOSELLMF = 6, ootOOSELLOPT = 7, ootOOSELLOTHER = 8, ootOOSELLSTOCK = 9, ootSWITCHMF = 10, ootOTHER = 255 }
public enum InvstatementPosTypes { ptPOSDEBT = 0, ptPOSMF = 1, ptPOSOPT = 2, ptPOSOTHER = 3, ptPOSSTOCK = 4, ptOTHER = 255 }
public enum InvstatementSSLCertStoreTypes { sstUser = 0, sstMachine = 1, sstPFXFile = 2, sstPFXBlob = 3, sstPEMKey = 4 }
public enum InvstatementSecTypes { stDEBTINFO = 0, stMFINFO = 1, stOPTINFO = 2, stOTHERINFO = 3, stSTOCKINFO = 4, stOTHER = 255 }
/// <summary>
/// Members run 0 through 20, and 255 is the catch-all.
/// </summary>
public enum InvstatementTxTypes { ttBUYDEBT = 0, ttBUYMF = 1, ttBUYOPT = 2, ttBUYOTHER = 3, ttBUYSTOCK = 4, ttCLOSUREOPT = 5, ttINCOME = 6, ttINVEXPENSE = 7, ttJRNLFUND = 8, ttJRNLSEC = 9, ttMARGININTEREST = 10, ttREINVEST = 11, ttRETOFCAP = 12, ttSELLDEBT = 13, ttSELLMF = 14, ttSELLOPT = 15, ttSELLOTHER = 16, ttSELLSTOCK = 17, ttSPLIT = 18, ttTRANSFER = 19, ttINVBANKTRAN = 20, ttOTHER = 255 }
}
namespace nsoftware.Sys.Internal.Private{ [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] public enum SystemErrors { ERROR_SUCCESS = 0, ERROR_GEN_FAILURE = 31, ERROR_BUFFER_OVERFLOW = 111, ERROR_INSUFFICIENT_BUFFER = 122, ERROR_MOD_NOT_FOUND = 126 }}
namespace nsoftware.core {
internal struct NodeEntry {
internal System.Int32 Kind;
/// <summary>
/// A raw pointer, so the struct can only be used in unsafe code and nothing here tracks the
/// target's lifetime.
/// </summary>
internal unsafe NodeData* Node;
internal IntPair Range;
internal unsafe void* Tag;
}
internal interface IStatusSink {
void OnStatus(System.Int32 status);
}
internal struct OwnedBuffer {
private unsafe byte* data;
private bool owned;
private NativeHandleInfo handle;
}
/// <summary>
/// Count records how many entries Items points to; the struct itself does not enforce that.
/// </summary>
internal struct NodeTable {
internal System.Int32 Kind;
internal IntPair Range;
internal System.Int32 Count;
internal unsafe ibo11z** Items;
}
/// <summary>
/// Default sequential layout pads each UInt16 to the next UInt32 boundary. The size is
/// 4+2+2+4+2+2+4+2+2+4 = 28 bytes, not 22.
/// </summary>
internal struct PackedHeader {
internal System.UInt32 Offset1;
internal System.UInt16 Tag1;
internal System.UInt32 Offset2;
internal System.UInt16 Tag2;
internal System.UInt32 Offset3;
internal System.UInt16 Tag3;
internal System.UInt32 Offset4;
}
internal interface ITextSink {
void OnText(nsoftware.core.j2cs.ibo11n text);
}
internal struct NativeRequest {
internal System.Int32 Kind;
internal System.UInt32 Flags;
internal System.UInt32 Size;
internal System.UInt32 Capacity;
internal unsafe void* Data;
}
/// <summary>
/// Nests several handle and buffer structs by value, so its size is their sum plus any alignment
/// padding.
/// </summary>
internal struct SessionState {
internal System.UInt32 Flags;
internal NativeHandleInfo FirstHandle;
internal BufferHandle Buffer;
internal NativeHandleInfo SecondHandle;
internal UIntPair FirstRange;
internal UIntPair SecondRange;
internal NativeHandleInfo ThirdHandle;
internal BufferPair Buffers;
internal ByteSpan Input;
internal ByteSpan Output;
internal System.UInt32 State;
internal unsafe OwnedBuffer* Owned;
}
internal interface ITransferEvents {
void OnMessage(nsoftware.core.j2cs.ibo11n message);
void OnData(System.Byte[] data, nsoftware.core.j2cs.ibo11n first, nsoftware.core.j2cs.ibo11n second, nsoftware.core.j2cs.ibo11n third, System.Boolean[] flags);
}
internal struct NodeData {
internal System.Int32 Kind;
internal unsafe byte* Data;
internal System.UInt32 Length;
internal unsafe SessionState* Session;
internal unsafe void* Tag;
}
/// <summary>
/// Pack=1 removes padding between fields, and Size=512 pads the struct to 512 bytes. The fields
/// take 28 bytes on 32-bit or 40 on 64-bit.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, Size=512)]
internal struct NativeCharBlock {
internal unsafe char* Name;
internal unsafe char* Value;
internal System.UInt32 Flags;
internal System.UInt32 Length;
internal System.UInt32 Capacity;
internal unsafe void* Data;
internal System.UInt32 Reserved;
}
internal struct NativeItem {
internal System.Int32 Kind;
internal System.Int32 Length;
internal unsafe void* Data;
}
/// <summary>
/// Count is kept apart from the seven fixed slots, so readers must not assume every Part is
/// non-null.
/// </summary>
internal struct ByteArraySet {
internal System.UInt32 Count;
internal System.Byte[] Part1;
internal System.Byte[] Part2;
internal System.Byte[] Part3;
internal System.Byte[] Part4;
internal System.Byte[] Part5;
internal System.Byte[] Part6;
internal System.Byte[] Part7;
}
internal struct ByteBlockList {
internal System.UInt32 Count;
internal System.UInt32 Capacity;
internal unsafe ByteBlock* Items;
}
internal struct PointerList {
internal System.UInt32 Count;
internal unsafe void** Items;
}
/// <summary>
/// Extends both ibo11br and ITransferEvents, so an implementer must supply their members as well as
/// OnError.
/// </summary>
internal interface IErrorEvents : ibo11br, ITransferEvents {
void OnError(nsoftware.core.j2cs.ibo11n source, System.Int32 code, nsoftware.core.j2cs.ibo11n description);
}
internal struct IntRecord {
internal System.Int32 Value1;
internal System.Int32 Value2;
internal System.Int32 Value3;
internal System.Int32 Value4;
internal System.Int32 Value5;
}
internal interface IWarningEvents : ibo11br, ITransferEvents {
void OnWarning(nsoftware.core.j2cs.ibo11n source, System.Int32 code, nsoftware.core.j2cs.ibo11n description);
}
internal class NativeMethods {
/// <summary>
/// RtlMoveMemory copies length bytes from source to destination and handles overlapping ranges, so
/// the caller must ensure both spans are that long.
/// </summary>
[System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint="RtlMoveMemory")]
internal static extern unsafe System.Int32 RtlMoveMemory(byte* destination, byte* source, System.Int32 length);
[System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint="GetLastError")]
internal static extern System.Int32 GetLastError();
}
/// <summary>
/// Offset is separate from Data, so a position in the buffer is Data plus Offset, bounded by
/// Length.
/// </summary>
internal struct ByteSpan {
internal System.Int32 Length;
internal unsafe System.Byte* Data;
internal System.Int32 Offset;
}
/// <summary>
/// Both fields are private with no members declared here, so outside code cannot set them.
/// </summary>
internal struct UIntPair {
private System.UInt32 first;
private System.UInt32 second;
}
internal struct PointerListHeader {
internal System.UInt32 Flags;
internal PointerList List;
}
internal interface IComponentEvents {
void OnStatus(System.Int32 code, nsoftware.core.j2cs.ibo11n text);
void OnMessage(nsoftware.core.j2cs.ibo11n source, System.Int32 code, nsoftware.core.j2cs.ibo11n text);
void OnData(System.Byte[] data, System.Boolean last);
void OnWarning(System.Int32 code, nsoftware.core.j2cs.ibo11n text);
void OnInfo(System.Int32 code, nsoftware.core.j2cs.ibo11n text);
void OnComplete();
}
internal struct IntPair {
internal System.Int32 First;
internal System.Int32 Second;
}
internal interface IDocumentEvents {
void OnBytes(System.Byte[] data);
void OnText(nsoftware.core.j2cs.ibo11n text);
/// <summary>
/// The begin callback for an element; OnEndElement takes the same four-part argument list.
/// </summary>
void OnStartElement(nsoftware.core.j2cs.ibo11n ns, nsoftware.core.j2cs.ibo11n element, nsoftware.core.j2cs.ibo11n qname, System.Boolean empty);
void OnCharacters(nsoftware.core.j2cs.ibo11n text);
void OnError(System.Int32 code, nsoftware.core.j2cs.ibo11n description);
void OnAttributes(nsoftware.core.j2cs.ibo11n element, nsoftware.core.j2cs.ibo11n[] attributes);
void OnComment(nsoftware.core.j2cs.ibo11n text);
void OnInstruction(nsoftware.core.j2cs.ibo11n text);
void OnWhitespace(nsoftware.core.j2cs.ibo11n text);
void OnPrefixStart(nsoftware.core.j2cs.ibo11n prefix, nsoftware.core.j2cs.ibo11n uri);
void OnEndElement(nsoftware.core.j2cs.ibo11n ns, nsoftware.core.j2cs.ibo11n element, nsoftware.core.j2cs.ibo11n qname, System.Boolean empty);
void OnPrefixEnd(nsoftware.core.j2cs.ibo11n prefix, nsoftware.core.j2cs.ibo11n uri);
}
internal struct BufferHandle {
internal unsafe System.Byte* Data;
internal NativeHandleInfo Handle;
}
internal struct ByteBlock {
internal System.Int32 Kind;
internal System.UInt32 Size;
internal unsafe System.Byte* Data;
}
internal interface IInfoEvents : ibo11br, ITransferEvents {
void OnInfo(nsoftware.core.j2cs.ibo11n source, System.Int32 code, nsoftware.core.j2cs.ibo11n description);
}
internal interface IConnectionEvents {
void OnStatus(System.Int32 code, nsoftware.core.j2cs.ibo11n text);
void OnMessage(nsoftware.core.j2cs.ibo11n source, System.Int32 code, nsoftware.core.j2cs.ibo11n text);
void OnWarning(System.Int32 code, nsoftware.core.j2cs.ibo11n text);
void OnState(System.Int32 state);
void OnInfo(System.Int32 code, nsoftware.core.j2cs.ibo11n text);
void OnHeader(nsoftware.core.j2cs.ibo11n field, nsoftware.core.j2cs.ibo11n value);
/// <summary>
/// accept is an array so the handler can write its decision back into the caller's element.
/// </summary>
void OnCheck(nsoftware.core.j2cs.ibo11n value, System.Boolean[] accept);
void OnCertificate(nsoftware.core.j2cs.ibo11n encoded, nsoftware.core.j2cs.ibo11n subject, nsoftware.core.j2cs.ibo11n issuer, nsoftware.core.j2cs.ibo11n status, nsoftware.core.j2cs.ibo11n detail, System.Boolean accept);
void OnProgress(System.Int32 percent);
void OnError(nsoftware.core.j2cs.ibo11n source, System.Int32 code, nsoftware.core.j2cs.ibo11n text);
void OnTransfer(System.Int32 direction, System.Int64 count, System.Byte[] data);
}
internal interface ITagged {
void SetTag(object tag);
object GetTag();
nsoftware.core.j2cs.ibo11n GetName();
int GetId();
}
internal interface ILengthProvider {
System.Int64 GetLength();
}
/// <summary>
/// Pairs a length with a raw IntPtr and does not own or free the pointer.
/// </summary>
internal struct NativeHandleInfo {
internal System.Int32 Length;
internal System.IntPtr Pointer;
}
internal struct NativeString {
internal System.Int32 Kind;
internal System.UInt32 Length;
internal System.UInt32 Capacity;
internal unsafe System.Char* Chars;
}
internal struct BufferPair {
internal BufferHandle Handle;
internal ByteSpan Span;
}
internal interface ITextProvider {
nsoftware.core.j2cs.ibo11n GetText();
}
/// <summary>
/// Each count appears to size the pointer array declared after it, though nothing in this struct
/// checks that they agree.
/// </summary>
internal struct NativeContext {
internal System.UInt32 Flags;
internal System.UInt32 Count;
internal unsafe NodeData** Nodes;
internal unsafe void* Tag;
internal System.UInt32 PointerCount;
internal unsafe void** Pointers;
internal System.UInt32 ValueCount;
internal unsafe System.UInt32* Values;
internal System.Int32 First;
internal System.Int32 Second;
internal System.Int32 Third;
internal System.UInt32 Option1;
internal System.UInt32 Option2;
internal System.UInt32 Option3;
}
/// <summary>
/// Extends ibo11br and ITransferEvents, like the error, warning and info event interfaces.
/// </summary>
internal interface ILogEvents : ibo11br, ITransferEvents {
void OnLog(nsoftware.core.j2cs.ibo11n source, System.Int32 level, nsoftware.core.j2cs.ibo11n message);
}
}

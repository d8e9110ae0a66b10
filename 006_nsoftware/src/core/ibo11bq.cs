/*
 * Holds certificate settings: store name, subject, validity time, key length, key type (1 or 2)
 * and provider name, plus a native context pointer in l. The config entry point bc maps four
 * setting names onto the getters and setters. When l is set, p copies the encoded bytes out of
 * unmanaged memory and t wraps them in CERTIFICATE armor lines. A callback held in the delegate jv
 * writes each store name it receives to z and forwards it to an ibo11af owner.
 */
namespace nsoftware.core {
using System;
using System.IO;
using System.Runtime.CompilerServices;
using nsoftware.core.j2cs;
internal partial class ibo11bq : ibo11n, ibo11ct {
    /// <summary>
    /// Compared with 4 in the callback a(IntPtr, ...), where it adds a LOCAL_MACHINE\ prefix; a()
    /// resets it to 0.
    /// </summary>
    private int jt;
    private ibo11bp ju;
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    private void b(ibo11bv.cq handler) {
        this.jv = (ibo11bv.cq)global::System.Delegate.Combine(this.jv, handler);
    }
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    private void a(ibo11bv.cq handler) {
        this.jv = (ibo11bv.cq)global::System.Delegate.Remove(this.jv, handler);
    }
    private ibo11bv.cq jv;
    private int jw = 0;
    /// <summary>
    /// Native context; when null, p and t return ibo11n.b. Its c field gives the byte length and b
    /// points to the bytes.
    /// </summary>
    internal unsafe ibo11al* l;
    private byte[] e = ibo11b3.b(nsoftware.core.j2cs.ibo11n.a("MY"));
    private int f = 0;
    private string jx = "";
    private string h = "";
    private string jy = "";
    private string j = "";
    private string jz = "";
    /// <summary>
    /// Key type; c(int) keeps it at 1 or 2.
    /// </summary>
    private int m = 1;
    private int ka = 365;
    private int o = 1024;
    private string kb = "Microsoft Base Cryptographic Provider v1.0";
    private string q = "";
    private string r = "";
    private string s = "";
    private int kc = 0;
    private int u = 1024;
    private string v = "";
    private byte[] w = ibo11n.b;
    private byte[] x = ibo11n.b;
    private byte[] y = ibo11n.b;
    private StringWriter z = null;
    private ibo11af aa = null;
    private ibo11bv ab = new ibo11bv();
    /// <summary>
    /// Month abbreviations indexed 1 to 12 with an empty slot 0, so a month number indexes
    /// directly, e.g. ac[3] is "Mar".
    /// </summary>
    private string[] ac = new string[13];
    /// <summary>
    /// Only an ibo11af owner is kept; for any other owner aa stays null and b(storeName) forwards
    /// nothing. jv starts with the callback a(IntPtr, ...) already in it, and a() sets the defaults
    /// last.
    /// </summary>
    internal ibo11bq(object owner, object parent) : base(parent)  {
        if (owner is ibo11af) {
            this.aa = (ibo11af)owner;
        }
        this.jv = new ibo11bv.cq(this.a);
        this.ac[0] = "";
        this.ac[1] = "Jan";
        this.ac[2] = "Feb";
        this.ac[3] = "Mar";
        this.ac[4] = "Apr";
        this.ac[5] = "May";
        this.ac[6] = "Jun";
        this.ac[7] = "Jul";
        this.ac[8] = "Aug";
        this.ac[9] = "Sep";
        this.ac[10] = "Oct";
        this.ac[11] = "Nov";
        this.ac[12] = "Dec";
        this.a();
    }
    /// <summary>
    /// Clears the store name, then the subject, then the handle, before base disposal. Because of
    /// this order, c(null) runs ab.a with the store name already cleared.
    /// </summary>
    internal override void ap(bool disposing) {
        this.a(nsoftware.core.j2cs.ibo11n.a((string)null));
        this.c((nsoftware.core.j2cs.ibo11n)null);
        this.a((object)null);
        base.ap(disposing);
    }
    /// <summary>
    /// A null name becomes ibo11n.d first, so the conversion never receives null.
    /// </summary>
    internal void a(nsoftware.core.j2cs.ibo11n storeName) {
        this.a(ibo11b3.b((storeName == null ? ibo11n.d : storeName)));
    }
    internal void a(byte[] storeName) {
        this.e = storeName;
    }
    /// <summary>
    /// a(null) is called before the subject changes. h is passed by ref, so ab.a may replace it. e
    /// is read at this moment, so the store name must be set before the subject for it to take
    /// part.
    /// </summary>
    internal void c(nsoftware.core.j2cs.ibo11n subject) {
        this.a((object)null);
        this.h = nsoftware.core.j2cs.ibo11n.a(subject == null ? ibo11n.d : subject);
        this.ab.a((ibo11ct)this, this.e, ref this.h, true);
    }
    internal int i() {
        int validityTime = this.ka;
        return validityTime;
    }
    internal void b(int validityTime) {
        this.ka = validityTime;
    }
    internal int k() {
        int keyLength = this.o;
        return keyLength;
    }
    internal void d(int keyLength) {
        this.o = keyLength;
    }
    internal int n() {
        int keyType = this.m;
        return keyType;
    }
    internal void c(int keyType) {
        // Any value other than 1 or 2 throws ibo11bp 202 and leaves m unchanged.
        if (keyType != 2 && keyType != 1) {
            throw new ibo11bp(202, nsoftware.core.j2cs.ibo11n.a("KeyType must be either 1 or 2."));
        }
        this.m = keyType;
    }
    internal string d() {
        string provider = this.kb;
        return provider;
    }
    internal void a(string provider) {
        this.kb = provider;
    }
    internal unsafe byte[] t() {
        byte[] result;
        if (this.l == null) {
            result = ibo11n.b;
        }
        else {
            ibo11b5 builder = new ibo11b5();
            // CRLF-terminated armor lines surround ibo11b3.a(1, ...) applied to the bytes from
            // p().
            builder.a(ibo11b3.b(nsoftware.core.j2cs.ibo11n.a("-----BEGIN CERTIFICATE-----\r\n")));
            builder.e(ibo11b3.a(1, this.p()));
            builder.e(ibo11b3.b(nsoftware.core.j2cs.ibo11n.a("\r\n-----END CERTIFICATE-----\r\n")));
            result = builder.d();
        }
        return result;
    }
    internal unsafe byte[] p() {
        byte[] result;
        if (this.l == null) {
            result = ibo11n.b;
        }
        else {
            // Copies (*l).c bytes from the unmanaged address (*l).b; fixed pins the array so
            // RtlMoveMemory writes to a stable address.
            byte[] encoded = new byte[(int)((*this.l).c)];
            fixed (byte* target = &encoded[0]) {
                ibo11bt.RtlMoveMemory(target, (*this.l).b, encoded.Length);
            }
            result = encoded;
        }
        return result;
    }
    internal void a(byte[] data, int offset, int count) {
        this.b(ibo11b3.c(data, offset, count));
    }
    public int aq() {
        int value = this.f;
        return value;
    }
    public nsoftware.core.j2cs.ibo11n ar() {
        nsoftware.core.j2cs.ibo11n value = nsoftware.core.j2cs.ibo11n.a(this.jx);
        return value;
    }
    internal object g() {
        object handle = this.at();
        return handle;
    }
    internal void a(object handle) {
        this.@as(handle);
    }
    public unsafe object at() {
        object handle = (IntPtr)this.l;
        return handle;
    }
    /// <summary>
    /// Null becomes empty before ibo11b3.a(8, ...) is applied; each call to a() seeds this from the
    /// current tick count.
    /// </summary>
    internal void b(string value) {
        if (value == null) {
            value = "";
        }
        this.jy = nsoftware.core.j2cs.ibo11n.a(ibo11b3.a(8, nsoftware.core.j2cs.ibo11n.a(value)));
    }
    /// <summary>
    /// Each recognized name is read when setting.a() is true and written otherwise, and a write
    /// returns ibo11n.d. CertKeyType writes go through c(int), so values other than 1 or 2 throw.
    /// Unrecognized names fall through to base.bc.
    /// </summary>
    protected internal override nsoftware.core.j2cs.ibo11n bc(ibo11aw setting) {
        nsoftware.core.j2cs.ibo11n result;
        if (setting.a(nsoftware.core.j2cs.ibo11n.a("CertValidityTime"))) {
            if (setting.a()) {
                result = nsoftware.core.j2cs.ibo11n.a(nsoftware.core.j2cs.ibo11n.a(ibo11n.d) + this.i());
            }
            else {
                this.b(setting.b());
                result = ibo11n.d;
            }
        }
        else if (setting.a(nsoftware.core.j2cs.ibo11n.a("CertKeyLength"))) {
            if (setting.a()) {
                result = nsoftware.core.j2cs.ibo11n.a(nsoftware.core.j2cs.ibo11n.a(ibo11n.d) + this.k());
            }
            else {
                this.d(setting.b());
                result = ibo11n.d;
            }
        }
        else if (setting.a(nsoftware.core.j2cs.ibo11n.a("CSP"))) {
            if (setting.a()) {
                result = nsoftware.core.j2cs.ibo11n.a(this.d());
            }
            else {
                this.a(nsoftware.core.j2cs.ibo11n.a(setting.c()));
                result = ibo11n.d;
            }
        }
        else if (setting.a(nsoftware.core.j2cs.ibo11n.a("CertKeyType"))) {
            if (setting.a()) {
                result = nsoftware.core.j2cs.ibo11n.a("" + this.n());
            }
            else {
                this.c(setting.b());
                result = ibo11n.d;
            }
        }
        else {
            result = base.bc(setting);
        }
        return result;
    }
    /// <summary>
    /// Resets to defaults: jw becomes 65537 and u becomes 1024. The store name, key length, key
    /// type, provider and validity time are left unchanged.
    /// </summary>
    private void a() {
        this.jt = 0;
        this.q = nsoftware.core.j2cs.ibo11n.a(ibo11n.d);
        this.jw = 65537;
        this.h = nsoftware.core.j2cs.ibo11n.a(ibo11n.d);
        this.r = nsoftware.core.j2cs.ibo11n.a(ibo11n.d);
        this.w = ibo11n.b;
        this.u = 1024;
        this.j = nsoftware.core.j2cs.ibo11n.a(ibo11n.d);
        this.jz = nsoftware.core.j2cs.ibo11n.a(ibo11n.d);
        this.b("" + System.DateTime.Now.Ticks);
        this.s = nsoftware.core.j2cs.ibo11n.a(ibo11n.d);
        this.kc = 0;
        this.x = ibo11n.b;
        this.y = ibo11n.b;
    }
    /// <summary>
    /// Reads a UTF-16 name from systemStore; when jt is 4 it gains a prefix, so "My" becomes
    /// "LOCAL_MACHINE\My". Returns true only while ju is null.
    /// </summary>
    private bool a(IntPtr systemStore, uint flags, IntPtr storeInfo, IntPtr reserved, IntPtr argument) {
        string storeName = System.Runtime.InteropServices.Marshal.PtrToStringUni(systemStore);
        if (this.jt == 4) {
            storeName = "LOCAL_MACHINE\\" + storeName;
        }
        // z must already hold a writer, because it starts out null.
        this.z.WriteLine(storeName);
        this.b(nsoftware.core.j2cs.ibo11n.a(storeName));
        bool proceed = this.ju == null;
        return proceed;
    }
    internal virtual void b(nsoftware.core.j2cs.ibo11n storeName) {
        if (this.aa != null) {
            this.aa.a(storeName);
        }
    }
}
}

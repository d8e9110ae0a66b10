namespace nsoftware.core {
using System;
using nsoftware.core.j2cs;
internal partial class ibo11bz : ibo11j {
    /// <summary>
    /// Handles released by k and d through jk; 0 means none is held.
    /// </summary>
    private ulong jl = 0;
    private ulong jm = 0;
    /// <summary>
    /// Set by j when the handshake starts. While true, received data goes to a(int), writes are
    /// queued, and the drain does nothing.
    /// </summary>
    private bool jn = false;
    private ibo11x jp;
    private ibo11s jq;
    private ibo11ak jr;
    private ibo11a7 js;
    /// <summary>
    /// Lock supplied by the caller.
    /// </summary>
    private object l;
    /// <summary>
    /// n, o and p are bound in the constructor to b, c and a. q, r and s are the pending connect,
    /// read and write callbacks, each cleared just before it runs.
    /// </summary>
    private AsyncCallback n;
    private AsyncCallback o;
    private AsyncCallback p;
    private AsyncCallback q;
    private AsyncCallback r;
    private AsyncCallback s;
    /// <summary>
    /// Results for the pending connect (t), write (u) and read (v).
    /// </summary>
    private ibo11a5 t;
    private ibo11a5 u;
    private ibo11a5 v;
    /// <summary>
    /// w is the first fatal error; x is the error from ending an asynchronous send, and a2 rethrows
    /// it.
    /// </summary>
    private System.Exception w;
    private System.Exception x;
    /// <summary>
    /// y holds received bytes: ac of them are in use and the first ab are ready for the reader. z,
    /// ad and ae are the caller's read buffer, offset and size. aa holds queued output, with ag of
    /// its ah bytes already sent.
    /// </summary>
    private byte[] y;
    private byte[] z;
    private byte[] aa;
    private int ab;
    private int ac;
    private int ad;
    private int ae;
    /// <summary>
    /// af counts the bytes handed to the last read and is what a1 returns.
    /// </summary>
    private int af;
    private int ag;
    private int ah;
    private int ai;
    private int aj;
    private int ak;
    private byte[] ji = new byte[0];
    /// <summary>
    /// Size of y; it is applied when j allocates the buffer, so b(int) affects only later
    /// handshakes.
    /// </summary>
    private int jj = 20000;
    private ibo11bv jk = new ibo11bv();
    private int jo = 0;
    /// <summary>
    /// Set by az from a LingerOption; when true, shutdown waits for queued output.
    /// </summary>
    private bool m = true;
    /// <summary>
    /// Shutdown mode stored by a3 and applied by g.
    /// </summary>
    private System.Net.Sockets.SocketShutdown al = System.Net.Sockets.SocketShutdown.Both;
    /// <summary>
    /// When false, j does not post the first receive.
    /// </summary>
    private bool am = true;
    /// <summary>
    /// Wraps an asynchronous socket with a handshake layer. Connect completes only after the
    /// handshake, reads hand out bytes left ready at the front of y, and writes are queued in aa
    /// while the handshake runs or earlier output is still draining. Three callbacks drive this: b
    /// finishes the socket connect and starts the handshake in j, c processes each received chunk
    /// and uses i to decide which pending connect or read to complete, and a drains queued output.
    /// Every callback, ay and a3 take the shared lock l. The first error is kept in w, closes the
    /// socket through g, and is rethrown by later calls. jo is 0 when not connected or closed, 2
    /// when connected, and 3 when closing once output drains.
    /// </summary>
    public ibo11bz(object owner, ibo11x settings, ibo11s session, object syncRoot) : base(owner)  {
        this.jp = settings;
        this.jq = session;
        this.l = syncRoot;
        this.n = new AsyncCallback(this.b);
        this.o = new AsyncCallback(this.c);
        this.p = new AsyncCallback(this.a);
    }
    public void b(int bufferSize) {
        this.jj = bufferSize;
    }
    public void a(ibo11ak listener) {
        this.jr = listener;
    }
    public void a(ibo11a7 value) {
        this.js = value;
    }
    /// <summary>
    /// A stored error is rethrown, and a nonzero jo throws SocketException 10056. If base already
    /// reports a connection, the handshake starts at once; otherwise b runs when the socket connect
    /// finishes. The caller's callback fires only when the handshake is done or has failed.
    /// </summary>
    public override IAsyncResult au(System.Net.EndPoint endPoint, AsyncCallback callback, object state) {
        if (this.w != null) {
            throw this.w;
        }
        if (this.jo != 0) {
            throw new System.Net.Sockets.SocketException(10056);
        }
        this.q = callback;
        this.t = new ibo11a5(state);
        if (base.aw()) {
            this.j();
        }
        else {
            this.a("Attempting to connect to server.");
            base.au(endPoint, this.n, state);
        }
        IAsyncResult result = this.t;
        return result;
    }
    private void a(System.Exception error) {
        if (this.w == null) {
            this.w = error;
        }
        this.g();
    }
    /// <summary>
    /// The field is cleared before the call so the callback can start the next operation of the
    /// same kind; av, for example, refuses a new read while r is set.
    /// </summary>
    private void a(ref AsyncCallback callback, IAsyncResult result) {
        AsyncCallback pending = callback;
        callback = null;
        pending.Invoke(result);
    }
    /// <summary>
    /// On any failure the error is recorded, the socket is closed and the connect callback runs. An
    /// exception from that callback propagates only when result is null.
    /// </summary>
    private void b(IAsyncResult result) {
        object syncRoot;
        System.Threading.Monitor.Enter(syncRoot = this.l);
        try {
            try {
                if (this.w != null) {
                    throw this.w;
                }
                base.a0(result);
                this.a("Socket connection established.");
                this.j();
            }
            catch (System.Exception error) {
                this.a(error);
                try {
                    this.a(ref this.q, this.t);
                }
                catch (System.Exception callbackError) {
                    if (result == null) {
                        throw callbackError;
                    }
                }
            }
        }
        finally {
            System.Threading.Monitor.Exit(syncRoot);
        }
    }
    internal void a(bool startReading) {
        this.am = startReading;
    }
    /// <summary>
    /// f runs, and e runs when jp.b() is true, before the receive buffer is allocated. The first
    /// receive then fills y from offset 0 and completes through c.
    /// </summary>
    private void j() {
        this.jn = true;
        this.a("Starting secure channel handshake.");
        this.f();
        if (this.jp.b()) {
            this.e();
        }
        this.y = new byte[this.jj];
        if (this.am) {
            base.av(this.y, 0, this.jj, System.Net.Sockets.SocketFlags.None, this.o, null);
        }
    }
    /// <summary>
    /// A read issued while r is set returns null and is not queued. Ready bytes are served
    /// synchronously: with ab 10, ac 30 and size 4, four bytes are copied out, ab becomes 6 and ac
    /// 26, and the remaining 26 bytes shift to the front of y.
    /// </summary>
    public override IAsyncResult av(byte[] buffer, int offset, int size, System.Net.Sockets.SocketFlags flags, AsyncCallback callback, object state) {
        if (this.w != null) {
            throw this.w;
        }
        IAsyncResult result;
        if (this.r != null) {
            result = null;
        }
        else {
            this.af = 0;
            if (this.ab > 0) {
                this.af = System.Math.Min(this.ab, size);
                System.Array.Copy(this.y, 0, buffer, offset, this.af);
                this.ab -= this.af;
                this.ac -= this.af;
                if (this.ac > 0) {
                    System.Array.Copy(this.y, this.af, this.y, 0, this.ac);
                }
                this.v = new ibo11a5(state, true, true);
                callback.Invoke(this.v);
                result = this.v;
                return result;
            }
            this.z = buffer;
            this.ad = offset;
            this.ae = size;
            this.r = callback;
            // Bytes already received but not processed are handled now through c(null); otherwise
            // the receive appends after them.
            if (this.ac > 0) {
                this.v = new ibo11a5(state, true, true);
                this.c((IAsyncResult)null);
            }
            else {
                this.v = new ibo11a5(state);
                base.av(this.y, this.ac, this.y.Length - this.ac, flags, this.o, state);
            }
            result = this.v;
        }
        return result;
    }
    /// <summary>
    /// Returns true once a pending callback has run. A connect completes on error or when jn has
    /// turned false; in that case b() runs first and t.c is set only on success. A read completes
    /// on error, or once the handshake is over and af is nonzero. Logging sits in try blocks
    /// because a(string) rethrows w.
    /// </summary>
    private bool i() {
        if (this.q != null) {
            if (this.w != null) {
                try {
                    this.a(this.w.ToString());
                }
                catch {
                }
                this.a(ref this.q, this.t);
                return true;
            }
            if (!this.jn) {
                this.b();
                if (this.w != null) {
                    try {
                        this.a(this.w.ToString());
                    }
                    catch {
                    }
                }
                else {
                    this.t.c = true;
                }
                this.a(ref this.q, this.t);
                return true;
            }
        }
        else if (this.r != null) {
            if (this.w != null) {
                this.a(ref this.r, this.v);
                return true;
            }
            if ((!this.jn && this.af != 0)) {
                this.a(ref this.r, this.v);
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// The bytes must fit in y after ac; they are then processed as if they had been received.
    /// </summary>
    internal void a(byte[] data, int offset, int count) {
        System.Array.Copy(data, offset, this.y, this.ac, count);
        this.ac += count;
        this.c((IAsyncResult)null);
    }
    /// <summary>
    /// Returns without doing anything when closed and no connect is pending.
    /// </summary>
    internal void c(IAsyncResult result) {
        int received;
        bool more, handled;
        object syncRoot;
        System.Threading.Monitor.Enter(syncRoot = this.l);
        try {
            if (this.q == null && this.jo == 0) {
                return;
            }
            try {
                if (this.w != null) {
                    throw this.w;
                }
                received = 0;
                if (result != null) {
                    received = base.a1(result);
                    // Zero bytes means the peer closed. A pending connect fails with an error; a
                    // pending read completes as it stands.
                    if (received == 0) {
                        if (this.q != null) {
                            this.w = new System.Exception("Other end disconnected during handshake");
                            this.a(ref this.q, this.t);
                        }
                        else {
                            this.a(ref this.r, this.v);
                        }
                        return;
                    }
                    this.ac += received;
                }
                if (this.jn) {
                    this.a("Receiving " + received + " bytes of handshake data.");
                }
                more = true;
                // Processing repeats while a(received) or h() reports more and either the
                // handshake is running or a read is waiting.
                while (more) {
                    if (this.jn) {
                        more = this.a(received);
                    }
                    else {
                        more = this.h();
                    }
                    more &= (this.jn || this.r != null);
                }
            }
            catch (System.Exception error) {
                this.a(error);
            }
            try {
                handled = this.i();
                // If nothing completed and no error is stored, another receive is posted after the
                // ac bytes already held.
                if ((!handled && this.w == null)) {
                    base.av(this.y, this.ac, this.y.Length - this.ac, System.Net.Sockets.SocketFlags.None, this.o, null);
                }
            }
            catch (System.Exception error) {
                this.a(error);
                try {
                    this.i();
                }
                catch (System.Exception callbackError) {
                    // Callback exceptions escape only from synchronous calls, where result is
                    // null.
                    if (result == null) {
                        throw callbackError;
                    }
                }
            }
        }
        finally {
            System.Threading.Monitor.Exit(syncRoot);
        }
    }
    public override bool aw() {
        bool connected = this.jo == 2;
        return connected;
    }
    /// <summary>
    /// Does nothing while closed or during the handshake. Sends aa from ag to ah synchronously. On
    /// a full send it resets both offsets, completes the queued write, and finishes a deferred
    /// close when jo is 3.
    /// </summary>
    private void a(IAsyncResult result) {
        int remaining, sent;
        object syncRoot;
        System.Threading.Monitor.Enter(syncRoot = this.l);
        try {
            if (this.jo == 0) {
                return;
            }
            if (this.jn) {
                return;
            }
            if (result != null) {
                try {
                    base.a2(result);
                }
                catch (System.Exception error) {
                    this.x = error;
                }
            }
            try {
                remaining = this.ah - this.ag;
                sent = base.ax(this.aa, this.ag, remaining, System.Net.Sockets.SocketFlags.None);
                if (sent == remaining) {
                    this.ag = (this.ah = 0);
                    if (this.s != null) {
                        this.u.c = true;
                        this.a(ref this.s, this.u);
                    }
                    if (this.jo == 3) {
                        this.g();
                    }
                    return;
                }
                this.ag += sent;
            }
            catch (System.Exception error) {
                // SocketException 10035 is not treated as a failure; the unsent bytes are tried
                // again on the next pass.
                if (!(error is System.Net.Sockets.SocketException && ((System.Net.Sockets.SocketException)error).ErrorCode == 10035)) {
                    this.a(error);
                    if (result == null) {
                        throw error;
                    }
                }
            }
            if ((this.w != null || this.x != null)) {
                if (this.s != null) {
                    this.u.c = true;
                    try {
                        this.a(ref this.s, this.u);
                    }
                    catch (System.Exception error) {
                        this.a(error);
                        if (result == null) {
                            throw error;
                        }
                    }
                    return;
                }
            }
            try {
                // A zero-byte asynchronous send whose completion re-enters this method to send the
                // rest. If posting it fails, the method runs again synchronously with a null
                // result.
                base.ay(this.ji, 0, 0, System.Net.Sockets.SocketFlags.None, this.p, null);
            }
            catch (System.Exception error) {
                this.a(error);
                try {
                    this.a((IAsyncResult)null);
                }
                catch (System.Exception retryError) {
                    if (result == null) {
                        throw retryError;
                    }
                }
            }
        }
        finally {
            System.Threading.Monitor.Exit(syncRoot);
        }
    }
    /// <summary>
    /// Writes are queued behind the pending output, not sent, while earlier encrypted output is
    /// still draining or the handshake is running, which keeps records in order; the drain sends
    /// them and then completes the write.
    /// </summary>
    public override IAsyncResult ay(byte[] buffer, int offset, int size, System.Net.Sockets.SocketFlags flags, AsyncCallback callback, object state) {
        IAsyncResult result;
        object syncRoot;
        System.Threading.Monitor.Enter(syncRoot = this.l);
        try {
            if ((this.ag < this.ah || this.jn)) {
                // With 5 bytes already queued and size 3, an 8-byte array replaces aa and ah
                // becomes 8. Only the latest caller's callback and result are kept in s and u.
                byte[] pending = new byte[this.ah + size];
                if (this.ah > 0) {
                    System.Array.Copy(this.aa, 0, pending, 0, this.ah);
                }
                System.Array.Copy(buffer, offset, pending, this.ah, size);
                this.aa = pending;
                this.ah += size;
                this.s = callback;
                this.u = new ibo11a5(state);
                result = this.u;
            }
            else {
                result = base.ay(buffer, offset, size, flags, callback, state);
            }
        }
        finally {
            System.Threading.Monitor.Exit(syncRoot);
        }
        return result;
    }
    public override void az(System.Net.Sockets.SocketOptionLevel level, System.Net.Sockets.SocketOptionName name, object value) {
        if (value is System.Net.Sockets.LingerOption) {
            // Any linger time above zero makes shutdown wait for queued output.
            this.m = ((System.Net.Sockets.LingerOption)value).LingerTime > 0;
        }
        base.az(level, name, value);
    }
    public override void a0(IAsyncResult result) {
        if (this.w != null) {
            throw this.w;
        }
        // Does not call base; unless an error is stored, it only marks jo as connected.
        this.jo = 2;
    }
    public override int a1(IAsyncResult result) {
        if (this.w != null) {
            throw this.w;
        }
        // Reports af, the byte count of the last read, not a base receive count.
        int count = this.af;
        return count;
    }
    public override void a2(IAsyncResult result) {
        base.a2(result);
        // The base write finishes first; a send error saved by the drain is then thrown.
        if (this.x != null) {
            throw this.x;
        }
    }
    /// <summary>
    /// jo is set to 0 first, so callbacks arriving later see a closed socket. Each step has its own
    /// try, so one failure does not skip the rest. Only the first error is kept in w, wrapped as
    /// ibo11bp. The handles are released last.
    /// </summary>
    private void g() {
        this.jo = 0;
        try {
            this.a();
        }
        catch (ibo11bp error) {
            if (this.w == null) {
                this.w = error;
            }
        }
        catch (System.Exception error) {
            if (this.w == null) {
                this.w = new ibo11bp(error);
            }
        }
        try {
            base.a3(this.al);
        }
        catch (System.Exception error) {
            if (this.w == null) {
                this.w = new ibo11bp(error);
            }
        }
        try {
            base.a4();
        }
        catch (System.Exception error) {
            if (this.w == null) {
                this.w = new ibo11bp(error);
            }
        }
        this.d();
        this.k();
    }
    /// <summary>
    /// Does nothing when already closed or closing. If no error exists, "Socket is closed" is
    /// stored in w, so later reads and connects throw. With linger on and unsent output, jo becomes
    /// 3 and the drain closes the socket once output empties; otherwise the close happens
    /// immediately.
    /// </summary>
    public override void a3(System.Net.Sockets.SocketShutdown how) {
        object syncRoot;
        System.Threading.Monitor.Enter(syncRoot = this.l);
        try {
            if (this.jo == 0 || this.jo == 3) {
                return;
            }
            if (this.w == null) {
                this.w = new System.SystemException("Socket is closed");
            }
            this.al = how;
            if ((this.m && this.ah > this.ag)) {
                this.jo = 3;
            }
            else {
                this.g();
            }
        }
        finally {
            System.Threading.Monitor.Exit(syncRoot);
        }
    }
    public override void a4() {
        this.a3(System.Net.Sockets.SocketShutdown.Both);
    }
    /// <summary>
    /// Passes the message to the listener, then rethrows a stored error, so every log point inside
    /// the handshake also aborts it once w is set.
    /// </summary>
    private void a(string message) {
        if (this.jr != null) {
            this.jr.t(nsoftware.core.j2cs.ibo11n.a(message));
        }
        if (this.w != null) {
            throw this.w;
        }
    }
    /// <summary>
    /// Like a(string), reports to the listener and then rethrows any stored error.
    /// </summary>
    private void a(byte[] certificate, string subject, string issuer, string status, bool[] accept) {
        if (this.jr != null) {
            this.jr.u(certificate, nsoftware.core.j2cs.ibo11n.a(subject), nsoftware.core.j2cs.ibo11n.a(issuer), nsoftware.core.j2cs.ibo11n.a(status), accept);
        }
        if (this.w != null) {
            throw this.w;
        }
    }
    /// <summary>
    /// Copies length native bytes into a managed array and sends them synchronously, returning the
    /// count the base send reports.
    /// </summary>
    private unsafe int a(byte* source, int length) {
        byte[] buffer = new byte[length];
        fixed (byte* target = &buffer[0]) {
            ibo11bt.RtlMoveMemory(target, source, length);
        }
        {
            int sent = base.ax(buffer, 0, length, System.Net.Sockets.SocketFlags.None);
            return sent;
        }
    }
    /// <summary>
    /// Resetting the handle to 0 after release makes repeated calls do nothing.
    /// </summary>
    internal void k() {
        if (this.jl != 0) {
            this.jk.f(ref this.jl);
            this.jl = 0;
        }
    }
    private void d() {
        if (this.jm != 0) {
            this.jk.e(ref this.jm);
            this.jm = 0;
        }
    }
}
}

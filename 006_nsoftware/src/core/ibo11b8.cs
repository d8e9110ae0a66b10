namespace nsoftware.core {
using System;
using System.IO;
using System.Net;
using nsoftware.core.j2cs;
/// <summary>
/// Base of the components' core objects: configuration settings (aw/bc), the event hook be, the
/// timeout, the SSL certificate settings (kept as given) and one HTTP POST exchange (used only
/// to request statements from a bank's OFX server).
/// </summary>
internal class ibo11b8 : ibo11bf, nsoftware.IBizOFX.ibo11m, IDisposable {
    private object owner;
    private object context;
    private ibo11ak sslListener;
    private ibo11bp setupError;
    private string accept = "*";
    private int timeout = 60;
    private byte[] acceptServerCert = ibo11n.b;
    private byte[] certEncoded = ibo11n.b;
    private byte[] certStore = ibo11n.b;
    private string certStorePassword = "";
    private int certStoreType = 0;
    private string certSubject = "";
    private byte[] serverCert = ibo11n.b;
    private string serverCertStatus = "";
    private string contentType = "";
    private byte[] requestBody = ibo11n.b;
    private byte[] responseBody = ibo11n.b;
    /// <summary>
    /// Turns a response body into text.
    /// </summary>
    protected internal ibo11b3 cr = new ibo11b3();

    public ibo11b8(object owner, object context) {
        this.owner = owner;
        this.context = context;
        if (owner is ibo11ak) {
            this.sslListener = (ibo11ak)owner;
        }
    }

    #region Settings

    /// <summary>
    /// The media types accepted in a response ("*" for any).
    /// </summary>
    public void d(ibo11n value) {
        this.accept = ibo11n.a(value) ?? "";
    }

    /// <summary>
    /// Config: "Name=Value" sets a value and answers empty; "Name" answers the current value.
    /// </summary>
    public ibo11n aw(ibo11n setting) {
        return this.bc(new ibo11aw(setting));
    }

    /// <summary>
    /// Settings known at this level: none; subclasses handle theirs first and pass the rest here.
    /// An unknown setting is error 202.
    /// </summary>
    protected internal virtual ibo11n bc(ibo11aw setting) {
        throw new ibo11bp(202, ibo11n.a("Unknown configuration setting: " + ibo11n.a(setting.d()) + "."));
    }

    /// <summary>
    /// True when exceptions thrown by event handlers are to be dropped rather than passed on; they
    /// are always passed on.
    /// </summary>
    public bool co() {
        return false;
    }

    /// <summary>
    /// Keeps an error raised while the core object set itself up; the last one is kept.
    /// </summary>
    public void f(ibo11bp error) {
        this.setupError = error;
    }

    /// <summary>
    /// Event hook for connection status (source, code, text, detail); subclasses pass it on to
    /// their component.
    /// </summary>
    public virtual void be(ibo11n source, int code, ibo11n text, ibo11n detail) {
    }

    /// <summary>
    /// Timeout in seconds (0 waits without limit); a negative value is error 202.
    /// </summary>
    public void a6(int seconds) {
        if (seconds < 0) {
            throw new ibo11bp(202, ibo11n.a("Timeout cannot be negative."));
        }
        this.timeout = seconds;
    }

    public int a7() {
        return this.timeout;
    }

    #endregion

    #region Certificates

    public byte[] by() {
        return this.acceptServerCert;
    }

    public void f(byte[] value) {
        this.acceptServerCert = value ?? ibo11n.b;
    }

    public void c(byte[] value, int offset, int count) {
        this.f(ibo11b3.c(value, offset, count));
    }

    public byte[] b3() {
        return this.certEncoded;
    }

    public void d(byte[] value) {
        this.certEncoded = value ?? ibo11n.b;
    }

    public void a(byte[] value, int offset, int count) {
        this.d(ibo11b3.c(value, offset, count));
    }

    /// <summary>
    /// The certificate store (a name such as "MY", a file or a blob, by store type).
    /// </summary>
    public byte[] o() {
        return this.certStore;
    }

    public void n(byte[] value) {
        this.certStore = value ?? ibo11n.b;
    }

    public void b(byte[] value, int offset, int count) {
        this.n(ibo11b3.c(value, offset, count));
    }

    public ibo11n ar() {
        return ibo11n.a(this.certStorePassword);
    }

    public void ap(ibo11n value) {
        this.certStorePassword = ibo11n.a(value) ?? "";
    }

    /// <summary>
    /// Store type: 0 user, 1 machine, 2 PFX file, 3 PFX blob, 4 PEM key; others are error 202.
    /// </summary>
    public int aq() {
        return this.certStoreType;
    }

    public void bg(int value) {
        if (value < 0 || value > 4) {
            throw new ibo11bp(202, ibo11n.a("Invalid certificate store type."));
        }
        this.certStoreType = value;
    }

    public ibo11n q() {
        return ibo11n.a(this.certSubject);
    }

    public void p(ibo11n value) {
        this.certSubject = ibo11n.a(value) ?? "";
    }

    /// <summary>
    /// The server certificate of the last secure connection (empty when none was made).
    /// </summary>
    public byte[] ca() {
        return this.serverCert;
    }

    public ibo11n b6() {
        return ibo11n.a(this.serverCertStatus);
    }

    #endregion

    #region HTTP exchange

    /// <summary>
    /// Content type of the next request.
    /// </summary>
    protected internal void ac(ibo11n value) {
        this.contentType = ibo11n.a(value) ?? "";
    }

    /// <summary>
    /// Body of the next request.
    /// </summary>
    protected internal void b(byte[] body) {
        this.requestBody = body ?? ibo11n.b;
    }

    /// <summary>
    /// Body of the last response.
    /// </summary>
    public byte[] bb() {
        return this.responseBody;
    }

    /// <summary>
    /// Sets the last response body (as when data is loaded rather than downloaded).
    /// </summary>
    protected internal void c(byte[] body) {
        this.responseBody = body ?? ibo11n.b;
    }

    /// <summary>
    /// Posts the request body to url and keeps the response body. A missing URL is error 202,
    /// a failed exchange error 301 with the reason.
    /// </summary>
    protected internal void ah(ibo11n url) {
        string address = ibo11n.a(url);
        if (string.IsNullOrEmpty(address)) {
            throw new ibo11bp(202, ibo11n.a("No URL specified."));
        }
        this.responseBody = ibo11n.b;
        try {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);
            request.Method = "POST";
            request.ContentType = this.contentType;
            request.Accept = this.accept == "*" ? "*/*" : this.accept;
            if (this.timeout > 0) {
                request.Timeout = this.timeout * 1000;
                request.ReadWriteTimeout = this.timeout * 1000;
            }
            request.ContentLength = this.requestBody.Length;
            this.be(ibo11n.a("Connecting"), 0, ibo11n.a("Connecting to " + address + "."), ibo11n.d);
            using (Stream stream = request.GetRequestStream()) {
                stream.Write(this.requestBody, 0, this.requestBody.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (MemoryStream body = new MemoryStream()) {
                stream.CopyTo(body);
                this.responseBody = body.ToArray();
            }
            this.be(ibo11n.a("Disconnected"), 0, ibo11n.a("Response received."), ibo11n.d);
        }
        catch (WebException e) {
            throw new ibo11bp(301, ibo11n.a(e.Message));
        }
        catch (IOException e) {
            throw new ibo11bp(301, ibo11n.a(e.Message));
        }
    }

    #endregion

    /// <summary>
    /// Releases the request and response data.
    /// </summary>
    public virtual void Dispose() {
        this.requestBody = ibo11n.b;
        this.responseBody = ibo11n.b;
    }
}
}

namespace nsoftware.core {
using System;
using nsoftware.core.j2cs;
/// <summary>
/// The component's error: a numeric code (di) and a message (dj). Subclasses fill in the message
/// for their codes in bm() when none was given.
/// </summary>
public class ibo11bp : Exception {
    /// <summary>
    /// The error code.
    /// </summary>
    protected internal int di;
    /// <summary>
    /// The message; null until given or looked up by bm().
    /// </summary>
    protected internal ibo11n dj;
    public ibo11bp(int code, ibo11n message) : base() {
        this.di = code;
        this.dj = message;
    }
    /// <summary>
    /// An error with a message only; its code is 0.
    /// </summary>
    public ibo11bp(ibo11n message) : this(0, message) {
    }
    /// <summary>
    /// Wraps another exception (for example one thrown by an event handler); code 0, the same
    /// message, and the original as InnerException.
    /// </summary>
    public ibo11bp(Exception inner) : base(inner == null ? null : inner.Message, inner) {
        this.di = 0;
        this.dj = inner == null ? null : ibo11n.a(inner.Message);
    }
    /// <summary>
    /// The message for this error. With no message given, a text naming the code is stored and
    /// returned.
    /// </summary>
    public virtual ibo11n bm() {
        if (this.dj == null) {
            this.dj = ibo11n.a("Error " + this.di + ".");
        }
        return this.dj;
    }
    public string getMessage() {
        return ibo11n.a(this.bm());
    }
    public int getErrorCode() {
        // bm() may change the code (ibo11l does for 10201), so the message is settled first.
        this.bm();
        return this.di;
    }
    public override string Message {
        get { return this.getMessage(); }
    }
}
}
